/*
 * Starting register addresses used by the device driver. Dates, serial number and tare take two
 * registers, model name six, and particle data sixteen; voltage tables take eight registers and
 * size tables sixteen, two per channel.
 */
namespace LS20Driver.Enums
{
    public enum ModbusAddress
    {
        CommandRegister = 1,
        DeviceStatus = 2,
        FirmwareVersion = 3,
        SerialNumber = 4,
        ParticleDataStarting = 8,
        ModelName = 14,
        Tare = 28,
        ViewVolume = 39,
        FlowUnit = 40,
        CalibrationReferenceVoltage = 42,
        PlatformHeight = 43,
        StirSpeed = 44,
        SyringeSize = 45,
        CalibrationDueDate = 46,
        LastCalibrationDate = 52,
        FlowRate = 22,
        CalibrationVoltage = 9016,
        UserDefinedVoltage = 9000,
        CalibrationParticleChannelSize = 9032,
        UserDefinedParticleChannelSize = 1008,
    }
}
