// Replacement for the NModbus and NModbus.Serial packages (not served here). It holds only the
// members that LS20Driver calls: a Modbus ASCII master (functions 03, 04 and 06) over a
// System.IO.Ports.SerialPort. Frames are ':' + hex(address, function, data, LRC) + CR LF. A request
// with no answer, or with a broken or mismatched one, is sent again up to Transport.Retries times.
using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NModbus.Serial;

namespace NModbus
{
    public interface IModbusFactory
    {
    }

    public class ModbusFactory : IModbusFactory
    {
    }

    public interface IModbusTransport
    {
        int ReadTimeout { get; set; }

        int Retries { get; set; }

        int WaitToRetryMilliseconds { get; set; }
    }

    public interface IModbusMaster : IDisposable
    {
        IModbusTransport Transport { get; }

        Task<ushort[]> ReadHoldingRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        Task<ushort[]> ReadInputRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        Task WriteSingleRegisterAsync(byte slaveAddress, ushort registerAddress, ushort value);
    }

    /// <summary>An exception reply from the slave: function code with the high bit set.</summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte exceptionCode)
            : base($"Slave answered function {functionCode} with exception {exceptionCode}.")
        {
            this.SlaveExceptionCode = exceptionCode;
        }

        public byte SlaveExceptionCode { get; }
    }

    internal sealed class AsciiTransport : IModbusTransport
    {
        public int ReadTimeout { get; set; } = 1000;

        public int Retries { get; set; } = 3;

        public int WaitToRetryMilliseconds { get; set; } = 250;
    }

    internal sealed class ModbusAsciiMaster : IModbusMaster
    {
        private readonly SerialPortAdapter adapter;
        private readonly AsciiTransport transport = new AsciiTransport();
        private readonly SemaphoreSlim oneAtATime = new SemaphoreSlim(1, 1);

        public ModbusAsciiMaster(SerialPortAdapter adapter)
        {
            this.adapter = adapter;
        }

        public IModbusTransport Transport => this.transport;

        /// <summary>
        /// No range check on numberOfPoints here, unlike NModbus, which throws ArgumentException
        /// when a register read asks for zero or more than 125 points.
        /// </summary>
        public Task<ushort[]> ReadHoldingRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return this.ReadRegisters(slaveAddress, 3, startAddress, numberOfPoints);
        }

        public Task<ushort[]> ReadInputRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return this.ReadRegisters(slaveAddress, 4, startAddress, numberOfPoints);
        }

        public async Task WriteSingleRegisterAsync(byte slaveAddress, ushort registerAddress, ushort value)
        {
            var request = Pdu(slaveAddress, 6, registerAddress, value);
            var reply = await this.Transact(request).ConfigureAwait(false);
            if (!reply.SequenceEqual(request))
            {
                throw new System.IO.IOException("The write reply does not echo the request.");
            }
        }

        public void Dispose()
        {
            this.adapter.Dispose();
        }

        private static byte[] Pdu(byte slave, byte function, ushort address, ushort value)
        {
            return new[] { slave, function, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
        }

        private async Task<ushort[]> ReadRegisters(byte slave, byte function, ushort start, ushort count)
        {
            var reply = await this.Transact(Pdu(slave, function, start, count)).ConfigureAwait(false);
            if (reply.Length != 3 + (2 * count) || reply[2] != 2 * count)
            {
                throw new System.IO.IOException("The reply does not hold the registers asked for.");
            }

            return Enumerable.Range(0, count).Select(i => (ushort)((reply[3 + (2 * i)] << 8) | reply[4 + (2 * i)])).ToArray();
        }

        private async Task<byte[]> Transact(byte[] request)
        {
            await this.oneAtATime.WaitAsync().ConfigureAwait(false);
            try
            {
                for (var attempt = 0; ; attempt++)
                {
                    try
                    {
                        return await Task.Run(() => this.SendAndReceive(request)).ConfigureAwait(false);
                    }
                    catch (Exception e) when ((e is TimeoutException || e is System.IO.IOException) && attempt < this.transport.Retries)
                    {
                        await Task.Delay(this.transport.WaitToRetryMilliseconds).ConfigureAwait(false);
                    }
                }
            }
            finally
            {
                this.oneAtATime.Release();
            }
        }

        private byte[] SendAndReceive(byte[] request)
        {
            var port = this.adapter.Port;
            port.DiscardInBuffer();
            var frame = ":" + string.Concat(request.Append(Lrc(request)).Select(b => b.ToString("X2"))) + "\r\n";
            var bytes = Encoding.ASCII.GetBytes(frame);
            port.Write(bytes, 0, bytes.Length);

            var reply = this.ReadFrame(port);
            if (reply.Length < 3 || Lrc(reply.Take(reply.Length - 1).ToArray()) != reply[reply.Length - 1])
            {
                throw new System.IO.IOException("The reply's LRC is wrong.");
            }

            reply = reply.Take(reply.Length - 1).ToArray();
            if (reply[0] != request[0] || (reply[1] & 0x7F) != request[1])
            {
                throw new System.IO.IOException("The reply is for another unit or function.");
            }

            if ((reply[1] & 0x80) != 0)
            {
                throw new SlaveException(request[1], reply[2]);
            }

            return reply;
        }

        private byte[] ReadFrame(SerialPort port)
        {
            // One deadline for the whole reply; a late reply is left for DiscardInBuffer. The reply
            // is read in chunks of what has come, as a read a character costs a round trip.
            var deadline = DateTime.UtcNow.AddMilliseconds(this.transport.ReadTimeout);
            var text = new StringBuilder();
            var started = false;
            var chunk = new byte[256];
            int count = 0, next = 0;
            while (true)
            {
                if (next == count)
                {
                    var left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0)
                    {
                        throw new TimeoutException("No reply from the Modbus slave.");
                    }

                    port.ReadTimeout = left;
                    count = port.Read(chunk, 0, chunk.Length);
                    next = 0;
                }

                var c = (char)chunk[next++];
                if (c == ':')
                {
                    started = true;
                    text.Clear();
                }
                else if (c == '\n' && started)
                {
                    var hex = text.ToString().TrimEnd('\r');
                    return Enumerable.Range(0, hex.Length / 2).Select(i => byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
                }
                else if (started)
                {
                    text.Append(c);
                }
            }
        }

        private static byte Lrc(byte[] data)
        {
            return (byte)(-data.Sum(b => b));
        }
    }
}

namespace NModbus.Serial
{
    public sealed class SerialPortAdapter : IDisposable
    {
        public SerialPortAdapter(SerialPort port)
        {
            this.Port = port;
        }

        internal SerialPort Port { get; }

        public void Dispose()
        {
            this.Port.Dispose();
        }
    }

    public static class ModbusFactoryExtensions
    {
        public static IModbusMaster CreateAsciiMaster(this IModbusFactory factory, SerialPortAdapter streamResource)
        {
            return new ModbusAsciiMaster(streamResource);
        }
    }
}
