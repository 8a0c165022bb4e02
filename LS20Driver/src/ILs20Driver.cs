/*
 * Declares the contract a particle-counter driver exposes. It offers events for connection,
 * disconnection and sample progress, cached settings such as platform height and tare, and async
 * operations that read or write device values. NewSampleRun reports progress through the
 * sub-sample and full-sample handlers passed to it, and also returns the collected samples as an
 * array of arrays. Write operations return a bool result instead of a value, except the
 * channel-voltage and user-defined setters, which return tables. Implementations are disposable,
 * because they hold a connection to the device.
 */
using LS20Driver.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LS20Driver
{
    public delegate void FullSampleCompleteEventHandler(object sender, Concretes.SampleDataEventArgs e);

    public delegate void SubSampleCompleteEventHandler(object sender, Concretes.SampleDataEventArgs e);

    /// <summary>
    /// Returns a Task, so a raiser can await its subscribers.
    /// </summary>
    public delegate Task NewMessageEventHandler();

    /// <summary>
    /// Receives a single DeviceStatuses value, not the full set of flags.
    /// </summary>
    public delegate void DeviceStatusChangedEventHandler(DeviceStatuses deviceStatuses);

    public delegate void DriverConnectedEventHandler(ILs20Driver driver);

    public interface ILs20Driver : IDisposable
    {
        event DriverConnectedEventHandler DriverConnectedEvent;

        event EventHandler<bool> SensorDisconnected;

        string ConnectionString { get; }

        /// <summary>
        /// Settable flags; the device driver toggles Flushing on every Flush call.
        /// </summary>
        bool Counting { get; set; }

        bool Flushing { get; set; }

        DriverMode Mode { get; }

        int PlatformHeight { get; set; }

        int StirSpeed { get; set; }

        int SyringeSize { get; set; }

        double Tare { get; set; }

        Task<bool> CancelSampling();

        Task<bool> ClearOldData();

        Task<bool> Flush();

        Task<double[]> GetCalibrationChannelSizes();

        Task<DateTime> GetCalibrationDueDate();

        Task<ushort> GetCalibrationReferenceVoltage();

        Task<int[]> GetCalibrationVoltage();

        /// <summary>
        /// The status value selects one bit of the device status register.
        /// </summary>
        Task<bool> GetDeviceStatus(DeviceStatuses deviceStatus);

        Task<string> GetFirmwareVersion();

        Task<int> GetFlowRate();

        Task<string> GetFlowUnit();

        Task<DateTime> GetLastCalibratedDate();

        Task<string> GetModelName();

        Task<int> GetPlatformHeight();

        Task<string> GetSerialNumber();

        Task<int> GetSyringeSize();

        Task<double> GetTare();

        Task<double[]> GetUserDefinedSizes();

        Task<int[]> GetUserDefinedVoltage();

        Task<double> GetViewVolume();

        Task<bool> LoadSyringe();

        Task<double[][]> NewSampleRun(int desiredSamples, int volumeInMl, int prime, SubSampleCompleteEventHandler subSample, FullSampleCompleteEventHandler mainSample);

        /// <summary>
        /// Returns nothing; in the device driver it only triggers a status read whose result is
        /// discarded.
        /// </summary>
        void SetDeviceStatus();

        Task<bool> SetPlatformHeight(int height);

        Task<bool> SetStirSpeed(int speed);

        Task<int[]> SetUserDefinedSizes(double[] newSizes);

        Task<double[]> SetUserDefinedVoltage(int[] newVoltages);

        Task<bool> StartDevice();

        Task<bool> UnloadSyringe();

        /// <summary>
        /// index is the channel number; the device driver returns the calibration voltages read
        /// back after the write.
        /// </summary>
        Task<int[]> WriteCalibrationChannelVoltage(int index, int newVoltage);

        Task<bool> WriteCalibrationDueDate(DateTime calibrationDueDate);

        Task<bool> WriteCalibrationParticleChannelSizes(IEnumerable<string> particleSizeStrings);

        Task<bool> WriteCalibrationReferenceVoltage(uint mV);

        Task<bool> WriteCalibrationVoltages(IEnumerable<int> voltages);

        Task<bool> WriteFlowRate(int flowRate);

        Task<bool> WriteLastCalibratedDate(DateTime lastCalibratedDate);

        Task<bool> WriteModelName(string modelName);

        Task<bool> WriteSerialNumber(int serialNumber);

        Task<bool> WriteSyringeSize(ushort syringeSize);

        /// <summary>
        /// The device driver stores the tare in tenths, truncating further digits.
        /// </summary>
        Task<bool> WriteTare(double tare);

        Task<bool> WriteUserDefinedVoltages(IEnumerable<int> voltages);

        Task<bool> WriteUserParticleChannelSizes(IEnumerable<string> particleSizeStrings);

        /// <summary>
        /// The device driver scales the volume by 10000 into a single register.
        /// </summary>
        Task<bool> WriteViewVolume(double viewVolume);
    }
}
