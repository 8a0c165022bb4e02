/*
 * Drives the run view model through the demo instrument and through direct calls. It covers a demo
 * run whose callbacks fill the cumulative and differential tables, a platform step and the set
 * point saved from it, and a platform move refused on a serial link. It also covers the threshold
 * and ratio alarms raised for one fixed set of counts. The two helpers build the recipe and run
 * model, so each test starts from default recipe values with cumulative data, 1 ml per sample and
 * all eight channels enabled.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LS20.Models.Alarms;
using LS20.Models.Recipe;
using LS20.ViewModels;
using LS20.ViewModels.Sample;
using LS20Driver.Concretes;
using Xunit;

namespace LS20.Tests.ViewModels
{
    /// <summary>A run on the demo instrument, and the alarm rules the run model applies.</summary>
    public class SampleRunTests
    {
        /// <summary>
        /// Also used by the standardization tests. The date field is today's date, taken when the
        /// class is first used.
        /// </summary>
        internal static readonly string DemoConnection =
            $"Demo~LS-20~10 ml~{DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)}~1.0,2.0,5.0,7.0,10.0,15.0,25.0,50.0~False";

        private static Recipe NewRecipe(int samples)
        {
            var recipe = new Recipe();
            // Defaults are applied first, so the fields set below are the only ones that differ
            // from a default recipe.
            recipe.SetDefaultValues();
            recipe.Samples = samples;
            recipe.Volume = 1;
            recipe.Cumulative = true;
            recipe.Dividend = 0;
            recipe.Divisor = 1;
            return recipe;
        }

        /// <summary>
        /// The eight sizes match the demo connection's sizes, with one enable flag per channel.
        /// </summary>
        private static LsSampleRunViewModel NewRun(Recipe recipe) =>
            new LsSampleRunViewModel(new[] { 1.0, 2, 5, 7, 10, 15, 25, 50 }, Enumerable.Repeat(true, 8).ToArray(), recipe);

        [Fact]
        public async Task DemoRunFillsTheRunModelAndCompletes()
        {
            using var ls20 = await Ls20ViewModel.Connect(DemoConnection);
            Assert.Equal("LS-20", ls20.ModelName);
            Assert.Equal(new[] { 1.0, 2, 5, 7, 10, 15, 25, 50 }, ls20.UserDefinedChannelSizes);
            var run = NewRun(NewRecipe(2));
            var completed = new ManualResetEventSlim();
            run.SampleCompleted += (s, ok) => completed.Set();
            // The run is started before the driver runs, so the run model is ready when the first
            // sample callback arrives.
            run.StartRun("Run A", 0, true);

            var result = await ls20.NewSampleRun(2, 1, 0, run.ProcessNewSubSample, run.ProcessNewFullSample);

            Assert.Equal(2, result.Length);
            Assert.True(completed.Wait(5000));
            Assert.Equal(2, run.CumulativeDataSamples.Count);
            Assert.Equal(2, run.DifferentialDataSamples.Count);
            var cumulative = run.CumulativeDataSamples[0].Data;
            var differential = run.DifferentialDataSamples[0].Data;
            // For the first sample, channel 1's differential value must equal its cumulative count
            // less channel 2's cumulative count.
            Assert.Equal(cumulative[0] - cumulative[1], differential[0]);
            Assert.NotNull(run.EndOfRun);
        }

        [Fact]
        public async Task PlatformStepAndSetPointLandAtTheDriverHeight()
        {
            using var ls20 = await Ls20ViewModel.Connect(DemoConnection);
            await ls20.SetPlatformHeight(1);

            // A small step is 500 driver units: 300 + 500 is 2 in view units (300 each).
            ls20.ChangePlatformHeightCommand.Execute(Ls20ViewModel.PlatformHeight.LittleStepUp);
            // Polls for up to 100 × 50 ms, five seconds in all, for the move to finish before
            // reading the height.
            for (var i = 0; i < 100 && !ls20.IsPlatformStationary; i++) await Task.Delay(50);
            Assert.Equal(2, ls20.CurrentHeight);

            // The set point is taken from the height just reached.
            ls20.SaveSetPointHeightCommand.Execute(null);
            Assert.Equal(2, ls20.SetPointHeight);
        }

        [Fact]
        public async Task PlatformMoveTheInstrumentRefusesLeavesThePlatformCommandsEnabled()
        {
            using var link = new LS20.Tests.Driver.InstrumentLink();
            using var ls20 = await Ls20ViewModel.Connect("Serial~" + link.Port);
            // Starting at height 0 means the step below asks for -1.
            await ls20.SetPlatformHeight(0);

            // A step down from home asks for a height below 0, which the instrument's register can't hold.
            await Assert.ThrowsAsync<OverflowException>(() => ls20.SetPlatformHeight(-1));
            // After the refused move the platform still counts as stationary, which is what keeps
            // the platform commands enabled.
            Assert.True(ls20.IsPlatformStationary);
        }

        [Fact]
        public void ThresholdsAndRatioRaiseAlarmsOnlyWhenCrossed()
        {
            var counts = new double[] { 800, 400, 200, 100, 50, 25, 10, 5 };
            var recipe = NewRecipe(1);
            recipe.T1Enabled = true;
            recipe.ThresholdMin1 = 0;
            recipe.ThresholdMax1 = 700;
            recipe.T2Enabled = true;
            recipe.ThresholdMin2 = 0;
            recipe.ThresholdMax2 = 500;
            var run = NewRun(recipe);
            run.StartRun("Run A", 0, true);

            // Channel 1's 800 is over its 700 maximum. The test expects that to be the only alarm,
            // so threshold 2, with its 500 maximum, raises none for these counts.
            run.ProcessNewFullSample(this, new SampleDataEventArgs(counts, 1, 1, true));

            var alarm = Assert.Single(run.CurrentAlarms);
            Assert.Equal(AlarmType.Channel, alarm.AlarmType);
            Assert.Equal(1, alarm.Channel);
            Assert.Equal(AlarmConditionType.Over, alarm.AlarmConditionType);

            // Raising the maximum to 900 clears the channel 1 alarm, leaving only the ratio check,
            // which the test expects these counts to put under 2.5.
            recipe.ThresholdMax1 = 900;
            recipe.RatioEnabled = true;
            recipe.RatioMin = 2.5;
            recipe.RatioMax = 3;
            // A new run model is built and started again, so the over alarm from the first check
            // is not carried into the second.
            run = NewRun(recipe);
            run.StartRun("Run A", 0, true);
            run.ProcessNewFullSample(this, new SampleDataEventArgs(counts, 1, 1, true));

            alarm = Assert.Single(run.CurrentAlarms);
            Assert.Equal(AlarmType.Ratio, alarm.AlarmType);
            Assert.Equal(AlarmConditionType.Under, alarm.AlarmConditionType);
        }
    }
}
