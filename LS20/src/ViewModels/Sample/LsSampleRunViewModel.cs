/*
 * Tracks a recipe-driven measurement run: StartRun resets or continues state, ProcessNewSubSample
 * folds partial readings into running per-channel values, and ProcessNewFullSample stores each
 * completed sample, evaluates alarms and signals completion. Each property setter raises
 * PropertyChanged only when the value actually changes, so a bound view refreshes.
 * NormalizedSampleSize, set when a first run starts, scales both the running values and the stored
 * samples. When the recipe compares runs, the first run fills the primary running collections, a
 * later run fills the Run2 collections, and alarms are checked only when a later run ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using LS20.ExtensionMethods;
using LS20.Models.Alarms;
using LS20.Models.Recipe;
using LS20Driver.Concretes;
using PropertyChanged;

namespace LS20.ViewModels.Sample
{
    public class LsSampleRunViewModel : INotifyPropertyChanged
    {

        #region fields

        /// <summary>
        /// Supplies sample count, volume, normalization, dilution and alarm options; it is read on
        /// every calculation, not copied.
        /// </summary>
        private readonly IRecipe recipe;
        private ObservableCollection<SampleDataItem> cumulativeDataSamples;
        private IEnumerable<AlarmCondition> currentAlarms;
        private ObservableCollection<SampleDataItem> differentialDataSamples;
        private SampleDataItem endOfRun;
        private bool isFirstRun;
        private double normalizedSampleSize;
        private string runName;
        private ObservableCollection<SampleChannelData> runningCumulativeDataNorm;
        private ObservableCollection<SampleChannelData> runningCumulativeDataNormRun2;
        private ObservableCollection<SampleChannelData> runningDifferentialDataNorm;
        private ObservableCollection<SampleChannelData> runningDifferentialDataNormRun2;
        private int samplesMilsTaken;
        private int samplesMilsTotal;
        private int samplesTaken;
        private bool sampleStarted;
        private int samplesTotal;

        /// <summary>
        /// Per-channel sum of sub-sample counts since the run's first sub-sample; replaced with a
        /// new array on every sub-sample.
        /// </summary>
        private double[] runningCumulativeDataTotal;


        #endregion fields

        #region ctor

        public LsSampleRunViewModel(double[] channelLabels, bool[] channelsenabled, IRecipe recipe)
        {
            this.recipe = recipe;
            // Example: a recipe of 5 samples of 10 ml gives SamplesTotal 5 and SamplesMilsTotal
            // 50.
            this.SamplesTotal = this.recipe.Samples;
            this.SamplesMilsTotal = this.recipe.Samples * this.recipe.Volume;
            this.SampleStarted = false;
            this.CumulativeDataSamples = new ObservableCollection<SampleDataItem>();
            this.DifferentialDataSamples = new ObservableCollection<SampleDataItem>();
            this.ChannelLabels = channelLabels;
            this.ChannelsEnabled = channelsenabled;
        }
        #endregion ctor

        #region events

        public event EventHandler<bool> SampleCompleted;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion events

        #region properties

        public string AlarmMessage
        {
            get
            {
                return !this.recipe.Cumulative
                    ? "Based on Differential Counts."
                    : "Based on Cumulative Counts.";
            }
        }

        public double[] ChannelLabels { get; }


        /// <summary>
        /// Keeps labels whose enabled flag is set, in channel order; both arrays must hold at least
        /// 8 entries, and entries past the eighth are ignored.
        /// </summary>
        public double[] ChannelLabelsSelected
        {
            get
            {
                var enabled = new List<double>();
                for (int i = 0; i < 8; i++)
                {
                    if (this.ChannelsEnabled[i])
                    {
                        enabled.Add(this.ChannelLabels[i]);
                    }
                }
                return enabled.ToArray();
            }
        }


        public bool[] ChannelsEnabled { get; }


        public ObservableCollection<SampleDataItem> CumulativeDataSamples
        {
            get => this.cumulativeDataSamples;
            set
            {
                // Collections and arrays compare by reference here, so assigning the same instance
                // raises no notification.
                if (Equals(this.cumulativeDataSamples, value)) return;
                this.cumulativeDataSamples = value;
                this.RaisePropertyChanged();
            }
        }

        public IEnumerable<AlarmCondition> CurrentAlarms
        {
            get => this.currentAlarms;
            set
            {
                if (Equals(this.currentAlarms, value)) return;
                this.currentAlarms = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Normalized recipes report per ml; container-volume recipes name the container size once
        /// it is known (non-zero); otherwise counts are per sample of the recipe volume.
        /// </summary>
        public string DataMessage
        {
            get
            {
                var dataMessage = this.recipe.Normalized ? "Counts Per ml"
                    : this.recipe.RequestContainerVolume
                        ? this.NormalizedSampleSize != 0 ? $"Counts Per Container ({this.NormalizedSampleSize}ml)" : "Counts Per Container."
                        : $"Counts per Sample ({this.recipe.Volume}ml)";

                return dataMessage;
            }
        }

        public ObservableCollection<SampleDataItem> DifferentialDataSamples
        {
            get => this.differentialDataSamples;
            set
            {
                if (Equals(this.differentialDataSamples, value)) return;
                this.differentialDataSamples = value;
                this.RaisePropertyChanged();
            }
        }

        public SampleDataItem EndOfRun
        {
            get => this.endOfRun;
            private set
            {
                if (Equals(this.endOfRun, value)) return;
                this.endOfRun = value;
                this.RaisePropertyChanged();
            }
        }

        public bool IsFirstRun
        {
            get => this.isFirstRun;
            set
            {
                if (this.isFirstRun == value) return;
                this.isFirstRun = value;
                this.RaisePropertyChanged();
            }
        }


        /// <summary>
        /// True whenever stored samples are rescaled by NormalizeData rather than kept as raw
        /// counts.
        /// </summary>
        public bool NormalizedData => this.recipe.Normalized || this.recipe.RequestContainerVolume;

        /// <summary>
        /// DataMessage embeds this size, so its change is announced as well.
        /// </summary>
        public double NormalizedSampleSize
        {
            get => this.normalizedSampleSize;
            set
            {
                if (this.normalizedSampleSize == value) return;
                this.normalizedSampleSize = value;
                this.RaisePropertyChanged(nameof(this.DataMessage));
                this.RaisePropertyChanged();
            }
        }

        public string RunName
        {
            get => this.runName;
            set
            {
                if (string.Equals(this.runName, value)) return;
                this.runName = value;
                this.RaisePropertyChanged();
            }
        }


        public ObservableCollection<SampleChannelData> RunningCumulativeDataNorm
        {
            get => this.runningCumulativeDataNorm;
            set
            {
                if (Equals(this.runningCumulativeDataNorm, value)) return;
                this.runningCumulativeDataNorm = value;
                this.RaisePropertyChanged();
            }
        }

        public ObservableCollection<SampleChannelData> RunningCumulativeDataNormRun2
        {
            get => this.runningCumulativeDataNormRun2;
            set
            {
                if (Equals(this.runningCumulativeDataNormRun2, value)) return;
                this.runningCumulativeDataNormRun2 = value;
                this.RaisePropertyChanged();
            }
        }


        public ObservableCollection<SampleChannelData> RunningDifferentialDataNorm
        {
            get => this.runningDifferentialDataNorm;
            set
            {
                if (Equals(this.runningDifferentialDataNorm, value)) return;
                this.runningDifferentialDataNorm = value;
                this.RaisePropertyChanged();
            }
        }

        public ObservableCollection<SampleChannelData> RunningDifferentialDataNormRun2
        {
            get => this.runningDifferentialDataNormRun2;
            set
            {
                if (Equals(this.runningDifferentialDataNormRun2, value)) return;
                this.runningDifferentialDataNormRun2 = value;
                this.RaisePropertyChanged();
            }
        }

        private double[] RunningCumulativeDataTotal
        {
            get => this.runningCumulativeDataTotal;
            set
            {
                if (Equals(this.runningCumulativeDataTotal, value)) return;
                this.runningCumulativeDataTotal = value;
                this.RaisePropertyChanged();
            }
        }

        public int SamplesMilsTaken
        {
            get => this.samplesMilsTaken;
            set
            {
                if (this.samplesMilsTaken == value) return;
                this.samplesMilsTaken = value;
                this.RaisePropertyChanged();
            }
        }

        public int SamplesMilsTotal
        {
            get => this.samplesMilsTotal;
            set
            {
                if (this.samplesMilsTotal == value) return;
                this.samplesMilsTotal = value;
                this.RaisePropertyChanged();
            }
        }

        public int SamplesTaken
        {
            get => this.samplesTaken;
            private set
            {
                if (this.samplesTaken == value) return;
                this.samplesTaken = value;
                this.RaisePropertyChanged();
            }
        }

        public bool SampleStarted
        {
            get => this.sampleStarted;
            set
            {
                if (this.sampleStarted == value) return;
                this.sampleStarted = value;
                this.RaisePropertyChanged();
            }
        }


        public int SamplesTotal
        {
            get => this.samplesTotal;
            private set
            {
                if (this.samplesTotal == value) return;
                this.samplesTotal = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        public bool ShowTotals => true;

        #endregion properties

        #region methods

        /// <summary>
        /// Only clears the started flag; collected data stays, and SampleCompleted is not raised.
        /// </summary>
        public void CancelSample()
        {
            this.SampleStarted = false;
        }

        /// <summary>
        /// Handles one completed sample: stores it, decides whether to evaluate alarms, and
        /// finishes the run on the last sample.
        /// </summary>
        public void ProcessNewFullSample(object sender, SampleDataEventArgs e)
        {
            // Progress is zero-based here and capped at the recipe count; with 5 samples, Progress
            // 4 and Progress 5 both show 5.
            this.SamplesTaken = Math.Min(e.Progress + 1, this.recipe.Samples);
            // The recipe may ask to omit the first sample.

            {

                // When discarding is on, samples reported with Progress 0 or 1 are not stored or
                // alarm-checked, but a last-sample flag below still ends the run.
                if (!(this.recipe.DiscardFirstSample && e.Progress <= 1))
                {
                    var normalized = this.NormalizeData(e.SampleData);
                    normalized.RunName = this.RunName;
                    this.CumulativeDataSamples.Add(normalized);
                    // The differential form is derived from the already normalized and diluted
                    // item, so both lists stay consistent.
                    this.DifferentialDataSamples.Add(normalized.GetDiffCounts());

                    // Per-sample checking is suppressed in compare-runs mode; there only the last
                    // sample of a run qualifies.
                    if ((this.recipe.ThresholdCheckEverySample && !this.recipe.CompareRuns) ||
                        (e.LastSample)
                       )
                    {
                        // In compare-runs mode the first run never raises alarms; evaluation waits
                        // for a later run, whose samples are added to the first run's samples,
                        // which are kept.
                        if (!this.recipe.CompareRuns || !this.IsFirstRun)
                        {
                            // The recipe decides whether alarms are judged on cumulative or
                            // differential counts; the processor also returns the summary row
                            // shown as EndOfRun.
                            this.CurrentAlarms = AlarmProcessor.Process(this.recipe,
                                this.recipe.Cumulative
                                    ? this.CumulativeDataSamples
                                    : this.DifferentialDataSamples,
                                this.ChannelLabels,
                                out var endOfRunData);

                            this.EndOfRun = endOfRunData;
                        }
                    }
                }
            }


            if (e.LastSample)
            {
                // Cleared before the event so handlers see the run as stopped.
                this.SampleStarted = false;
                this.SampleCompleted?.Invoke(this, true);
            }
        }


        /// <summary>
        /// Handles a partial reading: adds it to the running total and rewrites per-channel values
        /// scaled to NormalizedSampleSize.
        /// </summary>
        public void ProcessNewSubSample(object sender, SampleDataEventArgs e)
        {
            // StartRun sets SamplesMilsTaken to 0, so the first sub-sample of each run resets the
            // running total.
            if (this.SamplesMilsTaken == 0)
            {
                this.RunningCumulativeDataTotal = new double[this.ChannelLabels.Length];
                // The display collections are rebuilt only on a first run, so a later run leaves
                // the first run's values in place and writes to the Run2 set.
                if (this.IsFirstRun)
                {
                    this.RunningCumulativeDataNorm = new ObservableCollection<SampleChannelData>();
                    this.RunningDifferentialDataNorm = new ObservableCollection<SampleChannelData>();
                    // Run2 collections exist only for comparisons; otherwise they stay null from
                    // StartSample and the null-conditional adds below skip them.
                    if (this.recipe.CompareRuns)
                    {
                        this.RunningCumulativeDataNormRun2 = new ObservableCollection<SampleChannelData>();
                        this.RunningDifferentialDataNormRun2 = new ObservableCollection<SampleChannelData>();
                    }

                    foreach (var label in this.ChannelLabels)
                    {
                        this.RunningCumulativeDataNorm.Add(new SampleChannelData
                        {
                            Label = label,
                        });
                        this.RunningDifferentialDataNorm.Add(new SampleChannelData
                        {
                            Label = label,
                        });
                        this.RunningCumulativeDataNormRun2?.Add(new SampleChannelData
                        {
                            Label = label,
                        });
                        this.RunningDifferentialDataNormRun2?.Add(new SampleChannelData
                        {
                            Label = label,
                        });
                    }
                }
            }

            // Progress is taken as the volume measured so far and used as the divisor below.
            this.SamplesMilsTaken = e.Progress;
            // Element-wise sum; Zip stops at the shorter array, so channels beyond the incoming
            // data are dropped.
            this.RunningCumulativeDataTotal = e.SampleData.Zip(this.RunningCumulativeDataTotal, (x, y) => x + y).ToArray();
            var cumulativeDataNorm = new double[this.RunningCumulativeDataTotal.Length];
            for (int i = 0; i < cumulativeDataNorm.Length; i++)
            {
                // Average per unit scaled to the sample size: a total of 200 counts after Progress
                // 4 with size 1 gives 50, with size 10 gives 500.
                cumulativeDataNorm[i] = this.RunningCumulativeDataTotal[i] / this.SamplesMilsTaken * this.NormalizedSampleSize;
            }

            var differentialDataNorm = cumulativeDataNorm.GetDiffCounts();

            // Channel count comes from the primary collection, which a later run reuses from the
            // first run.
            if (this.IsFirstRun)
            {
                for (var i = 0; i < this.RunningCumulativeDataNorm.Count; i++)
                {
                    this.RunningCumulativeDataNorm[i].Value = cumulativeDataNorm[i];
                    this.RunningDifferentialDataNorm[i].Value = differentialDataNorm[i];
                }
            }
            else if (this.RunningCumulativeDataNormRun2 != null && this.RunningDifferentialDataNormRun2 != null)
            {
                for (var i = 0; i < this.RunningCumulativeDataNorm.Count; i++)
                {
                    this.RunningCumulativeDataNormRun2[i].Value = cumulativeDataNorm[i];
                    this.RunningDifferentialDataNormRun2[i].Value = differentialDataNorm[i];
                }
            }
        }

        /// <summary>
        /// containerSize is used only when firstRun is true; a later run keeps the earlier size and
        /// stored samples.
        /// </summary>
        public void StartRun(string newRunName, double containerSize = 0, bool firstRun = false)
        {
            this.IsFirstRun = firstRun;
            if (firstRun)
            {
                this.StartSample(containerSize);
            }

            // Starts the counter at 1 before any sample arrives; ProcessNewFullSample then
            // overwrites it from Progress.
            this.SamplesTaken = 1;
            // Zero is the signal ProcessNewSubSample uses to reset its running total.
            this.SamplesMilsTaken = 0;

            this.SampleStarted = true;
            this.RunName = newRunName;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Rescales raw counts when the recipe normalizes or uses a container volume, then applies
        /// the dilution factor.
        /// </summary>
        private SampleDataItem NormalizeData(double[] sampleDataItem)
        {
            var normalized = new SampleDataItem(this.recipe.Normalized || this.recipe.RequestContainerVolume
                ? sampleDataItem.Normalize(this.NormalizedSampleSize, this.recipe.Volume)
                : (double[])sampleDataItem);
            // Factors of 1 or less leave counts unchanged.
            if (this.recipe.DilutionFactor > 1)
            {
                normalized *= this.recipe.DilutionFactor;
            }
            return normalized;
        }

        /// <summary>
        /// Clears all results of earlier runs and fixes the size that the sub-sample and
        /// full-sample calculations scale to.
        /// </summary>
        private void StartSample(double containerSize)
        {
            // Properties are set to null rather than just emptied so bound views drop their old
            // collections.
            this.CurrentAlarms = null;
            this.RunningCumulativeDataTotal = null;
            this.RunningCumulativeDataNorm = null;
            this.RunningDifferentialDataNorm = null;
            this.RunningCumulativeDataNormRun2 = null;
            this.RunningDifferentialDataNormRun2 = null;
            this.CumulativeDataSamples.Clear();
            this.DifferentialDataSamples.Clear();


            // A positive container size wins; otherwise normalized recipes use 1 (per ml) and
            // others the recipe volume, e.g. 0 with a 10 ml non-normalized recipe gives 10.
            this.NormalizedSampleSize = containerSize > 0 ? containerSize : this.recipe.Normalized ? 1 : this.recipe.Volume;
            this.SampleStarted = true;
        }

        #endregion methods

        /// <summary>
        /// One channel's label and current value for the running display; values are updated in
        /// place so each item notifies its own change without rebuilding the collection.
        /// </summary>
        public class SampleChannelData : INotifyPropertyChanged
        {
            private double label;

            private double value;

            public event PropertyChangedEventHandler PropertyChanged;

            public double Label
            {
                get => this.label;
                set
                {
                    if (this.label == value) return;
                    this.label = value;
                    this.RaisePropertyChanged();
                }
            }

            public double Value
            {
                get => this.value;
                set
                {
                    if (this.value == value) return;
                    this.value = value;
                    this.RaisePropertyChanged();
                }
            }

            protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
