namespace LS20.ViewModels.Standardization
{
    using LS20.Enums;
    using LS20.Models.AuditTrail;

    /// <summary>
    /// Reresents a single standardization test.
    /// </summary>
    public interface IStandardizationTest
    {
        /// <summary>
        /// Gets the file marker.
        /// </summary>
        string FileMarker { get; }

        /// <summary>
        /// Gets the log objects.
        /// </summary>
        object[] LogObjects { get; }

        /// <summary>
        /// Gets the log type.
        /// </summary>
        AuditTrailMessage LogType { get; }

        /// <summary>
        /// Gets the test name.
        /// </summary>
        string TestName { get; }

        /// <summary>
        /// Gets the result of the test.
        /// </summary>
        TestResults TestResult { get; }
    }
}
