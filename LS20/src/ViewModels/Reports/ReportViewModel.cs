/*
 * Presents one stored or newly built report as a bindable WPF view model: a Report row plus the
 * ReportData record attached to it. Eleven notifying properties copy the row's header columns. The
 * long run of get-only properties reads ReportData live, turning JSON text columns back into
 * arrays and collections and stored integers back into enums. Each creating constructor fills the
 * view-model header first and then copies it onto a new row. It then fills ReportData from the
 * instrument, user and recipe or test view models, and finally stages the row with the context's
 * Add.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using LS20.Enums;
using LS20.Models.Alarms;
using LS20.Models.Database;
using LS20.Models.Report;
using JetBrains.Annotations;
using LS20.Properties;
using LS20.ViewModels.AuditTrail;
using LS20.ViewModels.Recipes;
using LS20.ViewModels.Standardization;
using LS20.ViewModels.Users;
using Newtonsoft.Json;

namespace LS20.ViewModels.Reports
{
	/// <summary>
	/// Holds one Report row and its ReportData. One constructor wraps a stored report. The other
	/// three build a new report from a sample run, a standardization test or the audit log, and
	/// hand it to the database context. Only DeleteReport commits the context.
	/// </summary>
	public class ReportViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Context passed in by the caller: the creating constructors stage their new row in it
		/// with Add, and DeleteReport removes and saves through it.
		/// </summary>
		readonly LsDatabase database;
		/// <summary>
		/// Backing row for every get-only property below, which reads it on each access instead of
		/// keeping a snapshot. The header properties are copies: their setters never write back
		/// into this row after construction.
		/// </summary>
		readonly Report report;
		/// <summary>
		/// Header values that mirror Report columns; each one changes only through its notifying
		/// setter below.
		/// </summary>
		ReportType reportType;
		string alarmStatus;
		string author;
		string approved;
		DateTime generatedOn;
		string label1;
		string label2;
		string label3;
		string name;
		string recipeName;
		string version;

		/// <summary>
		/// The enum equality check means that assigning the current value again raises no
		/// PropertyChanged event.
		/// </summary>
		public ReportType ReportType
		{
			get => this.reportType;
			set
			{
				if (this.reportType == value) return;
				this.reportType = value;
				this.OnPropertyChanged(nameof(ReportType));
			}
		}
		/// <summary>
		/// The static string.Equals is ordinal and accepts nulls. Null to null counts as no change,
		/// but null to empty string raises the event.
		/// </summary>
		public string AlarmStatus
		{
			get => this.alarmStatus;
			set
			{
				if (string.Equals(this.alarmStatus, value)) return;
				this.alarmStatus = value;
				this.OnPropertyChanged(nameof(AlarmStatus));
			}
		}
		public string Author
		{
			get => this.author;
			set
			{
				if (string.Equals(this.author, value)) return;
				this.author = value;
				this.OnPropertyChanged(nameof(Author));
			}
		}
		public string Approved
		{
			get => this.approved;
			set
			{
				if (string.Equals(this.approved, value)) return;
				this.approved = value;
				this.OnPropertyChanged(nameof(Approved));
			}
		}
		/// <summary>
		/// DateTime.Equals compares ticks only, so a value that differs from the current one only
		/// in Kind raises no event.
		/// </summary>
		public DateTime GeneratedOn
		{
			get => this.generatedOn;
			set
			{
				if (DateTime.Equals(generatedOn, value)) return;
				this.generatedOn = value;
				this.OnPropertyChanged(nameof(GeneratedOn));
			}
		}
		/// <summary>
		/// Only Label1 to Label3 live on the Report row; Label4 and Label5 exist only in ReportData
		/// and are exposed further down without notification.
		/// </summary>
		public string Label1
		{
			get => this.label1;
			set
			{
				if (string.Equals(this.label1, value)) return;
				this.label1 = value;
				this.OnPropertyChanged(nameof(Label1));
			}
		}
		public string Label2
		{
			get => this.label2;
			set
			{
				if (string.Equals(this.label2, value)) return;
				this.label2 = value;
				this.OnPropertyChanged(nameof(Label2));
			}
		}
		public string Label3
		{
			get => this.label3;
			set
			{
				if (string.Equals(this.label3, value)) return;
				this.label3 = value;
				this.OnPropertyChanged(nameof(Label3));
			}
		}
		public string Name
		{
			get => this.name;
			set
			{
				if (string.Equals(this.name, value)) return;
				this.name = value;
				this.OnPropertyChanged(nameof(Name));
			}
		}
		public string RecipeName
		{
			get => this.recipeName;
			set
			{
				if (string.Equals(this.recipeName, value)) return;
				this.recipeName = value;
				this.OnPropertyChanged(nameof(RecipeName));
			}
		}
		public string Version
		{
			get => this.version;
			set
			{
				if (string.Equals(this.version, value)) return;
				this.version = value;
				this.OnPropertyChanged(nameof(Version));
			}
		}
		/// <summary>
		/// From here on every property is get-only, reads ReportData each time and raises no
		/// PropertyChanged, because nothing in this class changes ReportData after construction.
		/// </summary>
		public byte[] GeneratedPDF => report.ReportData.GeneratedPdf;

		public string ParticleCounter => report.ReportData.ParticleCounter;

		public string SerialNumber => report.ReportData.SerialNumber;

		/// <summary>
		/// Each read deserializes the JSON text again, so every access returns a new array. Edits
		/// to the returned array are never stored, and loops should read it once into a local.
		/// </summary>
		public double[] ChannelSizes => JsonConvert.DeserializeObject<double[]>(report.ReportData.ChannelSizes);

		public double FlowRate => report.ReportData.FlowRate;

		public string FlowUnit => report.ReportData.FlowUnit;

		public double ViewVolume => report.ReportData.ViewVolume;

		public DateTime? LastCalibrated => report.ReportData.LastCalibrated;

		public int Syringe => report.ReportData.Syringe;

		public int SampleVolume => report.ReportData.SampleVolume;

		public int Samples => report.ReportData.Samples;

		public double Tare => report.ReportData.Tare;

		public double DilutionFactor => report.ReportData.DilutionFactor;

		public bool ThresholdCheck => report.ReportData.ThresholdCheck;

		public bool ThresholdTest => report.ReportData.ThresholdTest;

		public bool Normalized => report.ReportData.Normalized;

		public bool RequestContainerVolume => report.ReportData.RequestContainerVolume;

		/// <summary>
		/// Holds eight flags written in threshold order by the sample-run constructor, so index 0
		/// belongs to threshold 1 and index 7 to threshold 8; ThresholdMax and ThresholdMin use the
		/// same layout.
		/// </summary>
		public bool[] ThresholdEnabled => JsonConvert.DeserializeObject<bool[]>(report.ReportData.ThresholdEnabled);

		public double[] ThresholdMax => JsonConvert.DeserializeObject<double[]>(report.ReportData.ThresholdMax);

		public double[] ThresholdMin => JsonConvert.DeserializeObject<double[]>(report.ReportData.ThresholdMin);

		public bool RatioEnabled => report.ReportData.RatioEnabled;

		/// <summary>
		/// This is the run's alarm list serialized at report time, and it is the same list the
		/// sample-run constructor uses to decide AlarmStatus.
		/// </summary>
		public IEnumerable<AlarmCondition> Alarms => JsonConvert.DeserializeObject<IEnumerable<AlarmCondition>>(report.ReportData.Alarms);

		/// <summary>
		/// RunData holds the single end-of-run item, while CumulativeData and DifferentialData hold
		/// the per-sample lists. Each one is rebuilt from JSON on every read.
		/// </summary>
		public SampleDataItem RunData => JsonConvert.DeserializeObject<SampleDataItem>(report.ReportData.RunData);

		public ObservableCollection<SampleDataItem> CumulativeData => JsonConvert.DeserializeObject<ObservableCollection<SampleDataItem>>(report.ReportData.CumulativeData);

		public ObservableCollection<SampleDataItem> DifferentialData => JsonConvert.DeserializeObject<ObservableCollection<SampleDataItem>>(report.ReportData.DifferentialData);

		public bool CompareRuns => report.ReportData.CompareRuns;

		public double RatioMin => report.ReportData.RatioMin;

		public double RatioMax => report.ReportData.RatioMax;

		public int Divisor => report.ReportData.Divisor;

		public int Dividend => report.ReportData.Dividend;

		public string DataMessage => report.ReportData.DataMessage;

		public bool DemoMode => report.ReportData.DemoMode;

		public bool Average => report.ReportData.Average;

		public string Standard => report.ReportData.Standard;

		public bool ReportModelEnable => report.ReportData.ReportModelEnable;

		public int? ContainerCount => report.ReportData.ContainerCount;

		public double? ContainerSize => report.ReportData.ContainerSize;

		public bool DiscardFirstSample => report.ReportData.DiscardFirstSample;

		public bool ReportCumulativeHistogramEnable => report.ReportData.ReportCumulativeHistogramEnable;

		public bool ReportCumulativeSampleDataTable => report.ReportData.ReportCumulativeSampleDataTable;

		public bool ReportDifferentialHistogramEnable => report.ReportData.ReportDifferentialHistogramEnable;

		public bool ReportDifferentialSampleDataTable => report.ReportData.ReportDifferentialSampleDataTable;

		public bool AlarmInformation => report.ReportData.AlarmInformation;

		public bool EndOfRunData => report.ReportData.EndOfRunData;

		public bool SignOffLines => report.ReportData.SignOffLines;

		public string Label1Label => report.ReportData.Label1Label;

		/// <summary>
		/// The stored integer is cast back to the enum. C# enum casts do not check that the value
		/// is a defined member, so an unexpected number passes through unchanged.
		/// </summary>
		public RequirementOptions Label1Requirement => (RequirementOptions)report.ReportData.Label1Requirement;

		public string Label2Label => report.ReportData.Label2Label;

		public RequirementOptions Label2Requirement => (RequirementOptions)report.ReportData.Label2Requirement;

		public string Label3Label => report.ReportData.Label3Label;

		public RequirementOptions Label3Requirement => (RequirementOptions)report.ReportData.Label3Requirement;

		/// <summary>
		/// Label4 and Label5 have no header counterpart; their values and captions come only from
		/// ReportData.
		/// </summary>
		public string Label4 => report.ReportData.Label4;

		public string Label4Label => report.ReportData.Label4Label;

		public RequirementOptions Label4Requirement => (RequirementOptions)report.ReportData.Label4Requirement;

		public string Label5 => report.ReportData.Label5;

		public string Label5Label => report.ReportData.Label5Label;

		public RequirementOptions Label5Requirement => (RequirementOptions)report.ReportData.Label5Requirement;

		public double UserSuppliedFillTime => report.ReportData.UserSuppliedFillTime;

		public double CalculatedFlowRate => report.ReportData.CalculatedFlowRate;

		public double UpperLimits => report.ReportData.UpperLimits;

		public double LowerLimit => report.ReportData.LowerLimit;
		/// <summary>
		/// Both the sample flow rate branch and the sample volume accuracy branch write this
		/// column, so its meaning depends on ReportType.
		/// </summary>
		public TestResults TestResult => (TestResults)report.ReportData.TestResult;

		public string UserEnteredManufacturer => report.ReportData.UserEnteredManufacturer;

		public double TargetParticleSize => report.ReportData.TargetParticleSize;

		public double? UserEnteredStandardDeviation => report.ReportData.UserEnteredStandardDeviation;

		public string UserEnteredStdUnits => report.ReportData.UserEnteredStdUnits;

		public string UserEnteredLot => report.ReportData.UserEnteredLot;

		public DateTime? UserEnteredExpiration => report.ReportData.UserEnteredExpiration;

		/// <summary>
		/// Records deserialize into the nested record view-model types, so the stored JSON has to
		/// stay compatible with those types' serializable members.
		/// </summary>
		public ObservableCollection<MovingWindowTestViewModel.MovingWindowSampleRecordViewModel> MovingRecords => JsonConvert.DeserializeObject<ObservableCollection<MovingWindowTestViewModel.MovingWindowSampleRecordViewModel>>(report.ReportData.MovingRecords);

		public ObservableCollection<SensorResolutionViewModel.SensorResolutionSampleRecordViewModel> ResolutionRecords => JsonConvert.DeserializeObject<ObservableCollection<SensorResolutionViewModel.SensorResolutionSampleRecordViewModel>>(report.ReportData.ResolutionRecords);

		public double ConcentrationTestThresholdLow => report.ReportData.ConcentrationTestThresholdLow;

		public double ConcentrationTestThresholdHigh => report.ReportData.ConcentrationTestThresholdHigh;

		public double ConcentrationCounts => report.ReportData.ConcentrationCounts;

		public TestResults ConcentrationTest => (TestResults)report.ReportData.ConcentrationTest;

		public TestResults MovingWindowResult => (TestResults)report.ReportData.MovingWindowResult;

		public double ObservedSize => report.ReportData.ObservedSize;

		public int ObservedVoltage => report.ReportData.ObservedVoltage;

		public int ExpectedVoltage => report.ReportData.ExpectedVoltage;

		public double ObservedParticleSizeError => report.ReportData.ObservedParticleSizeError;

		public double ExpectedParticleSizeError => report.ReportData.ExpectedParticleSizeError;

		public double InitialWeight => report.ReportData.InitialWeight;

		public double FinalWeight => report.ReportData.FinalWeight;

		public double SpecificGravity => report.ReportData.SpecificGravity;

		public double CalculatedVolume => report.ReportData.CalculatedVolume;

		public double ExpectedVolume => report.ReportData.ExpectedVolume;

		public double VolumeMin => report.ReportData.VolumeMin;

		public double VolumeMax => report.ReportData.VolumeMax;

		public TestResults SensorResolutionTestResults => (TestResults)report.ReportData.SensorResolutionTestResults;

		public double ResolutionCriteria => report.ReportData.ResolutionCriteria;

		public double SensorResolution => report.ReportData.SensorResolution;

		public bool IncludeBlankSolution => report.ReportData.IncludeBlankSolution;

		public double Ch1BlankCounts => report.ReportData.Ch1BlankCounts;

		public double Ch2BlankCounts => report.ReportData.Ch2BlankCounts;

		public double Ch1RawCounts => report.ReportData.Ch1RawCounts;

		public double Ch2RawCounts => report.ReportData.Ch2RawCounts;

		public double Ch1Counts => report.ReportData.Ch1Counts;

		public TestResults ConcentrationTestResult => (TestResults)report.ReportData.ConcentrationTestResult;

		public double ParticleRatioLowLimit => report.ReportData.ParticleRatioLowLimit;

		public double ParticleRatioHighLimit => report.ReportData.ParticleRatioHighLimit;

		public double RatioCounts => report.ReportData.RatioCounts;

		public TestResults RatioTestResult => (TestResults)report.ReportData.RatioTestResult;

		/// <summary>
		/// Holds eight flags taken from the recipe's ParticleEnabled1 to ParticleEnabled8. The
		/// sample-run constructor reads this property back to judge sample alarms, indexing it by
		/// channel number minus one.
		/// </summary>
		public bool[] ChannelEnabled => JsonConvert.DeserializeObject<bool[]>(report.ReportData.ChannelEnabled);

		/// <summary>
		/// FullChannelSizes stores the instrument's user-defined channel list, while ChannelSizes
		/// stores the user-selected list for sample runs.
		/// </summary>
		public double[] FullChannelSizes => JsonConvert.DeserializeObject<double[]>(report.ReportData.FullChannelSizes);

		/// <summary>
		/// Holds the audit log entries captured by the audit trail constructor, rebuilt as new view
		/// models on each read.
		/// </summary>
		public ObservableCollection<AuditTrailEntryViewModel> AuditTrails => JsonConvert.DeserializeObject<ObservableCollection<AuditTrailEntryViewModel>>(report.ReportData.AuditTrails);

		/// <summary>
		/// Removes the stored report, both halves of its row, and saves.
		/// </summary>
		public void DeleteReport()
		{
			// Both entities are removed from the context first, so the single SaveChanges call
			// commits the two removals together.
			this.database.Remove(this.report.ReportData);
			this.database.Remove(this.report);
			this.database.SaveChanges();
		}

		/// <summary>
		/// Wraps a row that already exists. The setters do raise PropertyChanged here, but no
		/// handler can be attached while the constructor runs, so no listener sees these events.
		/// </summary>
		public ReportViewModel(LsDatabase database, Report report)
		{
			this.database = database;
			this.report = report;

			AlarmStatus = report.AlarmStatus;
			Approved = report.Approved;
			Author = report.Author;
			GeneratedOn = report.GeneratedOn;
			Label1 = report.Label1;
			Label2 = report.Label2;
			Label3 = report.Label3;
			Name = report.Name;
			RecipeName = report.RecipeName;
			Version = report.Version;
			// The stored integer type is cast back to the enum without any range check.
			ReportType = (ReportType)report.ReportType;
		}

		/// <summary>
		/// Builds a report for a finished sample run from the current user, the recipe, the
		/// instrument view model and its sample-run view model, then stages it.
		/// </summary>
		public ReportViewModel(LsDatabase database, Ls20ViewModel ls20, UsersViewModel users, RecipeViewModel recipe, MainWindowViewModel mainWindow)
		{
			this.database = database;
			// The row and its data object are linked before any field is filled, so every
			// ReportData write below has a target.
			report = new Report();
			report.ReportData = new ReportData();

			ReportType = ReportType.Report;
			Author = users.CurrentUser.Username;
			GeneratedOn = DateTime.Now;
			Label1 = recipe.Label1;
			Label2 = recipe.Label2;
			Label3 = recipe.Label3;
			// The name is a timestamp with a four-digit year, month without a leading zero,
			// two-digit day, then "--" and 24-hour hours, minutes and seconds, followed by "_" and
			// the recipe display name with spaces turned into hyphens ("Oil Test" becomes
			// "Oil-Test").
			Name = string.Format($"{DateTime.Now:yyyy-M-dd--HH-mm-ss}_{recipe.DisplayName.Replace(" ", "-")}");
			RecipeName = recipe.DisplayName;
			Version = mainWindow.Version;

			// These lines copy the values just set on the view model onto the row, so both sides
			// match. AlarmStatus is left out here because it depends on ChannelEnabled, which is
			// written further down.
			report.ReportType = (int)this.ReportType;
			report.Author = this.Author;
			report.GeneratedOn = this.GeneratedOn;
			report.Label1 = this.Label1;
			report.Label2 = this.Label2;
			report.Label3 = this.Label3;
			report.Name = this.Name;
			report.RecipeName = this.RecipeName;
			report.Version = this.Version;
			report.ReportData.ParticleCounter = ls20.ModelName;
			report.ReportData.SerialNumber = ls20.SerialNumber;
			// This uses UserSelectedChannelSizes, while FullChannelSizes further down uses
			// UserDefinedChannelSizes, so the two columns can hold different lists.
			report.ReportData.ChannelSizes = JsonConvert.SerializeObject(ls20.UserSelectedChannelSizes);
			report.ReportData.FlowRate = ls20.FlowRate;
			report.ReportData.FlowUnit = ls20.FlowUnit;
			report.ReportData.ViewVolume = ls20.ViewVolume;
			report.ReportData.LastCalibrated = ls20.LastCalibratedDate;
			report.ReportData.Syringe = ls20.SyringeSize;
			report.ReportData.SampleVolume = recipe.Volume;
			report.ReportData.Samples = recipe.Samples;
			report.ReportData.Tare = recipe.Tare;
			report.ReportData.DilutionFactor = recipe.DilutionFactor;
			report.ReportData.ThresholdCheck = recipe.ThresholdCheckEverySample;
			// The ThresholdTest column is filled from the recipe's Cumulative value, and
			// ThresholdCheck comes from ThresholdCheckEverySample.
			report.ReportData.ThresholdTest = recipe.Cumulative;
			report.ReportData.Normalized = recipe.Normalized;
			report.ReportData.RequestContainerVolume = recipe.RequestContainerVolume;
			// Each array is built in fixed order 1 to 8, so position i holds the value for
			// threshold i+1, matching the readers above.
			report.ReportData.ThresholdEnabled = JsonConvert.SerializeObject(new[] { recipe.T1Enabled, recipe.T2Enabled, recipe.T3Enabled, recipe.T4Enabled, recipe.T5Enabled, recipe.T6Enabled, recipe.T7Enabled, recipe.T8Enabled });
			report.ReportData.ThresholdMax = JsonConvert.SerializeObject(new[] { recipe.ThresholdMax1, recipe.ThresholdMax2, recipe.ThresholdMax3, recipe.ThresholdMax4, recipe.ThresholdMax5, recipe.ThresholdMax6, recipe.ThresholdMax7, recipe.ThresholdMax8 });
			report.ReportData.ThresholdMin = JsonConvert.SerializeObject(new[] { recipe.ThresholdMin1, recipe.ThresholdMin2, recipe.ThresholdMin3, recipe.ThresholdMin4, recipe.ThresholdMin5, recipe.ThresholdMin6, recipe.ThresholdMin7, recipe.ThresholdMin8 });
			report.ReportData.RatioEnabled = recipe.RatioEnabled;
			// The alarms, end-of-run data and sample lists are serialized as they stand at this
			// moment. Later changes in the sample-run view model do not reach the report.
			report.ReportData.Alarms = JsonConvert.SerializeObject(ls20.LsSampleRunViewModel.CurrentAlarms);
			report.ReportData.RunData = JsonConvert.SerializeObject(ls20.LsSampleRunViewModel.EndOfRun);
			report.ReportData.CumulativeData = JsonConvert.SerializeObject(ls20.LsSampleRunViewModel.CumulativeDataSamples);
			report.ReportData.DifferentialData = JsonConvert.SerializeObject(ls20.LsSampleRunViewModel.DifferentialDataSamples);
			report.ReportData.CompareRuns = recipe.CompareRuns;
			report.ReportData.RatioMax = recipe.RatioMax;
			report.ReportData.RatioMin = recipe.RatioMin;
			report.ReportData.Divisor = recipe.Divisor;
			report.ReportData.Dividend = recipe.Dividend;
			report.ReportData.DataMessage = ls20.LsSampleRunViewModel.DataMessage;
			report.ReportData.DemoMode = ls20.DemoMode;
			report.ReportData.Average = recipe.Average;
			report.ReportData.Standard = recipe.Standard;
			report.ReportData.ReportModelEnable = recipe.ReportModelEnable;
			report.ReportData.ContainerCount = recipe.ContainerCount;
			report.ReportData.ContainerSize = recipe.ContainerSize;
			report.ReportData.DiscardFirstSample = recipe.DiscardFirstSample;
			// The report section flags change names on the way in: the recipe's
			// ReportHistogramEnable and ReportSampleDataTable fill the cumulative columns, and the
			// "Diff" variants fill the differential columns.
			report.ReportData.ReportCumulativeHistogramEnable = recipe.ReportHistogramEnable;
			report.ReportData.ReportCumulativeSampleDataTable = recipe.ReportSampleDataTable;
			report.ReportData.ReportDifferentialHistogramEnable = recipe.ReportHistogramDiffEnable;
			report.ReportData.ReportDifferentialSampleDataTable = recipe.ReportSampleDataTableDiff;
			report.ReportData.AlarmInformation = recipe.ReportAlarmEnable;
			report.ReportData.EndOfRunData = recipe.ReportEndOfRunEnable;
			report.ReportData.SignOffLines = recipe.ReportSignOffLines;
			// Requirement enums are stored as integers and cast back by the LabelNRequirement
			// getters.
			report.ReportData.Label1Requirement = (int)recipe.Label1Requirement;
			report.ReportData.Label1Label = recipe.Label1Label;
			report.ReportData.Label2Requirement = (int)recipe.Label2Requirement;
			report.ReportData.Label2Label = recipe.Label2Label;
			report.ReportData.Label3Requirement = (int)recipe.Label3Requirement;
			report.ReportData.Label3Label = recipe.Label3Label;
			report.ReportData.Label4 = recipe.Label4;
			report.ReportData.Label4Requirement = (int)recipe.Label4Requirement;
			report.ReportData.Label4Label = recipe.Label4Label;
			report.ReportData.Label5 = recipe.Label5;
			report.ReportData.Label5Requirement = (int)recipe.Label5Requirement;
			report.ReportData.Label5Label = recipe.Label5Label;
			report.ReportData.FullChannelSizes = JsonConvert.SerializeObject(ls20.UserDefinedChannelSizes);
			// This must stay above the AlarmStatus line, because the ChannelEnabled getter
			// deserializes this very column during the alarm check.
			report.ReportData.ChannelEnabled = JsonConvert.SerializeObject(new[] { recipe.ParticleEnabled1, recipe.ParticleEnabled2, recipe.ParticleEnabled3, recipe.ParticleEnabled4, recipe.ParticleEnabled5, recipe.ParticleEnabled6, recipe.ParticleEnabled7, recipe.ParticleEnabled8 });

			// If there is an alarm trigger for a sample AND it is enabled, or
			// If there is an alarm for a ratio
			AlarmStatus = ls20.LsSampleRunViewModel.CurrentAlarms != null && ls20.LsSampleRunViewModel.CurrentAlarms.Where(alarm => alarm.AlarmType == AlarmType.Sample && this.ChannelEnabled[(alarm.Channel.Value) - 1] || alarm.AlarmType == AlarmType.Ratio).Any() ? "Failed" : "Passed";
			report.AlarmStatus = AlarmStatus;

			// Add only stages the new row together with its ReportData; nothing is written to the
			// database in this constructor.
			this.database.Add(report);
		}

		/// <summary>
		/// Builds a report for one standardization test. Its header status is the test's overall
		/// result as a friendly string rather than an alarm evaluation, and Label1 to Label3 are
		/// never set.
		/// </summary>
		public ReportViewModel(LsDatabase database, Ls20ViewModel ls20, UsersViewModel users, IStandardizationTest standardizationTest, MainWindowViewModel mainWindow)
		{
			this.database = database;
			report = new Report();
			report.ReportData = new ReportData();

			AlarmStatus = standardizationTest.TestResult.ToFriendlyString();
			Author = users.CurrentUser.Username;
			GeneratedOn = DateTime.Now;
			RecipeName = standardizationTest.TestName;
			Version = mainWindow.Version;

			report.AlarmStatus = AlarmStatus;
			report.Author = Author;
			report.GeneratedOn = GeneratedOn;
			report.RecipeName = RecipeName;
			report.Version = Version;
			report.ReportData.ParticleCounter = ls20.ModelName;
			report.ReportData.SerialNumber = ls20.SerialNumber;
			// Unlike the sample-run report, ChannelSizes here is filled from
			// UserDefinedChannelSizes.
			report.ReportData.ChannelSizes = JsonConvert.SerializeObject(ls20.UserDefinedChannelSizes);
			report.ReportData.FlowRate = ls20.FlowRate;
			report.ReportData.FlowUnit = ls20.FlowUnit;
			report.ReportData.ViewVolume = ls20.ViewVolume;
			report.ReportData.LastCalibrated = ls20.LastCalibratedDate;
			report.ReportData.Syringe = ls20.SyringeSize;

			// This switches on the test's runtime type, and the first matching case wins. Each
			// case sets the enum property, a name suffix, the stored integer code and that test's
			// own ReportData columns.
			switch (standardizationTest)
			{
				case SampleFlowRateViewModel flowRateTest:
					ReportType = ReportType.SampleFlowRateTest;
					Name = string.Format($"{DateTime.Now:yyyy-M-dd--HH-mm-ss}_SFR");
					report.Name = Name;
					// The stored code is a literal integer written separately from the ReportType
					// property above; neither one is derived from the other.
					report.ReportType = 2;
					report.ReportData.UserSuppliedFillTime = flowRateTest.UserSuppliedFillTime;
					report.ReportData.CalculatedFlowRate = flowRateTest.CalculatedFlowRate;
					report.ReportData.UpperLimits = flowRateTest.UpperLimits;
					report.ReportData.LowerLimit = flowRateTest.LowerLimit;
					report.ReportData.TestResult = (int)flowRateTest.TestResult;
					break;
				case MovingWindowTestViewModel movingWindowTest:
					ReportType = ReportType.MovingWindowTest;
					Name = string.Format($"{DateTime.Now:yyyy-M-dd--HH-mm-ss}_MW");
					report.Name = Name;
					report.ReportType = 3;
					report.ReportData.UserEnteredManufacturer = movingWindowTest.UserEnteredManufacturer;
					report.ReportData.TargetParticleSize = movingWindowTest.TargetParticleSize;
					report.ReportData.UserEnteredStandardDeviation = movingWindowTest.UserEnteredStandardDeviation;
					report.ReportData.UserEnteredStdUnits = movingWindowTest.UserEnteredStdUnits;
					report.ReportData.UserEnteredLot = movingWindowTest.UserEnteredLot;
					report.ReportData.UserEnteredExpiration = movingWindowTest.UserEnteredExpiration;
					report.ReportData.MovingRecords = JsonConvert.SerializeObject(movingWindowTest.Records);
					report.ReportData.ConcentrationTestThresholdLow = movingWindowTest.ConcentrationTestThresholdLow;
					report.ReportData.ConcentrationTestThresholdHigh = movingWindowTest.ConcentrationTestThresholdHigh;
					report.ReportData.ConcentrationCounts = movingWindowTest.ConcentrationCounts;
					report.ReportData.ConcentrationTest = (int)movingWindowTest.ConcentrationTest;
					report.ReportData.MovingWindowResult = (int)movingWindowTest.MovingWindowResult;
					report.ReportData.ObservedSize = movingWindowTest.ObservedSize;
					report.ReportData.ObservedVoltage = movingWindowTest.ObservedVoltage;
					report.ReportData.ExpectedVoltage = movingWindowTest.ExpectedVoltage;
					report.ReportData.ObservedParticleSizeError = movingWindowTest.ObservedParticleSizeError;
					report.ReportData.ExpectedParticleSizeError = movingWindowTest.ExpectedParticleSizeError;
					break;
				case SampleVolumeAccuracyViewModel sampleVolumeAccuracyTest:
					ReportType = ReportType.SampleVolumeAccuracyTest;
					Name = string.Format($"{DateTime.Now:yyyy-M-dd--HH-mm-ss}_SVA");
					report.Name = Name;
					report.ReportType = 4;
					report.ReportData.InitialWeight = sampleVolumeAccuracyTest.InitialWeight;
					report.ReportData.FinalWeight = sampleVolumeAccuracyTest.FinalWeight;
					report.ReportData.SpecificGravity = sampleVolumeAccuracyTest.SpecificGravity;
					// This writes the same Tare column that sample-run reports fill from the
					// recipe.
					report.ReportData.Tare = sampleVolumeAccuracyTest.Tare;
					report.ReportData.CalculatedVolume = sampleVolumeAccuracyTest.CalculatedVolume;
					report.ReportData.ExpectedVolume = sampleVolumeAccuracyTest.ExpectedVolume;
					report.ReportData.VolumeMin = sampleVolumeAccuracyTest.VolumeMin;
					report.ReportData.VolumeMax = sampleVolumeAccuracyTest.VolumeMax;
					report.ReportData.TestResult = (int)sampleVolumeAccuracyTest.TestResult;
					break;
				case SensorResolutionViewModel sensorResolutionTest:
					ReportType = ReportType.SensorResolutionTest;
					Name = string.Format($"{DateTime.Now:yyyy-M-dd--HH-mm-ss}_SR");
					report.Name = Name;
					report.ReportType = 5;
					report.ReportData.UserEnteredManufacturer = sensorResolutionTest.UserEnteredManufacturer;
					report.ReportData.TargetParticleSize = sensorResolutionTest.TargetParticleSize;
					report.ReportData.UserEnteredStandardDeviation = sensorResolutionTest.UserEnteredStandardDeviation;
					report.ReportData.UserEnteredStdUnits = sensorResolutionTest.UserEnteredStdUnits;
					report.ReportData.UserEnteredLot = sensorResolutionTest.UserEnteredLot;
					report.ReportData.UserEnteredExpiration = sensorResolutionTest.UserEnteredExpiration;
					report.ReportData.ResolutionRecords = JsonConvert.SerializeObject(sensorResolutionTest.Records);
					report.ReportData.ConcentrationTestThresholdLow = sensorResolutionTest.ConcentrationTestThresholdLow;
					report.ReportData.ConcentrationTestThresholdHigh = sensorResolutionTest.ConcentrationTestThresholdHigh;
					report.ReportData.ConcentrationCounts = sensorResolutionTest.ConcentrationCounts;
					report.ReportData.ConcentrationTest = (int)sensorResolutionTest.ConcentrationTest;
					report.ReportData.SensorResolutionTestResults = (int)sensorResolutionTest.SensorResolutionTestResults;
					report.ReportData.ResolutionCriteria = sensorResolutionTest.ResolutionCriteria;
					report.ReportData.SensorResolution = sensorResolutionTest.SensorResolution;
					break;
				case ParticleCountingAccuracyViewModel particleCountingAccuracyTest:
					ReportType = ReportType.ParticleCountingAccuracyTest;
					Name = string.Format($"{DateTime.Now:yyyy-M-dd--HH-mm-ss}_PCA");
					report.Name = Name;
					report.ReportType = 6;
					report.ReportData.UserEnteredManufacturer = particleCountingAccuracyTest.UserEnteredManufacturer;
					report.ReportData.TargetParticleSize = particleCountingAccuracyTest.TargetParticleSize;
					report.ReportData.UserEnteredLot = particleCountingAccuracyTest.UserEnteredLot;
					report.ReportData.UserEnteredExpiration = particleCountingAccuracyTest.UserEnteredExpiration;
					report.ReportData.IncludeBlankSolution = particleCountingAccuracyTest.IncludeBlankSolution;
					report.ReportData.Ch1BlankCounts = particleCountingAccuracyTest.Ch1BlankCounts;
					report.ReportData.Ch2BlankCounts = particleCountingAccuracyTest.Ch2BlankCounts;
					report.ReportData.Ch1RawCounts = particleCountingAccuracyTest.Ch1RawCounts;
					report.ReportData.Ch2RawCounts = particleCountingAccuracyTest.Ch2RawCounts;
					report.ReportData.ConcentrationTestThresholdLow = particleCountingAccuracyTest.ConcentrationTestThresholdLow;
					report.ReportData.ConcentrationTestThresholdHigh = particleCountingAccuracyTest.ConcentrationTestThresholdHigh;
					report.ReportData.Ch1Counts = particleCountingAccuracyTest.Ch1Counts;
					report.ReportData.ConcentrationTestResult = (int)particleCountingAccuracyTest.ConcentrationTestResult;
					report.ReportData.ParticleRatioLowLimit = particleCountingAccuracyTest.ParticleRatioLowLimit;
					report.ReportData.ParticleRatioHighLimit = particleCountingAccuracyTest.ParticleRatioHighLimit;
					report.ReportData.RatioCounts = particleCountingAccuracyTest.RatioCounts;
					report.ReportData.RatioTestResult = (int)particleCountingAccuracyTest.RatioTestResult;
					break;
				// An unknown test type throws before the Add below, so the partly filled row is
				// never staged in the context.
				default:
					throw new NotSupportedException();
			}

			this.database.Add(report);
		}

		/// <summary>
		/// Builds an audit log report. No instrument or recipe columns are written; only the header
		/// and the serialized audit entries are filled.
		/// </summary>
		public ReportViewModel(LsDatabase database, Ls20ViewModel ls20, UsersViewModel users, MainWindowViewModel viewModel)
		{
			this.database = database;
			report = new Report();
			report.ReportData = new ReportData();

			ReportType = ReportType.AuditTrail;
			Author = users.CurrentUser.Username;
			GeneratedOn = DateTime.Now;
			Name = string.Format($"{DateTime.Now:yyyy-M-dd--HH-mm-ss}_AL");
			// TryFindResource returns null for a missing key, and casting null to string gives a
			// null RecipeName rather than an exception. Application.Current has to be non-null
			// here.
			RecipeName = (string)Application.Current.TryFindResource("AuditTrailRecipeName");
			Version = viewModel.Version;

			ReportType = ReportType.AuditTrail;
			report.ReportType = (int)this.ReportType;
			report.Author = this.Author;
			report.GeneratedOn = this.GeneratedOn;
			report.Name = this.Name;
			report.RecipeName = this.RecipeName;
			report.Version = this.Version;
			// The audit entries are serialized as they are at this moment, so entries added later
			// do not appear in this report.
			report.ReportData.AuditTrails = JsonConvert.SerializeObject(viewModel.AuditTrailViewModel.Entries);

			this.database.Add(report);
		}

		/// <summary>
		/// Raised by every header setter; the get-only ReportData properties never raise it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This convenience overload wraps the property name in event args and forwards to the
		/// overload below.
		/// </summary>
		protected void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The JetBrains attribute only lets tooling check the name passed in. The null-conditional
		/// invoke means nothing happens when no handler is attached.
		/// </summary>
		[NotifyPropertyChangedInvocator]
		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			PropertyChanged?.Invoke(this, eventArgs);
		}
	}
}
