/*
 * The two driver modes; the device driver reports Device.
 */
namespace LS20Driver.Enums
{
    public enum DriverMode
    {
        Demo,
        Device,
    }
}
