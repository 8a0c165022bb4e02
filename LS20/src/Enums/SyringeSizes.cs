namespace LS20.Enums
{
    /// <summary>
    /// Syringe sizes the instrument takes; each value is the size in ml.
    /// </summary>
    public enum SyringeSizes
    {
        FiveMl = 5,
        TenMl = 10,
        TwentyFiveMl = 25
    }
}
