/*
 * Builds a driver from a tilde-separated connection string and probes a serial port for a
 * supported device. Serial strings open the named port at 19200 baud, 8 data bits, no parity and
 * one stop bit, then wrap it in a Modbus ASCII master for unit 1. Demo strings carry the values
 * for a demo driver. TestDeviceConnection opens a port only for the probe, reads the model name
 * and serial number through the two private helpers, and closes it again.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using LS20Driver.Concretes;
using LS20Driver.Enums;
using NModbus;
using NModbus.Serial;

namespace LS20Driver
{
    public static class LsModbusFactory
    {
        /// <summary>
        /// Any failure, such as an unknown type name, a missing field or a port that will not open,
        /// is swallowed and yields null. A demo string has six fields: the type, fields 1 and 4
        /// passed on as text, field 2 a millilitre count such as "25 ml", field 3 an invariant date
        /// and field 5 a bool.
        /// </summary>
        public static ILs20Driver ParseConnectionString(string connectionString)
        {
            try
            {
                var settings = connectionString.Split('~');
                var connType = (Enums.ConnectionTypes)Enum.Parse(typeof(Enums.ConnectionTypes), settings[0]);
                switch (connType)
                {
                    case Enums.ConnectionTypes.Serial:
                        var serialPort = new SerialPort(settings[1])
                        {
                            BaudRate = 19200,
                            DataBits = 8,
                            Parity = Parity.None,
                            StopBits = StopBits.One,
                            ReadTimeout = 1000,
                            WriteTimeout = 1000
                        };
                        // The port stays open and is handed to the driver.
                        serialPort.Open();

                        var serialMaster = new ModbusFactory().CreateAsciiMaster(new SerialPortAdapter(serialPort));
                        return new Ls20DeviceDriver(serialMaster, 1);
                    case Enums.ConnectionTypes.Demo:
                        var ml = int.Parse(settings[2].Replace(" ml", string.Empty), CultureInfo.InvariantCulture);
                        var date = DateTime.Parse(settings[3], CultureInfo.InvariantCulture);
                        var flush = bool.Parse(settings[5]);

                        return new Ls20DemoDriver(settings[1], settings[4], ml, date, flush);
                    default:
                        return null;
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Returns three strings: whether the model name exactly matches one of the listed names,
        /// the model name and the serial number. Any exception gives false and "not found" twice.
        /// </summary>
        public static async Task<string[]> TestDeviceConnection(string comPort)
        {
            try
            {
                using (var connection = new SerialPort(comPort)
                {
                    BaudRate = 19200,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One,
                    ReadTimeout = 1000,
                    WriteTimeout = 1000
                })
                {
                    IModbusFactory modbus = new ModbusFactory();

                    string[] possibleNames = { "LS-20", "LS-20_1", "LS-20_2", "LS-20_3", "LS-60" };

                    connection.Open();
                    var master = modbus.CreateAsciiMaster(new SerialPortAdapter(connection));
                    var modelName = await GetModelName(master);
                    var sn = await GetSerialNumber(master);
                    var isLS = possibleNames.Contains(modelName);

                    return new[] { isLS.ToString(), modelName, sn };
                }
            }
            catch
            {
                return new[] { "false", "not found", "not found" };
            }
        }

        private static async Task<string> GetModelName(IModbusMaster master)
        {
            // Six registers from unit 1 are turned into text two hex digits at a time and cut at
            // the first NUL. With no NUL, Substring throws, which TestDeviceConnection turns into
            // its not-found result.
            var response = await master.ReadHoldingRegistersAsync(1, (ushort)ModbusAddress.ModelName, 6);
            var modelName = response.Select(x => (uint)x).ToArray().Aggregate(string.Empty,
                                                                              (current, dat) =>
                                                                                  current +
                                                                                  Ls20Driver.ConvertToAscii(dat.ToString("X")));

            var firstTerminatingChar = modelName.IndexOf('\0');
            return modelName.Substring(0, firstTerminatingChar);
        }

        private static async Task<string> GetSerialNumber(IModbusMaster master)
        {
            var response = await master.ReadHoldingRegistersAsync(1, (ushort)ModbusAddress.SerialNumber, 2);
            // Reversing puts the second register first, so on a little-endian machine its bytes
            // form the low half, e.g. registers 0x0001 and 0x0002 give 65538.
            var firstBitChars = response.Reverse().SelectMany(x => BitConverter.GetBytes(x).ToArray()).ToArray();
            return BitConverter.ToUInt32(firstBitChars, 0).ToString(CultureInfo.InvariantCulture);
        }
    }
}
