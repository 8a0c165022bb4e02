/*
 * Command codes written to the command register to control device operation.
 */
namespace LS20Driver.Enums
{
    public enum ModbusCommands
    {
        Reset = 2,
        ClearDataBuffer = 3,
        Start = 11,
        Stop = 12,
        ClearManifold = 14,
        UnloadSyringe = 15
    }
}
