/*
 * Checks the nearest-size lookup used for standardization. It also checks how a channel size set
 * for a test changes the sizes the view shows, and that moving-window records serialized into a
 * report come back with their sample numbers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LS20.ExtensionMethods;
using LS20.Models.Report;
using LS20.ViewModels;
using LS20.ViewModels.Reports;
using LS20.ViewModels.Standardization;
using Newtonsoft.Json;
using Xunit;

namespace LS20.Tests.ViewModels
{
    /// <summary>The channel the standardization tests pick, and their records as a report reads them back.</summary>
    public class StandardizationTests
    {
        [Fact]
        public void ClosestToPicksTheNearestChannelForFractionalSizes()
        {
            var ls60Sizes = new[] { 0.3, 0.5, 0.7, 1.0, 1.3, 2.0, 2.5, 3.0 };
            var ls20Sizes = new[] { 1.0, 2, 5, 7, 10, 15, 25, 50 };

            // Indices are zero-based: 0.5, 0.7, 1.3 and 2.5 are exact matches for the sizes at
            // indices 1, 2, 4 and 6.
            Assert.Equal(new[] { 1, 2, 4, 6 }, new[] { 0.5, 0.7, 1.3, 2.5 }.Select(ls60Sizes.ClosestTo));
            // 12.6 is 2.6 from 10 at index 4 and 2.4 from 15 at index 5, so index 5 wins.
            Assert.Equal(5, ls20Sizes.ClosestTo(12.6));
        }

        [Fact]
        public async Task ChannelSizeSetForATestReachesTheView()
        {
            using var ls20 = await Ls20ViewModel.Connect(SampleRunTests.DemoConnection);
            var before = ls20.UserDefinedChannelSizes;
            var changed = new List<string>();
            ls20.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // Setting channel index 4 to 12 with 0.1 also moves its neighbours, to 12 × 0.9 = 10.8
            // and 12 × 1.1 = 13.2, as the asserts below expect.
            await ls20.UpdateUserChannel(4, 12, 0.1);

            Assert.Contains(nameof(Ls20ViewModel.UserDefinedChannelSizes), changed);
            Assert.Equal(new[] { 1.0, 2, 5, 10.8, 12, 13.2, 25, 50 }, ls20.UserDefinedChannelSizes);
            // The array read before the update keeps its old values, so the update gives the view
            // a new array rather than writing into the old one.
            Assert.Equal(new[] { 1.0, 2, 5, 7, 10, 15, 25, 50 }, before);
        }

        [Fact]
        public void MovingWindowRecordsReadBackFromTheReportKeepTheirSampleNumbers()
        {
            var records = Enumerable.Range(1, 3).Select(n => new MovingWindowTestViewModel.MovingWindowSampleRecordViewModel(
                new double[] { 900, 500, 100 }, new[] { 100, 200, 300 }, new[] { 9.0, 10, 11 }, 1, n));
            // The records reach the report only as JSON text, which the report view model must
            // parse back.
            var report = new Report { ReportData = new ReportData { MovingRecords = JsonConvert.SerializeObject(records) } };

            var stored = new ReportViewModel(null, report).MovingRecords;

            Assert.Equal(new[] { 1, 2, 3 }, stored.Select(r => r.SampleNumber));
        }
    }
}
