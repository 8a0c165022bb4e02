/*
 * Runs particle-counting sample runs on top of device operations that subclasses supply, and
 * converts user channel sizes and voltages through the calibration curve. NewSampleRun resets the
 * run counters, clears the device, starts it and discards a prime volume. It then gathers each
 * sample through TakeSample, which gathers millilitres through GetOneMilliterSample, which in turn
 * sums one-second readings polled from the device. The counters and the cancellation source are
 * fields shared by these methods, so NewSampleRun must set them before the reading methods are
 * used. Progress reaches callers on thread-pool tasks that the run does not wait for.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LS20Driver.Math;

namespace LS20Driver.Concretes
{
    /// <summary>
    /// Subclasses supply every device read and write, StartDevice, StopDevice and
    /// GetOneSecondSample; this class orders those calls, adds up their readings and converts
    /// calibration values.
    /// </summary>
    public abstract class Ls20Driver : ILs20Driver, IDisposable
    {
        /// <summary>
        /// Created anew by each NewSampleRun. GetOneMilliterSample reads it without a null check,
        /// so a run must have started first, and CancelSampling cancels it to end the polling wait.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// flowRate is the device's millilitres per minute and flowRateMultiplier the whole seconds
        /// per millilitre. Both are set at the start of each run and used by GetOneMilliterSample
        /// to decide how many one-second readings make up a millilitre.
        /// </summary>
        private int flowRate;
        private int flowRateMultiplier;
        /// <summary>
        /// Millilitres read since the run began, prime included; it drives the remainder carried
        /// from one millilitre to the next in the slice count.
        /// </summary>
        private int millilitersRead;
        /// <summary>
        /// totalMilliliters is desiredSamples × sampleVolume, and totalMillilitersTaken counts
        /// millilitres handed out by TakeSample. Per-millilitre progress therefore spans the whole
        /// run, e.g. 1 to 30 for three 10 ml samples, and the prime is not counted.
        /// </summary>
        private int totalMilliliters;
        private int totalMillilitersTaken;

        public event DriverConnectedEventHandler DriverConnectedEvent;
        public event EventHandler<bool> SensorDisconnected;

        public bool Counting { get; set; }
        public abstract string ConnectionString { get; }
        public abstract Enums.DriverMode Mode { get; }

        public bool Flushing { get; set; }
        public int PlatformHeight { get; set; }
        public int StirSpeed { get; set; }
        public int SyringeSize { get; set; }
        public double Tare { get; set; }
        public double ViewVolume { get; set; }

        /// <summary>
        /// Cancelling makes the polling wait in GetOneMilliterSample throw, so an active
        /// NewSampleRun ends by returning null; the device is stopped whether or not a run was
        /// active.
        /// </summary>
        public Task<bool> CancelSampling()
        {
            cancellationTokenSource?.Cancel();
            return StopDevice();
        }

        public abstract Task<bool> ClearOldData();

        /// <summary>
        /// Only the latest run's token source is released here; the method is virtual so subclasses
        /// can release their own resources.
        /// </summary>
        public virtual void Dispose()
        {
            cancellationTokenSource?.Dispose();
        }

        public abstract Task<bool> Flush();
        public abstract Task<double[]> GetCalibrationChannelSizes();
        public abstract Task<DateTime> GetCalibrationDueDate();
        public abstract Task<ushort> GetCalibrationReferenceVoltage();
        public abstract Task<int[]> GetCalibrationVoltage();
        public abstract Task<bool> GetDeviceStatus(Enums.DeviceStatuses deviceStatus);
        public abstract Task<string> GetFirmwareVersion();
        public abstract Task<int> GetFlowRate();
        public abstract Task<string> GetFlowUnit();
        public abstract Task<DateTime> GetLastCalibratedDate();
        public abstract Task<string> GetModelName();
        public abstract Task<int> GetPlatformHeight();
        public abstract Task<string> GetSerialNumber();
        public abstract Task<int> GetSyringeSize();
        public abstract Task<double> GetTare();
        public abstract Task<double[]> GetUserDefinedSizes();
        public abstract Task<int[]> GetUserDefinedVoltage();
        public abstract Task<double> GetViewVolume();
        public abstract Task<bool> LoadSyringe();

        /// <summary>
        /// Returns one summed array per sample, or null when the run is cancelled or a device call
        /// times out. sampleVolume is in millilitres, and prime is the number of millilitres read
        /// and discarded before the first sample.
        /// </summary>
        public async Task<double[][]> NewSampleRun(
            int desiredSamples,
            int sampleVolume,
            int prime,
            SubSampleCompleteEventHandler subSample,
            FullSampleCompleteEventHandler mainSample)
        {
            // A fresh source for each run, so a cancellation from an earlier run does not end this
            // one.
            cancellationTokenSource = new CancellationTokenSource();

            var flowRate = await GetFlowRate();

            // Integer division gives the whole one-second slices per millilitre, e.g. 60/20 = 3;
            // GetOneMilliterSample carries the rest on. A flow rate of 0 throws.
            flowRateMultiplier = 60 / flowRate;
            this.flowRate = flowRate;
            // Reset so the remainder carried in GetOneMilliterSample starts from zero for this
            // run's flow rate.
            millilitersRead = 0;

            var allSamples = new double[desiredSamples][];
            try
            {
                totalMilliliters = desiredSamples * sampleVolume;
                totalMillilitersTaken = 0;

                // Order matters: stale data is cleared before the device starts, and the prime
                // millilitres are read from the running device and thrown away before the first
                // sample.
                await ClearOldData();

                await StartDevice();

                await WaitForPrime(prime);

                for (var sampleCounter = 0; sampleCounter < desiredSamples; sampleCounter++)
                {
                    var milliliterChunk = await TakeSample(sampleVolume, subSample);
                    var progress = sampleCounter + 1;
                    var lastSample = progress == desiredSamples;

                    allSamples[sampleCounter] = milliliterChunk;

                    // The device is stopped before the last sample is reported, so a handler that
                    // sees lastSample true finds the device already stopped.
                    if (lastSample)
                        await StopDevice().ConfigureAwait(false);

                    OneSampleCompleted(mainSample, milliliterChunk, progress, desiredSamples, lastSample);
                }

                // Cancelled at the end of a completed run; nothing from this run is still waiting
                // on it.
                cancellationTokenSource?.Cancel();
                return allSamples.ToArray();
            }
            catch (TimeoutException)
            {
                // A device timeout is reported through SensorDisconnected with true before the run
                // returns null.
                InstrumentDisconnected();
                return null;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        public abstract Task<bool> SetPlatformHeight(int height);

        public virtual void SetDeviceStatus()
        {
        }

        /// <summary>
        /// Maps each requested particle size to a voltage on the calibration curve, with sizes as x
        /// and voltages as y, so the calibration sizes must ascend. Each result is rounded to two
        /// digits and then truncated to int, and both the voltages and the sizes are written to the
        /// device.
        /// </summary>
        public async Task<int[]> SetUserDefinedSizes(double[] newSizes)
        {
            var newVoltages = new int[newSizes.Length];

            var calSizes = await GetCalibrationChannelSizes();
            var calVoltage = await GetCalibrationVoltage();
            var interpolate = new LinearInterpolation(calSizes, calVoltage.Select(x => (double)x).ToArray());
            for (var i = 0; i < newVoltages.Length; i++)
            {
                newVoltages[i] = (int)interpolate.Interpolate(newSizes[i], 2);
            }
            await WriteUserDefinedVoltages(newVoltages);
            // Sizes are written as invariant N2 text, e.g. 2.5 becomes "2.50" whatever the machine
            // culture.
            await WriteUserParticleChannelSizes(newSizes.Select(x => x.ToString("N2", CultureInfo.InvariantCulture)).ToArray());
            return newVoltages;
        }

        /// <summary>
        /// The inverse of SetUserDefinedSizes: calibration voltages are the x values here, so they
        /// must ascend, and each new voltage becomes a size rounded to two digits.
        /// </summary>
        public async Task<double[]> SetUserDefinedVoltage(int[] newVoltages)
        {
            var newSizes = new double[newVoltages.Length];
            var calSizes = await GetCalibrationChannelSizes();
            var calVoltage = await GetCalibrationVoltage();
            var interpolate = new LinearInterpolation(calVoltage.Select(x => (double)x).ToArray(), calSizes);
            for (var i = 0; i < newVoltages.Length; i++)
            {
                newSizes[i] = interpolate.Interpolate(newVoltages[i], 2);
            }
            await WriteUserDefinedVoltages(newVoltages);
            await WriteUserParticleChannelSizes(newSizes.Select(x => x.ToString("N2", CultureInfo.InvariantCulture)).ToArray());
            return newSizes;
        }
        public abstract Task<bool> SetStirSpeed(int speed);

        /// <summary>
        /// Reads volumeInMl millilitres one after another and returns their element-wise sum. Each
        /// millilitre is also reported to handler as it arrives, with progress counted over the
        /// whole run. volumeInMl must be at least 1, since SumUpList reads the first row.
        /// </summary>
        public async Task<double[]> TakeSample(int volumeInMl, SubSampleCompleteEventHandler handler)
        {
            var subSamples = new double[volumeInMl][];

            for (var x = 0; x < volumeInMl; x++)
            {
                var oneMilliliterSampleData = await GetOneMilliterSample();
                var lastSubSample = x + 1 == volumeInMl;
                subSamples[x] = oneMilliliterSampleData;
                totalMillilitersTaken++;
                OneMilSampleCompleted(
                    handler,
                    subSamples[x],
                    totalMillilitersTaken,
                    totalMilliliters,
                    lastSubSample);
            }

            return SumUpList(subSamples);
        }
        public abstract Task<bool> StartDevice();

        public abstract Task<bool> UnloadSyringe();

        public abstract Task<int[]> WriteCalibrationChannelVoltage(int index, int newVoltage);

        public abstract Task<bool> WriteCalibrationDueDate(DateTime calibrationDueDate);

        public abstract Task<bool> WriteCalibrationParticleChannelSizes(System.Collections.Generic.IEnumerable<string> particleSizeStrings);

        public abstract Task<bool> WriteCalibrationReferenceVoltage(uint mV);

        public abstract Task<bool> WriteCalibrationVoltages(System.Collections.Generic.IEnumerable<int> voltages);
        public abstract Task<bool> WriteFlowRate(int flowRate);

        public abstract Task<bool> WriteLastCalibratedDate(DateTime lastCalibratedDate);

        public abstract Task<bool> WriteModelName(string modelName);

        public abstract Task<bool> WriteSerialNumber(int serialNumber);

        public abstract Task<bool> WriteSyringeSize(ushort syringeSize);

        public abstract Task<bool> WriteTare(double tare);

        public abstract Task<bool> WriteUserDefinedVoltages(System.Collections.Generic.IEnumerable<int> voltages);

        public abstract Task<bool> WriteUserParticleChannelSizes(System.Collections.Generic.IEnumerable<string> particleSizeStrings);

        public abstract Task<bool> WriteViewVolume(double viewVolume);

        /// <summary>
        /// Reads the string as pairs of hex digits, each pair one character code, e.g. "41" gives
        /// 'A'; input shorter than two characters returns "error".
        /// </summary>
        internal static string ConvertToAscii(string hexString)
        {
            if (hexString.Length < 2) return "error";

            var output = string.Empty;
            for (var i = 0; i < hexString.Length; i += 2)
            {
                var c = Convert.ToChar(Convert.ToUInt32(hexString.Substring(i, 2), 16));
                output += c;
            }
            return output;
        }

        /// <summary>
        /// Joins 16 registers into 8 32-bit values, with the first register of each pair as the
        /// high half, e.g. 0x0001 and 0x0002 give 0x00010002 (65538); rawData needs at least 16
        /// entries.
        /// </summary>
        internal uint[] FormatModbusData(ushort[] rawData)
        {
            var returnData = new uint[8];
            for (var i = 0; i < returnData.Length; i++)
            {
                int shifted = rawData[i * 2] << 16;
                uint total = (uint)(shifted | rawData[(i * 2) + 1]);
                returnData[i] = total;
            }

            return returnData;
        }

        internal ushort FormatModbusData(ushort data1, ushort data2)
        {
            return (ushort)((data1 >> 8) & (data2));
        }

        /// <summary>
        /// Needs NewSampleRun to have set the token source, flow rate and counters. For each
        /// one-second slice it polls the NewData status every 200 ms, reads the slice and divides
        /// it by ViewVolume, then sums the slices into one millilitre.
        /// </summary>
        internal async Task<double[]> GetOneMilliterSample()
        {
            // A millilitre reads its whole slices and one more each time the rest carried over
            // the run makes a whole second, so 25 ml/min reads 2, 2, 3, 2, 3, ... slices. Above
            // 60 ml/min a millilitre still reads one slice.
            millilitersRead++;
            var rest = 60 % flowRate;
            var sliceCount = System.Math.Max(1, flowRateMultiplier + (millilitersRead * rest / flowRate) - ((millilitersRead - 1) * rest / flowRate));
            var dataSlices = new double[sliceCount][];
            for (var i = 0; i < sliceCount; i++)
            {
                // Task.Delay with the run's token throws OperationCanceledException when
                // cancelled, and NewSampleRun catches it.
                while (!cancellationTokenSource.IsCancellationRequested && !await GetDeviceStatus(Enums.DeviceStatuses.NewData))
                    await Task.Delay(200, cancellationTokenSource.Token);

                // The polling loop also exits on cancellation, so in that case this throw is what
                // ends the run.
                cancellationTokenSource.Token.ThrowIfCancellationRequested();

                var sample = await GetOneSecondSample().ConfigureAwait(false);

                // A ViewVolume within 0.001 of 1 counts as 1 and leaves the slice unscaled;
                // otherwise each count is divided, e.g. 50 counts at 0.5 become 100.
                if (System.Math.Abs(ViewVolume - 1.0) > 0.001)
                    for (var j = 0; j < sample.Length; j++)
                        sample[j] /= ViewVolume;

                dataSlices[i] = sample;
            }

            return SumUpList(dataSlices);
        }

        protected abstract Task<double[]> GetOneSecondSample();

        protected virtual void OnDriverConnected(ILs20Driver driver)
        {
            DriverConnectedEvent?.Invoke(driver);
        }

        protected void OnSensorDisconnected()
        {
            SensorDisconnected?.Invoke(this, true);
        }

        protected abstract Task<bool> StopDevice();

        private void InstrumentDisconnected()
        {
            SensorDisconnected?.Invoke(this, true);
        }

        /// <summary>
        /// Started on the thread pool and not awaited, so the reading loop does not wait for the
        /// handler, and handlers for successive millilitres may run at the same time or out of
        /// order.
        /// </summary>
        private void OneMilSampleCompleted(SubSampleCompleteEventHandler handler, double[] oneMilliliterSampleData, int progress, int totalMills, bool lastSubSample)
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    handler?.Invoke(this, new SampleDataEventArgs(oneMilliliterSampleData, progress, totalMills, lastSubSample));
                });
        }

        /// <summary>
        /// Same fire-and-forget delivery as OneMilSampleCompleted, but no task is started when no
        /// handler is given.
        /// </summary>
        private void OneSampleCompleted(FullSampleCompleteEventHandler handler, double[] completedSampleData, int progress, int totalSamples, bool lastSample)
        {
            if (handler == null) return;

            System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    handler(
                        this,
                        new SampleDataEventArgs(completedSampleData, progress, totalSamples, lastSample));
                });
        }

        /// <summary>
        /// Adds the arrays column by column, e.g. {1,2} and {3,4} give {4,6}. The width comes from
        /// the first row, so the input needs at least one row and every row must be at least that
        /// long.
        /// </summary>
        private double[] SumUpList(double[][] listToBeSummed)
        {
            return Enumerable.Range(0, listToBeSummed[0].Length)
                .Select(i => listToBeSummed.Select(doubles => doubles[i]).Sum()).ToArray();
        }

        /// <summary>
        /// Reads and discards prime millilitres; they advance millilitersRead but not the progress
        /// counters.
        /// </summary>
        private async Task WaitForPrime(int prime)
        {
            for (var i = 0; i < prime; i++)
                await GetOneMilliterSample();
        }
    }
}
