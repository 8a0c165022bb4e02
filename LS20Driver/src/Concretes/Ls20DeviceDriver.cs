/*
 * Drives a particle counter over Modbus through an NModbus master. Each driver operation becomes
 * holding- or input-register reads, or single-register writes, at the addresses in ModbusAddress.
 * Commands go to the command register. Settings, calibration tables, dates and text are packed
 * into 16-bit registers by WriteNumbersToModBus, WriteStringsToModbus and WriteDateToModbus, and
 * the matching getters unpack them. The transport timeout is shared state: the constructor sets
 * 1000 ms, and the status and sample reads drop it to 100 ms and restore it afterwards.
 * Multi-register writes pause for a fixed delay after each register.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LS20Driver.Enums;
using NModbus;
using Ls20Driver = LS20Driver.Concretes.Ls20Driver;

namespace LS20Driver.Concretes
{
    /// <summary>
    /// Dispose and ClearModBusMaster both dispose the master that was injected through the
    /// constructor.
    /// </summary>
    public sealed class Ls20DeviceDriver : Ls20Driver
    {
        private readonly IModbusMaster modbusMaster;
        /// <summary>
        /// Unit address used by most reads and writes; command-register writes and several reads
        /// use unit 1 instead.
        /// </summary>
        private readonly byte slaveAddress;
        /// <summary>
        /// Eight particle channels; the size tables take two registers per channel, hence their
        /// 16-register reads.
        /// </summary>
        private const ushort ChannelCount = 8;
        /// <summary>
        /// Scale between the register value and the view volume: register 5000 reads as 0.5, and
        /// 0.5 is written as 5000.
        /// </summary>
        private const double ViewVolumeConversion = 10000.0;

        public Ls20DeviceDriver(IModbusMaster modbusMaster, byte slaveAddress)
        {
            this.modbusMaster = modbusMaster;
            this.slaveAddress = slaveAddress;
            // This timeout applies to every read until it is changed; the 100 ms reads set it back
            // to this 1000 ms value.
            this.modbusMaster.Transport.ReadTimeout = 1000;
            this.modbusMaster.Transport.WaitToRetryMilliseconds = 0;
            // Up to five retries, with no pause between them.
            this.modbusMaster.Transport.Retries = 5;
        }

        public override string ConnectionString => "Device Driver";

        public override DriverMode Mode { get; } = DriverMode.Device;

        public void ClearModBusMaster()
        {
            this.modbusMaster?.Dispose();
        }

        public override async Task<bool> ClearOldData()
        {
            await this.modbusMaster.WriteSingleRegisterAsync(1, (ushort)ModbusAddress.CommandRegister, (ushort)ModbusCommands.ClearManifold).ConfigureAwait(false);
            // Waits 300 ms between the clear command and the buffer read.
            await Task.Delay(300);

            // Clear out the data buffer while we're at it.
            await this.modbusMaster.ReadInputRegistersAsync(1, (ushort)ModbusAddress.ParticleDataStarting, 16).ConfigureAwait(false);

            return true;
        }

        public override void Dispose()
        {
            // Base cleanup runs first, then the master is disposed through Dispose(bool).
            base.Dispose();
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public override async Task<bool> Flush()
        {
            // Sends Start, then flips Flushing, so successive calls alternate the flag between
            // true and false.
            await this.StartDevice();
            this.Flushing = !this.Flushing;

            return true;
        }

        public override async Task<double[]> GetCalibrationChannelSizes()
        {
            try
            {
                var toReturn = new double[ChannelCount];
                // Sixteen registers hold eight channel strings; the loop uses only the first eight
                // entries of FormatModbusData's result.
                var calValues = this.FormatModbusData(await this.modbusMaster.ReadHoldingRegistersAsync(1, (ushort)ModbusAddress.CalibrationParticleChannelSize, 16));

                for (var i = 0; i < ChannelCount; i++)
                {
                    // Each value is hex-formatted and turned into text by ConvertToAscii, and the
                    // first number in it (digits with an optional decimal part) is parsed in the
                    // invariant culture, so "1.0" gives 1.0. When nothing matches, the match is
                    // empty and double.Parse throws.
                    toReturn[i] = double.Parse(Regex.Match(ConvertToAscii(calValues[i].ToString("X")), @"\d+(\.\d+)?").Value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                }

                return toReturn;
            }
            catch (Exception)
            {
            }
            // Reached after any failure, including a single bad channel: all eight sizes come back
            // as 0 and any values already parsed are discarded.
            return new double[ChannelCount];
        }

        public override async Task<DateTime> GetCalibrationDueDate()
        {
            return await this.GetDateFromModbus(ModbusAddress.CalibrationDueDate).ConfigureAwait(false);
        }

        public override async Task<ushort> GetCalibrationReferenceVoltage()
        {
            var calRefVoltage = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.CalibrationReferenceVoltage, 1).ConfigureAwait(false);

            return calRefVoltage[0];
        }

        public override async Task<int[]> GetCalibrationVoltage()
        {
            return (await this.ReadByteArray(ModbusAddress.CalibrationVoltage, ChannelCount)).Select(x => (int)x).ToArray();
        }

        public override async Task<bool> GetDeviceStatus(DeviceStatuses deviceStatus)
        {
            // The enum value is the bit index, and index 0 is overwritten, so Running reports the
            // same bit as Sampling.
            return (await this.GetDeviceStatus())[(int)deviceStatus];
        }

        public override async Task<string> GetFirmwareVersion()
        {
            var firmware = await this.modbusMaster.ReadHoldingRegistersAsync(1, (ushort)ModbusAddress.FirmwareVersion, 1);

            // The register holds the version times 100: 123 becomes "1.23".
            return firmware.Select(x => x / 100.0).First().ToString(CultureInfo.InvariantCulture);
        }

        public override async Task<int> GetFlowRate()
        {
            var flowRate = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.FlowRate, 1).ConfigureAwait(false);
            return flowRate[0];
        }

        public override async Task<string> GetFlowUnit()
        {
            var flowUnit = string.Empty;
            var flowUnitArray = (await this.modbusMaster.ReadHoldingRegistersAsync(1, (ushort)ModbusAddress.FlowUnit, 2)).Select(x => (uint)x).ToArray();
            // Each of the two registers becomes text through ConvertToAscii on its hex form,
            // joined in register order.
            return flowUnitArray.Aggregate(flowUnit, (current, dat) => current + ConvertToAscii(dat.ToString("X")));
        }

        public override async Task<DateTime> GetLastCalibratedDate()
        {
            return await this.GetDateFromModbus(ModbusAddress.LastCalibrationDate).ConfigureAwait(false);
        }

        public override async Task<string> GetModelName()
        {
            // Six registers of text, converted one register at a time as in GetFlowUnit.
            var modelArray = (await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.ModelName, 6)).Select(x => (uint)x).ToArray();
            var modelName = modelArray.Aggregate(string.Empty, (current, dat) => current + ConvertToAscii(dat.ToString("X")));
            var indexOf = modelName.IndexOf('\0');
            // IndexOf returns -1 when no null is present, and the whole text is then kept as the
            // name.
            modelName = indexOf >= 0 ? modelName.Substring(0, indexOf) : modelName;
            // Only names that contain an underscore are reduced to a bare model name; a name
            // containing neither model stays as read.
            if (modelName.Contains('_'))
            {
                if (modelName.Contains("LS-20"))
                {
                    modelName = "LS-20";
                }
                else if (modelName.Contains("LS-60"))
                {
                    modelName = "LS-60";
                }
            }

            return modelName;
        }

        public override async Task<int> GetPlatformHeight()
        {
            try
            {
                var response = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.PlatformHeight, 1).ConfigureAwait(false);
                // The height is cached only when the read succeeds.
                this.PlatformHeight = response[0];
                return this.PlatformHeight;
            }
            catch (Exception)
            {
                // Throw away. We don't have a platform on this model.
            }

            // Any read failure reports a height of 0 and leaves the cached value unchanged.
            return 0;
        }

        public override async Task<string> GetSerialNumber()
        {
            var serialNumber = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.SerialNumber, 2);
            // Reversing puts the low word first; with little-endian BitConverter output, ToUInt32
            // then yields high << 16 | low. Registers [0x0001, 0x0002] give 65538, the inverse of
            // the two-register path in WriteNumbersToModBus.
            var serialBytes = serialNumber.Reverse().SelectMany(x => BitConverter.GetBytes(x).ToArray()).ToArray();
            return BitConverter.ToUInt32(serialBytes, 0).ToString(CultureInfo.InvariantCulture);
        }

        public override async Task<int> GetSyringeSize()
        {
            var syringeSize = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.SyringeSize, 1).ConfigureAwait(false);
            return syringeSize[0];
        }

        public override async Task<double> GetTare()
        {
            var tare = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.Tare, 2);
            // Only the second register is used, in tenths, so 25 reads as 2.5; WriteTare writes 0
            // into the first register.
            return tare[1] / 10.0;
        }

        public override async Task<double[]> GetUserDefinedSizes()
        {
            try
            {
                var toReturn = new double[ChannelCount];
                var calValues = this.FormatModbusData(await this.modbusMaster.ReadHoldingRegistersAsync(1, (ushort)ModbusAddress.UserDefinedParticleChannelSize, 16));

                for (var i = 0; i < ChannelCount; i++)
                {
                    toReturn[i] = double.Parse(Regex.Match(ConvertToAscii(calValues[i].ToString("X")), @"\d+(\.\d+)?").Value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                }

                return toReturn;
            }
            catch (Exception)
            {
            }

            return new double[ChannelCount];
        }

        public override async Task<int[]> GetUserDefinedVoltage()
        {
            var toReturn = new int[ChannelCount];
            // Reads eight registers, so the copy loop relies on ChannelCount being 8; a larger
            // count would index past the end.
            var calValues = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.UserDefinedVoltage, 8);
            for (var i = 0; i < ChannelCount; i++)
            {
                toReturn[i] = calValues[i];
            }

            return toReturn;
        }

        public override async Task<double> GetViewVolume()
        {
            var viewVolume = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.ViewVolume, 1);
            // Caches the scaled value in ViewVolume before returning it.
            this.ViewVolume = viewVolume[0] / ViewVolumeConversion;
            return this.ViewVolume;
        }

        public override async Task<bool> LoadSyringe()
        {
            // Sends the Reset code; ModbusCommands has no separate load code.
            await this.modbusMaster.WriteSingleRegisterAsync(1, (ushort)ModbusAddress.CommandRegister, (ushort)ModbusCommands.Reset).ConfigureAwait(false);

            return true;
        }

        /// <summary>
        /// Because the method is async void, callers cannot await the status read, and its result
        /// is discarded.
        /// </summary>
        public override async void SetDeviceStatus()
        {
            await this.GetDeviceStatus();
        }

        public override async Task<bool> SetPlatformHeight(int height)
        {
            // The value is cached before the write, and Convert.ToUInt16 throws OverflowException
            // for heights outside 0–65535 after the cache is already updated.
            this.PlatformHeight = height;

            await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, (ushort)ModbusAddress.PlatformHeight, Convert.ToUInt16(height)).ConfigureAwait(false);

            return true;
        }

        public override async Task<bool> SetStirSpeed(int speed)
        {
            // Speeds outside 0–65535 throw OverflowException before anything is sent.
            await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, (ushort)ModbusAddress.StirSpeed, Convert.ToUInt16(speed)).ConfigureAwait(false);

            return true;
        }

        public override async Task<bool> StartDevice()
        {
            await this.modbusMaster.WriteSingleRegisterAsync(1, (ushort)ModbusAddress.CommandRegister, (ushort)ModbusCommands.Start).ConfigureAwait(false);

            return true;
        }

        public override async Task<bool> UnloadSyringe()
        {
            await this.modbusMaster.WriteSingleRegisterAsync(1, (ushort)ModbusAddress.CommandRegister, (ushort)ModbusCommands.UnloadSyringe).ConfigureAwait(false);

            return true;
        }

        public override async Task<int[]> WriteCalibrationChannelVoltage(int channelNumber, int newVoltage)
        {
            ushort address = (int)ModbusAddress.CalibrationVoltage;
            // Channel n maps to register 9016 + n, so channels 0–7 cover 9016–9023.
            address += (ushort)channelNumber;
            await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, address, (ushort)newVoltage);

            // For channels 0–6, the whole calibration table is read back and channel 7 is
            // rewritten with its current value (9023 is 9016 + 7). The eight values are then
            // copied into the user-defined voltage registers, 250 ms apart.
            if (channelNumber != 7)
            {
                var oldSizes = await this.GetCalibrationVoltage();
                await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, 9023, (ushort)oldSizes[7]);
                await this.WriteUserDefinedVoltages(oldSizes);
            }

            // Returns the calibration table as read back after the writes.
            return await this.GetCalibrationVoltage();
        }

        public override async Task<bool> WriteCalibrationDueDate(DateTime calibrationDueDate)
        {
            return await this.WriteDateToModbus(calibrationDueDate, ModbusAddress.CalibrationDueDate).ConfigureAwait(false);
        }

        public override async Task<bool> WriteCalibrationParticleChannelSizes(IEnumerable<string> particleSizeStrings)
        {
            var beginningAddress = (int)ModbusAddress.CalibrationParticleChannelSize;
            // Each string gets a two-register slot, starting at 9032.
            await this.WriteStringsToModbus(particleSizeStrings, (ushort)beginningAddress).ConfigureAwait(false);

            return true;
        }

        public override async Task<bool> WriteCalibrationReferenceVoltage(uint mV)
        {
            await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, (ushort)ModbusAddress.CalibrationReferenceVoltage, (ushort)mV);

            return true;
        }

        public override async Task<bool> WriteCalibrationVoltages(IEnumerable<int> voltages)
        {
            var beginningAddress = (int)ModbusAddress.CalibrationVoltage;
            // One register per voltage, consecutive from 9016, written 250 ms apart.
            await this.WriteNumbersToModBus(voltages, (ushort)beginningAddress, 1);

            return true;
        }

        public override async Task<bool> WriteFlowRate(int flowRate)
        {
            await this.WriteNumbersToModBus(new[] { flowRate }, (ushort)ModbusAddress.FlowRate, 1).ConfigureAwait(false);

            return true;
        }

        public override async Task<bool> WriteLastCalibratedDate(DateTime lastCalibratedDate)
        {
            await this.WriteDateToModbus(lastCalibratedDate, ModbusAddress.LastCalibrationDate).ConfigureAwait(false);

            return true;
        }

        public override async Task<bool> WriteModelName(string modelName)
        {
            var modelNameList = new List<string> { modelName };
            await this.WriteStringsToModbus(modelNameList, (ushort)ModbusAddress.ModelName);

            return true;
        }

        public override async Task<bool> WriteSerialNumber(int serialNumber)
        {
            var serialNumberList = new List<int> { serialNumber };
            // Two-register mode sends the high word to SerialNumber and the low word to the next
            // register, the layout GetSerialNumber reads.
            await this.WriteNumbersToModBus(serialNumberList, (ushort)ModbusAddress.SerialNumber, 2);

            return true;
        }

        public override async Task<bool> WriteSyringeSize(ushort syringeSize)
        {
            await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, (ushort)ModbusAddress.SyringeSize, syringeSize).ConfigureAwait(false);

            return true;
        }

        public override async Task<bool> WriteTare(double tare)
        {
            try
            {
                // Scaled to tenths and truncated by the int cast: 2.5 becomes 25, and 2.56 also
                // becomes 25.
                tare *= 10;
                // Register 28 gets 0 and register 29 the scaled value, the layout GetTare reads.
                var tares = new List<int> { 0, (int)tare };
                await this.WriteNumbersToModBus(tares, (ushort)ModbusAddress.Tare, 1);
                return true;
            }
            catch (Exception)
            {
                // On any write failure this calls OnSensorDisconnected and returns false instead
                // of throwing.
                this.OnSensorDisconnected();
                return false;
            }
        }

        public override async Task<bool> WriteUserDefinedVoltages(IEnumerable<int> voltages)
        {
            var beginningAddress = (int)ModbusAddress.UserDefinedVoltage;
            await this.WriteNumbersToModBus(voltages, (ushort)beginningAddress, 1);

            return true;
        }

        public override async Task<bool> WriteUserParticleChannelSizes(IEnumerable<string> particleSizeStrings)
        {
            var beginningAddress = (int)ModbusAddress.UserDefinedParticleChannelSize;
            await this.WriteStringsToModbus(particleSizeStrings, (ushort)beginningAddress).ConfigureAwait(false);

            return true;
        }

        public override async Task<bool> WriteViewVolume(double viewVolume)
        {
            // 1.5 becomes 15000; a register holds at most 65535, so volumes above 6.5535 do not
            // fit.
            viewVolume *= ViewVolumeConversion;
            await this.WriteNumbersToModBus(new[] { (int)viewVolume }, (ushort)ModbusAddress.ViewVolume, 1).ConfigureAwait(false);
            return true;
        }

        protected override async Task<double[]> GetOneSecondSample()
        {
            // Short 100 ms timeout for the per-second sample read; the 1000 ms default is restored
            // after a successful read.
            this.modbusMaster.Transport.ReadTimeout = 100;

            var particleSizes = await this.modbusMaster.ReadInputRegistersAsync(1, (ushort)ModbusAddress.ParticleDataStarting, 16).ConfigureAwait(false);
            this.modbusMaster.Transport.ReadTimeout = 1000;
            // Converts the formatted particle counts to doubles one element at a time.
            return Array.ConvertAll(this.FormatModbusData(particleSizes), s => (double)s);
        }

        protected override async Task<bool> StopDevice()
        {
            await this.modbusMaster.WriteSingleRegisterAsync(1, (ushort)ModbusAddress.CommandRegister, (ushort)ModbusCommands.Stop).ConfigureAwait(false);

            return true;
        }

        private void Dispose(bool disposing)
        {
            // Nothing is released when called with false.
            if (!disposing)
            {
                return;
            }

            this.modbusMaster?.Dispose();
        }

        private async Task<DateTime> GetDateFromModbus(ModbusAddress modbusAddress)
        {
            // Dates are stored as signed seconds since 1970-01-01 00:00, and the result has an
            // unspecified DateTime kind.
            var controlDate = new DateTime(1970, 1, 1, 0, 0, 0);
            var serialNumber = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)modbusAddress, 2);
            // Same word order as GetSerialNumber: registers [0x0000, 0x003C] give 60 seconds,
            // which is 1970-01-01 00:01:00.
            var serialBytes = serialNumber.Reverse().SelectMany(BitConverter.GetBytes).ToArray();
            var seconds = BitConverter.ToInt32(serialBytes, 0);
            return controlDate.AddSeconds(seconds);
        }

        private async Task<bool[]> GetDeviceStatus()
        {
            this.modbusMaster.Transport.ReadTimeout = 100;
            var status = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)ModbusAddress.DeviceStatus, 1).ConfigureAwait(false);
            this.modbusMaster.Transport.ReadTimeout = 1000;
            // GetBytes of the 16-bit value gives two bytes, so the BitArray has 16 bits, low byte
            // first on a little-endian host.
            var statusArray = new BitArray(BitConverter.GetBytes(status[0]));
            var bitArray = statusArray.Cast<bool>().Select(bit => bit).ToArray();

            // Keeps the low eight bits, one for each DeviceStatuses index.
            var adjustedArray = bitArray.Take(statusArray.Length / 2).ToArray();

            // Sets index 0 to index 1. Index 0 is meaningless to the app.
            adjustedArray[0] = adjustedArray[1];
            return adjustedArray;
        }

        private async Task<ushort[]> ReadByteArray(ModbusAddress address, ushort length)
        {
            var toReturn = new ushort[length];
            var bytes = await this.modbusMaster.ReadHoldingRegistersAsync(this.slaveAddress, (ushort)address, length);
            for (var i = 0; i < length; i++)
            {
                toReturn[i] = bytes[i];
            }

            return toReturn;
        }

        private async Task<bool> WriteDateToModbus(DateTime dateTime, ModbusAddress modbusAddress)
        {
            var startingDate = new DateTime(1970, 1, 1);
            var span = dateTime.Subtract(startingDate);
            // Fractional seconds are dropped: 65600.9 seconds after 1970 is stored as 65600.
            var timeStamp = (int)span.TotalSeconds;
            // 65600 splits into a first half of 1 and a second half of 64 (65536 + 64), the order
            // GetDateFromModbus reads back.
            ushort firstHalf = (ushort)(timeStamp >> 16);
            ushort secondHalf = (ushort)(timeStamp & 0xFFFF);

            // We send the big end of the line first. 
            await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, (ushort)modbusAddress, firstHalf);
            // 200 ms pause between the two halves.
            await Task.Delay(200);
            await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, (ushort)((int)modbusAddress + 1), secondHalf);
            return true;
        }

        /// <summary>
        /// Communicates with modbus to write an array of integer values, and can accept them as 1 or 2 bytes with in the modbus register.
        /// </summary>
        /// <param name="modBusData">
        /// Integer array of values being written to modbus.
        /// </param>
        /// <param name="beginningAddress">
        /// Beginning address being written to.
        /// </param>
        /// <param name="registerPositionCount">
        /// Represents if the int being written is 1 or 2 bytes.
        /// </param>
        private async Task WriteNumbersToModBus(IEnumerable<int> modBusData, ushort beginningAddress, int registerPositionCount)
        {
            // Two-register mode writes each int as high word then low word; any count other than 1
            // or 2 writes nothing.
            if (registerPositionCount == 2)
            {
                foreach (var data in modBusData)
                {
                    var nextAddress = beginningAddress;
                    // Reversing the little-endian bytes gives big-endian order: 65538 becomes 00
                    // 01 00 02, sent as registers 0x0001 then 0x0002.
                    var bytes = BitConverter.GetBytes(data).Reverse().ToArray();
                    for (var i = 0; i < bytes.Length; i += 2)
                    {
                        var newMsg = ((uint)bytes[i] << 8) | (bytes[i + 1]);
                        await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, nextAddress, (ushort)newMsg);
                        await Task.Delay(250);
                        nextAddress++;
                    }

                    // Advances past the two registers just written, so the next int starts after
                    // them.
                    beginningAddress += (ushort)(nextAddress - beginningAddress);
                }
            }
            else if (registerPositionCount == 1)
            {
                foreach (var data in modBusData)
                {
                    // The ushort cast keeps the low 16 bits, and there is a 250 ms pause after
                    // each register.
                    await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, beginningAddress, (ushort)data);
                    await Task.Delay(250);
                    beginningAddress++;
                }
            }
        }

        // Sends a string or list of strings to the modbus device starting at the given address.
        private async Task WriteStringsToModbus(IEnumerable<string> dataStrings, ushort beginningAddress)
        {
            // Each string starts at the current slot address and is sent two characters per
            // register.
            foreach (var data in dataStrings)
            {
                var nextAddress = beginningAddress;
                var stringToSend = data;

                // In the event the string is odd length, add a null terminator
                if (stringToSend.Length % 2 != 0)
                {
                    stringToSend += "\0";
                }

                for (var i = 0; i < stringToSend.Length; i += 2)
                {
                    var firstByte = stringToSend[i];
                    var secondByte = stringToSend[i + 1];
                    var firstStringByte = Convert.ToByte(firstByte);
                    // Convert.ToByte throws OverflowException for characters above 255, which
                    // stops the write part way through.
                    var secondStringByte = Convert.ToByte(secondByte);
                    // The first character is the high byte: "1.0" padded to four characters is
                    // sent as ('1' << 8) + '.' then ('0' << 8) + 0.
                    var newMsg = (firstStringByte << 8) + secondStringByte;
                    await this.modbusMaster.WriteSingleRegisterAsync(this.slaveAddress, nextAddress, (ushort)newMsg);
                    // 100 ms pause after each register.
                    await Task.Delay(100);
                    nextAddress++;
                }

                // Each string has a slot of two registers (four characters), as the reads expect;
                // a longer string's extra register is overwritten by the next string.
                beginningAddress += 2;
            }
        }
    }
}
