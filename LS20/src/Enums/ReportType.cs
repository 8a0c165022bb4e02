namespace LS20.Enums
{
    /// <summary>
    /// Kind of a stored report; the values are kept in the Reports table.
    /// </summary>
    public enum ReportType
    {
        Legacy = 0,
        Report = 1,
        SampleFlowRateTest = 2,
        MovingWindowTest = 3,
        SampleVolumeAccuracyTest = 4,
        SensorResolutionTest = 5,
        ParticleCountingAccuracyTest = 6,
        AuditTrail = 7,
        ZeroCountTest = 8,
        CalibrationReport = 9,
        NVCheck = 10,
        NISTStandard = 11,
        Custom = 12
    }
}
