/*
 * Gives each test its own serial line. socat links two raw pseudo-terminals under uniquely named
 * paths in the temp folder, and the app end is exposed as Port. Unless told otherwise, the
 * instrument program runs under dotnet on the device end, and construction waits for that
 * program's first output line. Dispose kills the device process before socat.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace LS20.Tests.Driver
{
    /// <summary>
    /// A pseudo-terminal pair made by socat; with a device, the instrument stand-in answers on its
    /// far end, and without one the far end stays silent.
    /// </summary>
    public sealed class InstrumentLink : IDisposable
    {
        private readonly Process socat;
        private readonly Process device;

        public InstrumentLink(bool withDevice = true)
        {
            var name = Path.Combine(Path.GetTempPath(), "ls20-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            this.Port = name + "-app";
            var devicePort = name + "-dev";
            this.socat = Process.Start("socat", $"pty,raw,echo=0,link={this.Port} pty,raw,echo=0,link={devicePort}");
            // Waits up to five seconds for socat to create both link files.
            SpinWait.SpinUntil(() => File.Exists(this.Port) && File.Exists(devicePort), 5000);
            if (!withDevice)
            {
                return;
            }

            this.device = Process.Start(new ProcessStartInfo("dotnet", $"\"{typeof(Ls20Device.Program).Assembly.Location}\" {devicePort}") { RedirectStandardOutput = true });
            // A null line means the program's output ended before it wrote anything.
            if (this.device.StandardOutput.ReadLine() == null)
            {
                throw new InvalidOperationException("The instrument stand-in did not start.");
            }
        }

        public string Port { get; }

        public void Dispose()
        {
            foreach (var process in new[] { this.device, this.socat })
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }
        }
    }
}
