namespace LS20.Models.AuditTrail
{
    /// <summary>
    /// Writes audit trail entries: by the current user, or by a named one.
    /// </summary>
    public interface IAuditTrailLogger
    {
        bool CanManualEnter { get; set; }

        string UserName { get; set; }

        bool StoreEntry(string username, AuditTrailMessage message, params object[] list);

        bool StoreEntry(AuditTrailMessage message, params object[] list);
    }
}
