/*
 * Device status flags; each value is an index into the status register's low-byte bits.
 */
namespace LS20Driver.Enums
{
    public enum DeviceStatuses
    {
        Running,
        Sampling,
        NewData,
        DeviceError,
        Purge,
        Stirring,
        PlatformUp
    }
}
