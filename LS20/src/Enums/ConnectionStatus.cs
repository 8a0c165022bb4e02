namespace LS20.Enums
{
    /// <summary>
    /// State of the link to the instrument, as the main window shows it.
    /// </summary>
    public enum ConnectionStatus
    {
        Disconnected,
        Connecting,
        Connected,
        Error
    }
}
