/*
 * Runs the driver over pseudo-terminal serial ports against the instrument program. Each test
 * makes its own InstrumentLink, builds a driver from a "Serial~<port>" connection string, and
 * checks the values it reads back. One test writes the instrument's registers with a bare Modbus
 * ASCII master before the driver connects. Another reads registers the same way after the driver
 * is disposed. The last uses a link with no device to check the timeout path.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LS20Driver;
using LS20Driver.Concretes;
using LS20Driver.Enums;
using NModbus;
using NModbus.Serial;
using Xunit;

namespace LS20.Tests.Driver
{
    /// <summary>The driver's serial path, against the instrument stand-in.</summary>
    public class SerialDriverTests
    {
        [Fact]
        public async Task ConnectReadsTheInstrument()
        {
            using var link = new InstrumentLink();

            // TestDeviceConnection is expected to yield a success flag, the model name and the
            // serial number, all as strings.
            Assert.Equal(new[] { "True", "LS-20", "20001" }, await LsModbusFactory.TestDeviceConnection(link.Port));

            using var driver = LsModbusFactory.ParseConnectionString("Serial~" + link.Port);
            Assert.IsType<Ls20DeviceDriver>(driver);
            Assert.Equal("LS-20", await driver.GetModelName());
            Assert.Equal("20001", await driver.GetSerialNumber());
            Assert.Equal("1.23", await driver.GetFirmwareVersion());
            Assert.Equal(20, await driver.GetFlowRate());
            Assert.Equal("ml/m", await driver.GetFlowUnit());
            Assert.Equal(1.0, await driver.GetViewVolume());
            Assert.Equal(new DateTime(2026, 5, 1), await driver.GetLastCalibratedDate());
            Assert.Equal(new[] { 1.0, 2, 5, 7, 10, 15, 25, 50 }, await driver.GetUserDefinedSizes());
            Assert.Equal(new[] { 1.0, 2, 5, 7, 10, 15, 25, 50 }, await driver.GetCalibrationChannelSizes());
        }

        [Fact]
        public async Task SampleRunReturnsCountsPerSample()
        {
            using var link = new InstrumentLink();
            using var driver = LsModbusFactory.ParseConnectionString("Serial~" + link.Port);
            var subSamples = new ConcurrentBag<int>();
            var done = new ManualResetEventSlim();
            await driver.GetViewVolume(); // as the program's connect does; the counts are scaled by it

            // With these arguments the run yields one row of eight channel counts, and the
            // progress handler is called once with progress 1.
            var run = await driver.NewSampleRun(1, 1, 0, (s, e) => subSamples.Add(e.Progress), (s, e) => done.Set());

            var row = Assert.Single(run);
            Assert.Equal(8, row.Length);
            // Each channel counts particles at or above its size, and the sizes rise from 1 to 50,
            // so the first channel must hold more than the last.
            Assert.True(row[0] > row[7] && row[7] > 0, "channels count particles at or above their size: " + string.Join(",", row));
            Assert.True(done.Wait(5000));
            // Progress may arrive on another thread after the run returns, so the bag is
            // concurrent and the test waits before comparing.
            SpinWait.SpinUntil(() => subSamples.Count == 1, 5000);
            Assert.Equal(new[] { 1 }, subSamples);
            Assert.False(await driver.GetDeviceStatus(DeviceStatuses.Running));
        }

        [Fact]
        public async Task ControlCallsReachTheInstrument()
        {
            using var link = new InstrumentLink();
            using (var driver = LsModbusFactory.ParseConnectionString("Serial~" + link.Port))
            {
                await driver.Flush();
                // Flush leaves the instrument running until CancelSampling stops it.
                Assert.True(await driver.GetDeviceStatus(DeviceStatuses.Running));
                await driver.CancelSampling();
                Assert.False(await driver.GetDeviceStatus(DeviceStatuses.Running));

                await driver.WriteSyringeSize(5);
                await driver.LoadSyringe();
                Assert.Equal(5, await driver.GetSyringeSize());

                await driver.SetPlatformHeight(1500);
                Assert.Equal(1500, await driver.GetPlatformHeight());
                await driver.SetStirSpeed(700);
                await driver.UnloadSyringe();
            }

            // The driver is disposed first so that its port is released. The port is then reopened
            // with a bare Modbus ASCII master at 19200 baud to read what the driver wrote.
            using var port = new SerialPort(link.Port, 19200);
            port.Open();
            using var master = new ModbusFactory().CreateAsciiMaster(new SerialPortAdapter(port));
            Assert.Equal(700, (await master.ReadHoldingRegistersAsync(1, (ushort)ModbusAddress.StirSpeed, 1))[0]);
            // The command register still holds the last command sent, UnloadSyringe.
            Assert.Equal((ushort)ModbusCommands.UnloadSyringe, (await master.ReadHoldingRegistersAsync(1, (ushort)ModbusAddress.CommandRegister, 1))[0]);
        }

        [Fact]
        public async Task CalibrationAndChannelWritesReadBack()
        {
            using var link = new InstrumentLink();
            using var driver = LsModbusFactory.ParseConnectionString("Serial~" + link.Port);

            // Writing 820 to channel 3 returns all eight channel voltages, with 820 at index 3.
            // The calibration voltages and the user-defined voltages both read back the same
            // array.
            var written = await driver.WriteCalibrationChannelVoltage(3, 820);

            Assert.Equal(new[] { 87, 167, 472, 820, 1395, 2442, 4558, 9733 }, written);
            Assert.Equal(written, await driver.GetCalibrationVoltage());
            Assert.Equal(written, await driver.GetUserDefinedVoltage());

            // Sizes of ten and more take five characters; each still lands in its own slot.
            var sizes = new[] { 1.0, 2, 5, 10, 15, 25, 45, 50 };
            await driver.SetUserDefinedSizes(sizes);
            Assert.Equal(sizes, await driver.GetUserDefinedSizes());

            // Voltages set directly bring the sizes they stand for to the instrument as well.
            var voltageSizes = await driver.SetUserDefinedVoltage(written);
            Assert.Equal(voltageSizes, await driver.GetUserDefinedSizes());
        }

        [Fact]
        public async Task ModelNameFillingAllTwelveCharactersIsRead()
        {
            using var link = new InstrumentLink();
            using (var port = new SerialPort(link.Port, 19200))
            {
                port.Open();
                using var master = new ModbusFactory().CreateAsciiMaster(new SerialPortAdapter(port));
                var name = "LS-60_SERIES";
                for (var i = 0; i < 6; i++)
                {
                    // Each register holds two ASCII characters, the first in the high byte. For
                    // example, "LS" gives (0x4C << 8) | 0x53 = 0x4C53, and six registers fill all
                    // twelve characters.
                    await master.WriteSingleRegisterAsync(1, (ushort)((int)ModbusAddress.ModelName + i), (ushort)((name[2 * i] << 8) | name[(2 * i) + 1]));
                }
            }

            using var driver = LsModbusFactory.ParseConnectionString("Serial~" + link.Port);
            // The driver is expected to return only "LS-60", the text before the underscore, even
            // though all twelve characters are filled.
            Assert.Equal("LS-60", await driver.GetModelName());
        }

        [Fact]
        public async Task SilentInstrumentEndsInTimeout()
        {
            using var link = new InstrumentLink(withDevice: false);
            using var driver = LsModbusFactory.ParseConnectionString("Serial~" + link.Port);

            // The far end never answers, so the first read must end in a TimeoutException rather
            // than hang.
            await Assert.ThrowsAsync<TimeoutException>(() => driver.GetFlowRate());
        }
    }
}
