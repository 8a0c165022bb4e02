/*
 * Checks the demo instrument that LsModbusFactory.ParseConnectionString builds from a
 * '~'-separated connection string: its model, syringe size and channel sizes, and a two-sample run
 * whose sub-sample and full-sample callbacks each report progress 1 and 2. A subclass that changes
 * only the flow rate checks the count a run gives on channel 8. Strings with an unknown kind, a
 * missing field or a non-numeric syringe size parse to null.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LS20Driver;
using LS20Driver.Concretes;
using LS20Driver.Enums;
using Xunit;

namespace LS20.Tests.Driver
{
    public class DemoDriverTests
    {
        /// <summary>
        /// Six fields: kind, model, syringe size, today's date, comma-separated channel sizes and a
        /// final flag. The invariant culture keeps the date as MM/dd/yyyy with slashes whatever the
        /// machine's culture is.
        /// </summary>
        private static string DemoConnection(string model, string sizes) =>
            $"Demo~{model}~10 ml~{DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)}~{sizes}~False";

        [Fact]
        public async Task DemoConnectionStringGivesDemoDriverThatRunsSamples()
        {
            var driver = LsModbusFactory.ParseConnectionString(DemoConnection("LS-20", "1.0,2.0,5.0,7.0,10.0,15.0,25.0,50.0"));

            Assert.IsType<Ls20DemoDriver>(driver);
            Assert.Equal(DriverMode.Demo, driver.Mode);
            Assert.Equal("LS-20", await driver.GetModelName());
            Assert.Equal(10, await driver.GetSyringeSize());
            Assert.Equal(new[] { 1.0, 2, 5, 7, 10, 15, 25, 50 }, await driver.GetUserDefinedSizes());

            var subSamples = new ConcurrentBag<int>();
            var fullSamples = new ConcurrentBag<int>();
            var lastSeen = new ManualResetEventSlim();
            // Two samples of 1 ml each, with 0 as the third argument. The callbacks may fire on
            // other threads, so they record into concurrent bags.
            var run = await driver.NewSampleRun(
                2,
                1,
                0,
                (s, e) => subSamples.Add(e.Progress),
                (s, e) =>
                {
                    fullSamples.Add(e.Progress);
                    if (e.LastSample) lastSeen.Set();
                });

            Assert.Equal(2, run.Length);
            Assert.All(run, row => Assert.Equal(8, row.Length));
            // The last-sample flag can be set before every callback has been recorded, so the bag
            // counts are polled afterwards. SpinUntil's result is ignored, and a miss shows up in
            // the asserts below.
            Assert.True(lastSeen.Wait(5000));
            SpinWait.SpinUntil(() => subSamples.Count == 2 && fullSamples.Count == 2, 5000);
            // A bag keeps no order, so the progress values are sorted before they are compared.
            Assert.Equal(new[] { 1, 2 }, subSamples.OrderBy(x => x));
            Assert.Equal(new[] { 1, 2 }, fullSamples.OrderBy(x => x));
        }

        [Fact]
        public async Task ChosenChannelSetAsTheSettingsWriteItReachesTheDemoDriver()
        {
            // The instrument settings write the chosen set as its label's numbers.
            var ls20 = LsModbusFactory.ParseConnectionString(DemoConnection("LS-20", "1,5,10,15,25,50,100,200"));
            var ls60 = LsModbusFactory.ParseConnectionString(DemoConnection("LS-60", "0.1,0.15,0.2,0.25,0.3,0.35,0.4,0.5"));

            Assert.Equal(new[] { 1.0, 5, 10, 15, 25, 50, 100, 200 }, await ls20.GetUserDefinedSizes());
            Assert.Equal(0.05, await ls60.GetViewVolume());
        }

        /// <summary>The demo instrument at another flow rate; each one-second slice counts 1 on channel 8.</summary>
        private sealed class FlowRateDemoDriver : Ls20DemoDriver
        {
            private readonly int flowRate;

            /// <summary>
            /// Passes the same fields a demo connection string carries, so only the flow rate
            /// differs from a parsed demo driver.
            /// </summary>
            public FlowRateDemoDriver(int flowRate) : base("LS-20", "1.0,2.0,5.0,7.0,10.0,15.0,25.0,50.0", 10, DateTime.Today, false) => this.flowRate = flowRate;

            public override Task<int> GetFlowRate() => Task.FromResult(this.flowRate);
        }

        [Fact]
        public async Task FlowRatesThatDoNotDivideAMinuteReadTheWholeVolume()
        {
            // 5 ml at 25 ml/min take 12 seconds: millilitres of 2, 2, 3, 2 and 3 slices.
            Assert.Equal(12, Assert.Single(await new FlowRateDemoDriver(25).NewSampleRun(1, 5, 0, null, null))[7]);

            // Above 60 ml/min a millilitre is shorter than a slice; it still reads one.
            Assert.Equal(2, Assert.Single(await new FlowRateDemoDriver(120).NewSampleRun(1, 2, 0, null, null))[7]);
        }

        /// <summary>
        /// The cases are, in order: an unknown kind, five fields instead of six, a syringe size
        /// that is not a number, and a bare kind with no fields.
        /// </summary>
        [Theory]
        [InlineData("Bogus~LS-20~10 ml~05/01/2025~1.0,2.0~False")]
        [InlineData("Demo~LS-20~10 ml~05/01/2025~1.0,2.0")]
        [InlineData("Demo~LS-20~ten~05/01/2025~1.0,2.0~False")]
        [InlineData("Serial")]
        public void MalformedConnectionStringGivesNull(string connection)
        {
            Assert.Null(LsModbusFactory.ParseConnectionString(connection));
        }
    }
}
