namespace LS20.Properties {
    using System;
    using System.Resources;

    /// <summary>
    /// The audit trail message texts (AuditTrailMessages.resx), one format string per
    /// AuditTrailMessage name.
    /// </summary>
    internal class AuditTrailMessages {

        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan is null) {
                    resourceMan = new ResourceManager("LS20.Properties.AuditTrailMessages", typeof(AuditTrailMessages).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
