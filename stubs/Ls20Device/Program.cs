// Stand-in for the LS-20 liquid particle counter, which is not here: a console program that opens
// the serial port named on its command line (19200 8N1) and answers Modbus ASCII requests as unit 1
// (functions 03, 04 and 06) from a register bank laid out as LS20Driver reads it. Writes to the
// command register act (and the register keeps the last command): Start pumps and latches one
// slice of particle counts a second into the input registers with the NewData status bit set until
// they are read; Stop ends the run; Reset (the syringe load) returns to idle with no data;
// UnloadSyringe stops the pump; ClearManifold purges the manifold and the data.
// Counts come from a simulated particle population counted at the size that each channel's user
// voltage stands for on the calibration table.
using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Ls20Device
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var instrument = new Instrument();
            using var port = new SerialPort(args[0], 19200, Parity.None, 8, StopBits.One) { NewLine = "\n" };
            port.Open();
            Console.WriteLine($"LS-20 stand-in answering on {args[0]}");
            new Thread(instrument.Pump) { IsBackground = true }.Start();
            while (true)
            {
                var reply = instrument.Answer(port.ReadLine().Trim());
                if (reply != null)
                {
                    port.Write(reply);
                }
            }
        }
    }

    internal sealed class Instrument
    {
        private const int CommandRegister = 1, StatusRegister = 2, ParticleData = 8, ViewVolume = 39;
        private const int UserVoltage = 9000, CalibrationVoltage = 9016, CalibrationSize = 9032;
        private const ushort Running = 1, Sampling = 2, NewData = 4, Purge = 16;

        // Particles at or above 1 µm per one-second slice; the share at or above a size s falls
        // as (1 / s)².
        private const double ParticlesPerSlice = 120000;

        private readonly ushort[] holding = new ushort[65536];
        private readonly ushort[] input = new ushort[65536];
        private readonly object gate = new object();
        private readonly Random random = new Random();

        public Instrument()
        {
            WriteText(14, "LS-20\0");
            WriteNumber(4, 20001);
            this.holding[3] = 123;
            this.holding[22] = 20;
            this.holding[29] = 2;
            this.holding[ViewVolume] = 10000;
            WriteText(40, "ml/m");
            this.holding[42] = 87;
            this.holding[45] = 10;
            var calibrated = (int)(new DateTime(2026, 5, 1) - new DateTime(1970, 1, 1)).TotalSeconds;
            WriteNumber(52, calibrated);
            WriteNumber(46, calibrated + (365 * 86400));
            string[] sizes = { "1.00", "2.00", "5.00", "7.00", "10.0", "15.0", "25.0", "50.0" };
            int[] voltages = { 87, 167, 472, 802, 1395, 2442, 4558, 9733 };
            for (var i = 0; i < 8; i++)
            {
                WriteText(1008 + (2 * i), sizes[i]);
                WriteText(CalibrationSize + (2 * i), sizes[i]);
                this.holding[UserVoltage + i] = (ushort)voltages[i];
                this.holding[CalibrationVoltage + i] = (ushort)voltages[i];
            }

            void WriteText(int address, string text)
            {
                for (var i = 0; i < text.Length; i += 2)
                {
                    this.holding[address + (i / 2)] = (ushort)((text[i] << 8) | text[i + 1]);
                }
            }

            void WriteNumber(int address, int value)
            {
                this.holding[address] = (ushort)(value >> 16);
                this.holding[address + 1] = (ushort)value;
            }
        }

        /// <summary>Answers one request line; null for a frame that is not for unit 1 or is broken.</summary>
        public string Answer(string line)
        {
            if (!line.StartsWith(':') || line.Length < 9 || line.Length % 2 == 0)
            {
                return null;
            }

            byte[] frame;
            try
            {
                frame = Enumerable.Range(0, (line.Length - 1) / 2).Select(i => byte.Parse(line.Substring(1 + (2 * i), 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
            }
            catch (FormatException)
            {
                return null;
            }

            if (frame[0] != 1 || Lrc(frame.Take(frame.Length - 1)) != frame[frame.Length - 1] || frame.Length != 7)
            {
                return null;
            }

            var function = frame[1];
            var address = (frame[2] << 8) | frame[3];
            var value = (ushort)((frame[4] << 8) | frame[5]);
            lock (this.gate)
            {
                switch (function)
                {
                    case 3:
                    case 4:
                        if (value == 0 || value > 125 || address + value > 65536)
                        {
                            return Frame(1, (byte)(function | 0x80), 3);
                        }

                        var table = function == 3 ? this.holding : this.input;
                        var registers = table.Skip(address).Take(value).SelectMany(r => new[] { (byte)(r >> 8), (byte)r });
                        if (function == 4 && address <= ParticleData + 15 && address + value > ParticleData)
                        {
                            this.holding[StatusRegister] &= unchecked((ushort)~NewData);
                        }

                        return Frame(new byte[] { 1, function, (byte)(2 * value) }.Concat(registers).ToArray());
                    case 6:
                        this.holding[address] = value;
                        if (address == CommandRegister)
                        {
                            this.Command(value);
                        }

                        return Frame(frame.Take(6).ToArray());
                    default:
                        return Frame(1, (byte)(function | 0x80), 1);
                }
            }
        }

        /// <summary>While a run goes on, latches one slice of counts a second.</summary>
        public void Pump()
        {
            while (true)
            {
                Thread.Sleep(1000);
                lock (this.gate)
                {
                    if ((this.holding[StatusRegister] & Running) == 0)
                    {
                        continue;
                    }

                    var counts = this.CountSlice();
                    for (var i = 0; i < 8; i++)
                    {
                        this.input[ParticleData + (2 * i)] = (ushort)(counts[i] >> 16);
                        this.input[ParticleData + (2 * i) + 1] = (ushort)counts[i];
                    }

                    this.holding[StatusRegister] |= NewData;
                }
            }
        }

        private static byte Lrc(System.Collections.Generic.IEnumerable<byte> data)
        {
            return (byte)-data.Sum(b => b);
        }

        private static string Frame(params byte[] message)
        {
            return ":" + string.Concat(message.Append(Lrc(message)).Select(b => b.ToString("X2"))) + "\r\n";
        }

        private void Command(ushort command)
        {
            switch (command)
            {
                case 11:
                    this.holding[StatusRegister] = Running | Sampling;
                    break;
                case 12:
                    this.holding[StatusRegister] &= unchecked((ushort)~(Running | Sampling));
                    break;
                case 2:
                    this.holding[StatusRegister] = 0;
                    Array.Clear(this.input, ParticleData, 16);
                    break;
                case 15:
                    this.holding[StatusRegister] &= unchecked((ushort)~(Running | Sampling | NewData));
                    break;
                case 14:
                    this.holding[StatusRegister] = Purge;
                    Array.Clear(this.input, ParticleData, 16);
                    break;
            }
        }

        private uint[] CountSlice()
        {
            var counts = new uint[8];
            var previous = double.MaxValue;
            for (var i = 0; i < 8; i++)
            {
                var size = this.SizeForVoltage(this.holding[UserVoltage + i]);
                var expected = ParticlesPerSlice / System.Math.Max(size * size, 1);
                var noisy = expected + (System.Math.Sqrt(expected) * ((this.random.NextDouble() * 2) - 1));
                previous = System.Math.Min(previous, System.Math.Max(noisy, 0));
                counts[i] = (uint)previous;
            }

            return counts;
        }

        /// <summary>The particle size (µm) that a channel voltage stands for, on the calibration table.</summary>
        private double SizeForVoltage(double voltage)
        {
            var volts = Enumerable.Range(0, 8).Select(i => (double)this.holding[CalibrationVoltage + i]).ToArray();
            var sizes = Enumerable.Range(0, 8).Select(i => double.Parse(
                Encoding.ASCII.GetString(new[] { (byte)(this.holding[CalibrationSize + (2 * i)] >> 8), (byte)this.holding[CalibrationSize + (2 * i)], (byte)(this.holding[CalibrationSize + (2 * i) + 1] >> 8), (byte)this.holding[CalibrationSize + (2 * i) + 1] }).TrimEnd('\0', ' '),
                CultureInfo.InvariantCulture)).ToArray();
            var k = 0;
            while (k < 6 && voltage > volts[k + 1])
            {
                k++;
            }

            return sizes[k] + ((voltage - volts[k]) * (sizes[k + 1] - sizes[k]) / (volts[k + 1] - volts[k]));
        }
    }
}
