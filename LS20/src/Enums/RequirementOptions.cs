namespace LS20.Enums
{
    /// <summary>
    /// Whether a recipe asks for a sample label when a run starts. Stored by name in recipes and
    /// as an integer in reports.
    /// </summary>
    public enum RequirementOptions
    {
        NotAvailable = 0,
        Optional = 1,
        Required = 2
    }
}
