namespace LS20.Enums
{
    /// <summary>
    /// Outcome of a standardization test. Stored as an integer in reports and by name in the audit
    /// trail; 0 means the test has not been run.
    /// </summary>
    public enum TestResults
    {
        NotRan = 0,
        None = NotRan,
        NotTested = NotRan,
        Passed = 1,
        PASS = Passed,
        Failed = 2,
        FAIL = Failed,
        UnableToCalculateResult = 3
    }
}
