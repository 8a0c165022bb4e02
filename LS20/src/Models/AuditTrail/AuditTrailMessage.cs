namespace LS20.Models.AuditTrail
{
    /// <summary>
    /// What an audit trail entry records. Stored as an integer, so members keep their values; each
    /// name is also the key of its text in Properties/AuditTrailMessages.resx.
    /// </summary>
    public enum AuditTrailMessage
    {
        UserEntry = 0,
        SuccessfulLogin = 1,
        SuccessfulLogout = 2,
        FailedLoginAttempt = 3,
        MaxFailedLoginAttempts = 4,
        UserUnlockedTimeElapsed = 5,
        AdminUnlockedUser = 6,
        NewUserCreated = 7,
        UsersEnabled = 8,
        UsersDisabled = 9,
        SuccessfulPasswordChange = 10,
        AdminChangedUsersPassword = 11,
        AllowUsersToEnterAuditTrailLogsChanged = 12,
        LockoutDurationUpdated = 13,
        LogoutTimeUpdated = 14,
        MaxLoginAttemptsUpdated = 15,
        MaxPasswordDaysUpdated = 16,
        PasswordLengthUpdated = 17,
        ComplexityRequiredUpdated = 18,
        SampleStarted = 19,
        SampleFinished = 20,
        SampleCanceled = 21,
        ReportCreated = 22,
        ReportExported = 23,
        RecipeCreated = 24,
        RecipeEdited = 25,
        RecipeImported = 26,
        RecipeExported = 27,
        SyringeSizeChanged = 28,
        StandardizationMovingWindowTestPerformed = 29,
        StandardizationSensorResolutionTestPerformed = 30,
        StandardizationParticleCountingAccuracyTestPerformed = 31,
        StandardizationSampleFlowRateTestPerformed = 32,
        StandardizationSampleVolumeAccuracyTestPerformed = 33,
        UserEdited = 34
    }
}
