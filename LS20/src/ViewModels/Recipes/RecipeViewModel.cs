/*
 * Keeps an editable, change-notifying copy of one stored recipe's settings for WPF binding, checks
 * those settings, and writes them back through an Entity Framework Core context. Each constructor
 * loads or creates the entity, copies its values into the properties, and runs the checks. It then
 * attaches ReCheckForChanges, so every later notification compares the whole view model with the
 * entity and sets UnsavedChanges, which enables Save and Revert. The display strings and the
 * enabled-channel list are rebuilt only at set points: construction, Revert, Save, closing the
 * channel dialog and inserting a new recipe. CheckRatio reads that list, so it must be rebuilt
 * first. The error and warning flags set by the Check methods all feed GeneralWarningMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using LS20.Enums;
using LS20.ExtensionMethods;
using LS20.Models.AuditTrail;
using LS20.Models.Database;
using LS20.Models.Recipe;
using LS20.Properties;
using LS20.ViewModels.AuditTrail;
using LS20.Views.Recipes.Editor;
using Lorledor.Ui;
using Microsoft.EntityFrameworkCore;
using Telerik.Windows.Controls;

namespace LS20.ViewModels.Recipes
{
    /// <summary>
    /// Holds editable copies of a stored recipe's settings. The stored entity changes only on Save,
    /// which copies these values back, and UnsavedChanges tracks whether the two differ.
    /// </summary>
    public class RecipeViewModel : IRecipe, INotifyPropertyChanged
    {
        /// <summary>
        /// The same context serves Save, the insert for a new recipe and DeleteRecipe. The shown
        /// code never disposes it, so its lifetime belongs to whoever passes it in.
        /// </summary>
        private readonly LsDatabase database;
        /// <summary>
        /// The one entity this view model edits for its whole life. Revert reads from it, Save and
        /// SaveNewRecipe copy into it, DeleteRecipe removes it, and ReCheckForChanges compares
        /// against it.
        /// </summary>
        private readonly Recipe recipe;

        private bool discardFirstSample;
        private bool average;
        private bool compareRuns;
        /// <summary>
        /// Stays null until a caller assigns a device. CheckParticleSizes returns early while it is
        /// null, and GetInstrumentChannelsCommand is disabled.
        /// </summary>
        private Ls20ViewModel connectedDevice;
        /// <summary>
        /// Nullable, so an empty entry is kept apart from zero. The setter uses Nullable.Equals, so
        /// null replaced by null raises no notification.
        /// </summary>
        private double? containerSize;
        private int? containerCount;
        private bool cumulative;
        private double dilutionFactor;
        private bool displayTwoHistograms;
        /// <summary>
        /// Like divisor below, this holds a position in SelectedParticleSizeStrings rather than a
        /// channel number, with -1 meaning no selection.
        /// </summary>
        private int dividend;
        private int divisor;
        /// <summary>
        /// The four error flags and the warning flag below are written only by the Check methods.
        /// Each setter renotifies GeneralWarningMessage.
        /// </summary>
        private bool particleSizeError;
        private bool particleSizeWarning;
        private bool channelsError;
        private bool labelError;
        private bool ratioError;
        private bool ignoreParticleSizes;
        private bool ignorePlatformHeight;
        private bool keepPreviousInputs;
        /// <summary>
        /// The five label slots each have a text, a name and a requirement. CheckLabels tests only
        /// the name and the requirement, never the text.
        /// </summary>
        private string label1;
        private string label1Label;
        private RequirementOptions label1Requirement;
        private string label2;
        private string label2Label;
        private RequirementOptions label2Requirement;
        private string label3;
        private string label3Label;
        private RequirementOptions label3Requirement;
        private string label4;
        private string label4Label;
        private RequirementOptions label4Requirement;
        private string label5;
        private string label5Label;
        private RequirementOptions label5Requirement;
        private bool normalized;
        /// <summary>
        /// The eight channel sizes, in channel order. A value of 0 or less means unset: it is shown
        /// as the CHn placeholder, and it makes CheckParticleSizes skip every check.
        /// </summary>
        private double particleSize1;
        private double particleSize2;
        private double particleSize3;
        private double particleSize4;
        private double particleSize5;
        private double particleSize6;
        private double particleSize7;
        private double particleSize8;
        /// <summary>
        /// Per-channel enable flags. UpdateSelectedChannels builds its list only from channels
        /// whose flag is true, and CheckEnabledChannels needs at least one.
        /// </summary>
        private bool particleEnabled1;
        private bool particleEnabled2;
        private bool particleEnabled3;
        private bool particleEnabled4;
        private bool particleEnabled5;
        private bool particleEnabled6;
        private bool particleEnabled7;
        private bool particleEnabled8;
        /// <summary>
        /// Always eight entries, one per channel, rebuilt as a new array by
        /// LoadParticleSizeStrings.
        /// </summary>
        private string[] particleSizeStrings;
        /// <summary>
        /// One entry per enabled channel, so its length runs from 0 to 8. Divisor and Dividend
        /// index into it.
        /// </summary>
        private string[] selectedParticleSizeStrings;
        private Visibility particleSizeVisibility;
        private int prime;
        private bool ratioEnabled;
        private double ratioMax;
        private double ratioMin;
        private bool reportAlarmEnable;
        private bool reportEndOfRunEnable;
        private bool reportHistogramDiffEnable;
        private bool reportHistogramEnable;
        private bool reportModelEnable;
        private bool reportPrintSettings;
        private bool reportRunToRunDataTable;
        private bool reportSampleDataTable;
        private bool reportSampleDataTableDiff;
        private bool reportSampleEnable;
        private bool reportSerialNumber;
        private bool reportSignOffLines;
        private bool requestContainerVolume;
        private int samples;
        private int setPointHeight;
        private string standard;
        private int stirrerSpeed;
        private bool t1Enabled;
        private bool t2Enabled;
        private bool t3Enabled;
        private bool t4Enabled;
        private bool t5Enabled;
        private bool t6Enabled;
        private bool t7Enabled;
        private bool t8Enabled;
        private double tare;
        private bool thresholdCheckEverySample;
        private double thresholdMax1;
        private double thresholdMax2;
        private double thresholdMax3;
        private double thresholdMax4;
        private double thresholdMax5;
        private double thresholdMax6;
        private double thresholdMax7;
        private double thresholdMax8;
        private double thresholdMin1;
        private double thresholdMin2;
        private double thresholdMin3;
        private double thresholdMin4;
        private double thresholdMin5;
        private double thresholdMin6;
        private double thresholdMin7;
        private double thresholdMin8;
        /// <summary>
        /// Never edited directly by the user. ReCheckForChanges recomputes it after other
        /// notifications, and Save and SaveNewRecipe reset it once their database write completes.
        /// </summary>
        private bool unsavedChanges;
        private int volume;
        private string particleSizeWarningMessage;
        private string channelSizesWarningMessage;
        private string labelWarningMessage;
        private string ratioWarningMessage;
        private Visibility warningMessageVisibility;

        /// <summary>
        /// Loads the stored recipe into the view model and runs every check, so warnings are
        /// visible before the first edit.
        /// </summary>
        public RecipeViewModel(LsDatabase database, Recipe recipe)
        {
            this.database = database;
            this.recipe = recipe;

            // Revert fills every editable property from the entity before any check runs, because
            // each check reads those properties rather than the entity.
            Revert();
            // Revert has already rebuilt both arrays once, so these two calls build them again
            // with the same contents. ConnectedDevice is still null at this point, so the
            // particle-size check inside returns early and adds no warning.
            LoadParticleSizeStrings();
            UpdateSelectedChannels();
            // The channel, label and ratio checks run only here, in Save and, for the ratio, when
            // a new recipe is inserted. Editing the matching properties later does not refresh
            // them.
            CheckEnabledChannels();
            CheckLabels();
            CheckRatio();

            // Attached only after the initial load and checks. The values copied in at
            // construction therefore do not count as edits, and UnsavedChanges starts false.
            PropertyChanged += ReCheckForChanges;
        }

        /// <summary>
        /// Creates a new recipe with default values and inserts it straight away. The view model
        /// therefore always has a stored counterpart.
        /// </summary>
        public RecipeViewModel(LsDatabase database, string displayName)
        {
            this.database = database;
            // DisplayName is read from the entity on every access, so the name has to be on the
            // entity before anything reads it.
            recipe = new Recipe {DisplayName = displayName};
            recipe.SetDefaultValues();

            // Clone is used here instead of Revert, so the string array and the selected list are
            // built once, by the next two calls.
            this.Clone(recipe);
            LoadParticleSizeStrings();
            UpdateSelectedChannels();
            CheckEnabledChannels();
            CheckLabels();
            CheckRatio();

            // Called before the handler is attached, so the part of SaveNewRecipe that runs before
            // its first await raises no change comparisons.
            SaveNewRecipe();
            PropertyChanged += ReCheckForChanges;
        }

        /// <summary>
        /// Copies settings from another recipe into a new one under the given name, then inserts
        /// it. When imported is true, no creation entry is written to the audit trail.
        /// </summary>
        public RecipeViewModel(
            LsDatabase database,
            string displayName,
            IRecipe sourceRecipe,
            bool imported = false
        )
        {
            this.database = database;
            recipe = new Recipe {DisplayName = displayName};
            // The entity receives defaults, but the values shown come from the source, which the
            // next line applies to the view model. They reach the entity only when SaveNewRecipe
            // copies this view model into it.
            recipe.SetDefaultValues();

            this.Clone(sourceRecipe);
            LoadParticleSizeStrings();
            UpdateSelectedChannels();
            CheckEnabledChannels();
            CheckLabels();
            CheckRatio();

            // The imported flag is passed on only to decide whether a creation audit entry is
            // written.
            SaveNewRecipe(imported);
            PropertyChanged += ReCheckForChanges;
        }

        /// <summary>
        /// Raised by every property setter. The constructors subscribe ReCheckForChanges to it, so
        /// notifications also drive the unsaved-changes state.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only after a save or insert has finished writing. The shown code always passes
        /// true.
        /// </summary>
        public event EventHandler<bool> RecipeUpdated;

        public bool Average
        {
            get { return average; }
            set
            {
                // This equality guard, repeated in every setter, stops an unchanged value from
                // notifying. Without it, each such assignment would rerun the full recipe
                // comparison in ReCheckForChanges.
                if (average == value)
                {
                    return;
                }

                average = value;
                OnPropertyChanged(nameof(Average));
            }
        }

        /// <summary>
        /// False both when no device is connected (null falls back to true) and when the device is
        /// an LS60.
        /// </summary>
        public bool CanEditChannelSizes => !(ConnectedDevice?.IsLs60 ?? true);

        /// <summary>
        /// Returns null when the first size is 0.01 or less, which covers cleared channels. Only
        /// the first channel is tested; the other seven are returned as they are.
        /// </summary>
        public double[] ChannelLabels
        {
            get
            {
                // The cut-off is 0.01 rather than 0, so a first size of 0.005 also returns null,
                // even though LoadParticleSizeStrings would show it as "0.01" rather than CH1.
                if (ParticleSize1 > 0.01)
                {
                    return new[]
                    {
                        ParticleSize1,
                        ParticleSize2,
                        ParticleSize3,
                        ParticleSize4,
                        ParticleSize5,
                        ParticleSize6,
                        ParticleSize7,
                        ParticleSize8
                    };
                }

                return null;
            }
        }

        /// <summary>
        /// Each read creates a new command object. Raising PropertyChanged for a command's name
        /// makes bindings fetch a fresh one, and that is how its can-execute state gets
        /// re-evaluated in this class.
        /// </summary>
        public ICommand ClearRecipeChannelsCommand => new RelayCommand(ClearRecipeChannels);

        /// <summary>
        /// Typed on the dialog so the command parameter supplies the window that
        /// CloseChannelEditDialog closes.
        /// </summary>
        public ICommand CloseChannelEditCommand =>
            new RelayCommand<ChannelLevelDialog>(CloseChannelEditDialog);

        public bool CompareRuns
        {
            get { return compareRuns; }
            set
            {
                if (compareRuns == value)
                {
                    return;
                }

                compareRuns = value;
                OnPropertyChanged(nameof(CompareRuns));
            }
        }

        public Ls20ViewModel ConnectedDevice
        {
            get { return connectedDevice; }
            set
            {
                if (Equals(connectedDevice, value))
                {
                    return;
                }

                // Assigning a device does not rerun CheckParticleSizes. Size warnings against the
                // new device therefore appear only at the next string rebuild, Save or channel
                // clear.
                connectedDevice = value;

                // The commands depend on the device, for example GetInstrumentChannelsCommand's
                // can-execute. Renotifying them makes bindings fetch fresh instances that
                // re-evaluate it.
                OnPropertyChanged(nameof(CanEditChannelSizes));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(GetInstrumentChannelsCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ConnectedDevice));
            }
        }

        public double? ContainerSize
        {
            get { return containerSize; }
            set
            {
                // Nullable.Equals is true when both are null or both hold the same value, so an
                // empty size cleared again does not notify.
                if (Nullable.Equals(containerSize, value))
                {
                    return;
                }

                containerSize = value;
                OnPropertyChanged(nameof(ContainerSize));
            }
        }

        public int? ContainerCount
        {
            get { return containerCount; }
            set
            {
                if (Nullable.Equals(containerCount, value))
                {
                    return;
                }

                containerCount = value;
                OnPropertyChanged(nameof(ContainerCount));
            }
        }

        public bool Cumulative
        {
            get { return cumulative; }
            set
            {
                if (cumulative == value)
                {
                    return;
                }

                cumulative = value;
                OnPropertyChanged(nameof(Cumulative));
            }
        }

        public double DilutionFactor
        {
            get { return dilutionFactor; }
            set
            {
                // Doubles are compared exactly here and in the other double setters, so 1.0
                // replaced by 1.0000001 counts as a change and notifies.
                if (dilutionFactor == value)
                {
                    return;
                }

                dilutionFactor = value;
                OnPropertyChanged(nameof(DilutionFactor));
            }
        }

        public bool DiscardFirstSample
        {
            get { return discardFirstSample; }
            set
            {
                if (discardFirstSample == value)
                {
                    return;
                }

                discardFirstSample = value;
                OnPropertyChanged(nameof(DiscardFirstSample));

                // Turning the option on raises Samples to at least 2. For example, 1 becomes 2 and
                // 5 stays 5. Turning it off leaves Samples unchanged.
                if (discardFirstSample)
                {
                    // The adjustment goes through the Samples setter, so it notifies on its own
                    // and is compared as an edit like any other.
                    Samples = Math.Max(2, Samples);
                }
            }
        }

        /// <summary>
        /// There is no setter and no notification for this property, so renaming the entity
        /// elsewhere is not announced by this view model.
        /// </summary>
        public string DisplayName => recipe.DisplayName;

        public bool DisplayTwoHistograms
        {
            get { return displayTwoHistograms; }
            set
            {
                if (displayTwoHistograms == value)
                {
                    return;
                }

                displayTwoHistograms = value;
                OnPropertyChanged(nameof(DisplayTwoHistograms));
            }
        }

        public int Dividend
        {
            get { return dividend; }
            set
            {
                if (dividend == value)
                {
                    return;
                }

                // Changing this value does not rerun CheckRatio. A ratio error stays as last
                // computed until the constructor, Save or the insert runs the check again.
                dividend = value;
                OnPropertyChanged(nameof(Dividend));
            }
        }

        public int Divisor
        {
            get { return divisor; }
            set
            {
                if (divisor == value)
                {
                    return;
                }

                divisor = value;
                OnPropertyChanged(nameof(Divisor));
            }
        }

        /// <summary>
        /// Has no can-execute condition. It stays enabled whatever the device, independently of
        /// CanEditChannelSizes.
        /// </summary>
        public ICommand EditChannelSizesCommand => new RelayCommand(EditRecipeChannels);

        public bool ParticleSizeError
        {
            get { return particleSizeError; }
            set
            {
                if (particleSizeError == value)
                {
                    return;
                }

                particleSizeError = value;

                // GeneralWarningMessage is computed from the error and warning flags, so it must
                // be renotified whenever a flag changes. The same holds for the other flag setters
                // below.
                OnPropertyChanged(nameof(GeneralWarningMessage));
                OnPropertyChanged(nameof(ParticleSizeError));
            }
        }

        public bool ParticleSizeWarning
        {
            get { return particleSizeWarning; }
            set
            {
                if (particleSizeWarning == value)
                {
                    return;
                }

                particleSizeWarning = value;

                OnPropertyChanged(nameof(GeneralWarningMessage));
                OnPropertyChanged(nameof(ParticleSizeWarning));
            }
        }

        public bool ChannelsError
        {
            get { return channelsError; }
            set
            {
                if (channelsError == value)
                {
                    return;
                }

                channelsError = value;

                OnPropertyChanged(nameof(GeneralWarningMessage));
                OnPropertyChanged(nameof(ChannelsError));
            }
        }

        public bool LabelError
        {
            get { return labelError; }
            set
            {
                if (labelError == value)
                {
                    return;
                }

                labelError = value;

                OnPropertyChanged(nameof(GeneralWarningMessage));
                OnPropertyChanged(nameof(LabelError));
            }
        }

        public bool RatioError
        {
            get { return ratioError; }
            set
            {
                if (ratioError == value)
                {
                    return;
                }

                ratioError = value;

                OnPropertyChanged(nameof(GeneralWarningMessage));
                OnPropertyChanged(nameof(RatioError));
            }
        }

        /// <summary>
        /// Can-execute reads ConnectedDevice when the command is queried. The ConnectedDevice
        /// setter renotifies this property so bindings fetch a new instance.
        /// LoadChannelSizesFromDriver also tests for null itself.
        /// </summary>
        public ICommand GetInstrumentChannelsCommand => new RelayCommand(
            LoadChannelSizesFromDriver,
            () => ConnectedDevice != null
        );

        public bool IgnoreParticleSizes
        {
            get { return ignoreParticleSizes; }
            set
            {
                if (ignoreParticleSizes == value)
                {
                    return;
                }

                ignoreParticleSizes = value;
                OnPropertyChanged(nameof(IgnoreParticleSizes));
            }
        }

        public bool IgnorePlatformHeight
        {
            get { return ignorePlatformHeight; }
            set
            {
                if (ignorePlatformHeight == value)
                {
                    return;
                }

                ignorePlatformHeight = value;
                OnPropertyChanged(nameof(IgnorePlatformHeight));
            }
        }

        public bool KeepPreviousInputs
        {
            get { return keepPreviousInputs; }
            set
            {
                if (keepPreviousInputs == value)
                {
                    return;
                }

                keepPreviousInputs = value;
                OnPropertyChanged(nameof(KeepPreviousInputs));
            }
        }

        /// <summary>
        /// A single underscore in a WPF label marks an access key, and a doubled underscore shows a
        /// literal one. Only the first underscore is doubled, so "pH_7" becomes "pH__7".
        /// </summary>
        public string LabelDisplayName
        {
            get
            {
                var label = DisplayName;
                // IndexOf finds only the first underscore and Insert places the extra one in front
                // of it, so "a_b_c" becomes "a__b_c" and the second underscore stays single.
                return label.Contains('_')
                    ? label.Insert(label.IndexOf('_'), "_")
                    : label;
            }
        }

        public string Label1
        {
            get { return label1; }
            set
            {
                // Ordinal comparison, so a change in letter case alone counts as an edit, and null
                // and empty are treated as different values.
                if (string.Equals(label1, value, StringComparison.Ordinal))
                {
                    return;
                }

                label1 = value;
                OnPropertyChanged(nameof(Label1));
            }
        }

        public string Label1Label
        {
            get { return label1Label; }
            set
            {
                if (string.Equals(label1Label, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Editing a label name or requirement does not rerun CheckLabels. A missing-name
                // error appears or clears only in the constructors and in Save.
                label1Label = value;
                OnPropertyChanged(nameof(Label1Label));
            }
        }

        public RequirementOptions Label1Requirement
        {
            get { return label1Requirement; }
            set
            {
                if (label1Requirement == value)
                {
                    return;
                }

                label1Requirement = value;
                // RequiresPrompt is computed from all five requirements and the container-volume
                // flag, so each of them renotifies it.
                OnPropertyChanged(nameof(RequiresPrompt));
                OnPropertyChanged(nameof(Label1Requirement));
            }
        }

        public string Label2
        {
            get { return label2; }
            set
            {
                if (string.Equals(label2, value, StringComparison.Ordinal))
                {
                    return;
                }

                label2 = value;
                OnPropertyChanged(nameof(Label2));
            }
        }

        public string Label2Label
        {
            get { return label2Label; }
            set
            {
                if (string.Equals(label2Label, value, StringComparison.Ordinal))
                {
                    return;
                }

                label2Label = value;
                OnPropertyChanged(nameof(Label2Label));
            }
        }

        public RequirementOptions Label2Requirement
        {
            get { return label2Requirement; }
            set
            {
                if (label2Requirement == value)
                {
                    return;
                }

                label2Requirement = value;
                OnPropertyChanged(nameof(RequiresPrompt));
                OnPropertyChanged(nameof(Label2Requirement));
            }
        }

        public string Label3
        {
            get { return label3; }
            set
            {
                if (string.Equals(label3, value, StringComparison.Ordinal))
                {
                    return;
                }

                label3 = value;
                OnPropertyChanged(nameof(Label3));
            }
        }

        public string Label3Label
        {
            get { return label3Label; }
            set
            {
                if (string.Equals(label3Label, value, StringComparison.Ordinal))
                {
                    return;
                }

                label3Label = value;
                OnPropertyChanged(nameof(Label3Label));
            }
        }

        public RequirementOptions Label3Requirement
        {
            get { return label3Requirement; }
            set
            {
                if (label3Requirement == value)
                {
                    return;
                }

                label3Requirement = value;
                OnPropertyChanged(nameof(RequiresPrompt));
                OnPropertyChanged(nameof(Label3Requirement));
            }
        }

        public string Label4
        {
            get { return label4; }
            set
            {
                if (string.Equals(label4, value, StringComparison.Ordinal))
                {
                    return;
                }

                label4 = value;
                OnPropertyChanged(nameof(Label4));
            }
        }

        public string Label4Label
        {
            get { return label4Label; }
            set
            {
                if (string.Equals(label4Label, value, StringComparison.Ordinal))
                {
                    return;
                }

                label4Label = value;
                OnPropertyChanged(nameof(Label4Label));
            }
        }

        public RequirementOptions Label4Requirement
        {
            get { return label4Requirement; }
            set
            {
                if (label4Requirement == value)
                {
                    return;
                }

                label4Requirement = value;
                OnPropertyChanged(nameof(RequiresPrompt));
                OnPropertyChanged(nameof(Label4Requirement));
            }
        }

        public string Label5
        {
            get { return label5; }
            set
            {
                if (string.Equals(label5, value, StringComparison.Ordinal))
                {
                    return;
                }

                label5 = value;
                OnPropertyChanged(nameof(Label5));
            }
        }

        public string Label5Label
        {
            get { return label5Label; }
            set
            {
                if (string.Equals(label5Label, value, StringComparison.Ordinal))
                {
                    return;
                }

                label5Label = value;
                OnPropertyChanged(nameof(Label5Label));
            }
        }

        public RequirementOptions Label5Requirement
        {
            get { return label5Requirement; }
            set
            {
                if (label5Requirement == value)
                {
                    return;
                }

                label5Requirement = value;
                OnPropertyChanged(nameof(RequiresPrompt));
                OnPropertyChanged(nameof(Label5Requirement));
            }
        }

        /// <summary>
        /// Fixed at 64 characters.
        /// </summary>
        public int MaxEntryLength => 64;

        public bool Normalized
        {
            get { return normalized; }
            set
            {
                if (normalized == value)
                {
                    return;
                }

                normalized = value;
                // Raw depends on this flag, so it is renotified.
                OnPropertyChanged(nameof(Raw));
                OnPropertyChanged(nameof(Normalized));
            }
        }

        public double ParticleSize1
        {
            get { return particleSize1; }
            set
            {
                if (particleSize1 == value)
                {
                    return;
                }

                particleSize1 = value;
                // The size strings and the selected-channel list are not refreshed here. They are
                // rebuilt when the channel dialog closes or on Save.
                OnPropertyChanged(nameof(ChannelLabels));
                // Renotifying the command names makes bindings fetch new command instances.
                // RecipeParticleValues below is private, so its notification matters to
                // PropertyChanged subscribers such as ReCheckForChanges rather than to XAML
                // bindings.
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(RecipeParticleValues));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(ParticleSize1));
            }
        }

        public double ParticleSize2
        {
            get { return particleSize2; }
            set
            {
                if (particleSize2 == value)
                {
                    return;
                }

                particleSize2 = value;
                OnPropertyChanged(nameof(ChannelLabels));
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(RecipeParticleValues));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(ParticleSize2));
            }
        }

        public double ParticleSize3
        {
            get { return particleSize3; }
            set
            {
                if (particleSize3 == value)
                {
                    return;
                }

                particleSize3 = value;
                OnPropertyChanged(nameof(ChannelLabels));
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(RecipeParticleValues));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(ParticleSize3));
            }
        }

        public double ParticleSize4
        {
            get { return particleSize4; }
            set
            {
                if (particleSize4 == value)
                {
                    return;
                }

                particleSize4 = value;
                OnPropertyChanged(nameof(ChannelLabels));
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(RecipeParticleValues));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(ParticleSize4));
            }
        }

        public double ParticleSize5
        {
            get { return particleSize5; }
            set
            {
                if (particleSize5 == value)
                {
                    return;
                }

                particleSize5 = value;
                OnPropertyChanged(nameof(ChannelLabels));
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(RecipeParticleValues));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(ParticleSize5));
            }
        }

        public double ParticleSize6
        {
            get { return particleSize6; }
            set
            {
                if (particleSize6 == value)
                {
                    return;
                }

                particleSize6 = value;
                OnPropertyChanged(nameof(ChannelLabels));
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(RecipeParticleValues));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(ParticleSize6));
            }
        }

        public double ParticleSize7
        {
            get { return particleSize7; }
            set
            {
                if (particleSize7 == value)
                {
                    return;
                }

                particleSize7 = value;
                OnPropertyChanged(nameof(ChannelLabels));
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(RecipeParticleValues));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(ParticleSize7));
            }
        }

        public double ParticleSize8
        {
            get { return particleSize8; }
            set
            {
                if (particleSize8 == value)
                {
                    return;
                }

                particleSize8 = value;
                OnPropertyChanged(nameof(ChannelLabels));
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(RecipeParticleValues));
                OnPropertyChanged(nameof(ClearRecipeChannelsCommand));
                OnPropertyChanged(nameof(ParticleSize8));
            }
        }

        public bool ParticleEnabled1
        {
            get { return particleEnabled1; }
            set
            {
                if (particleEnabled1 == value)
                {
                    return;
                }

                particleEnabled1 = value;
                // Neither the selected-channel list nor the enabled-channel check is updated here.
                // Both run when the dialog closes or on Save.
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ParticleEnabled1));
            }
        }

        public bool ParticleEnabled2
        {
            get { return particleEnabled2; }
            set
            {
                if (particleEnabled2 == value)
                {
                    return;
                }

                // Like the other enable flags, this renotifies only commands and itself.
                // CheckEnabledChannels is not rerun until Save, so an all-off selection shows no
                // error before then.
                particleEnabled2 = value;
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ParticleEnabled2));
            }
        }

        public bool ParticleEnabled3
        {
            get { return particleEnabled3; }
            set
            {
                if (particleEnabled3 == value)
                {
                    return;
                }

                particleEnabled3 = value;
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ParticleEnabled3));
            }
        }

        public bool ParticleEnabled4
        {
            get { return particleEnabled4; }
            set
            {
                if (particleEnabled4 == value)
                {
                    return;
                }

                particleEnabled4 = value;
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ParticleEnabled4));
            }
        }

        public bool ParticleEnabled5
        {
            get { return particleEnabled5; }
            set
            {
                if (particleEnabled5 == value)
                {
                    return;
                }

                particleEnabled5 = value;
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ParticleEnabled5));
            }
        }

        public bool ParticleEnabled6
        {
            get { return particleEnabled6; }
            set
            {
                if (particleEnabled6 == value)
                {
                    return;
                }

                particleEnabled6 = value;
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ParticleEnabled6));
            }
        }

        public bool ParticleEnabled7
        {
            get { return particleEnabled7; }
            set
            {
                if (particleEnabled7 == value)
                {
                    return;
                }

                particleEnabled7 = value;
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ParticleEnabled7));
            }
        }

        public bool ParticleEnabled8
        {
            get { return particleEnabled8; }
            set
            {
                if (particleEnabled8 == value)
                {
                    return;
                }

                particleEnabled8 = value;
                OnPropertyChanged(nameof(CloseChannelEditCommand));
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(ParticleEnabled8));
            }
        }

        public string[] ParticleSizeStrings
        {
            get { return particleSizeStrings; }
            private set
            {
                // This is a reference comparison, so assigning any newly built array always
                // notifies, even with identical contents.
                if (Equals(particleSizeStrings, value))
                {
                    return;
                }

                particleSizeStrings = value;
                OnPropertyChanged(nameof(ParticleSizeStrings));
            }
        }

        public string[] SelectedParticleSizeStrings
        {
            get { return selectedParticleSizeStrings; }
            private set
            {
                // UpdateSelectedChannels always assigns a newly built array, so this reference
                // check never stops a notification from it.
                if (Equals(selectedParticleSizeStrings, value))
                {
                    return;
                }

                selectedParticleSizeStrings = value;
                OnPropertyChanged(nameof(SelectedParticleSizeStrings));
            }
        }

        public Visibility ParticleSizeVisibility
        {
            get { return particleSizeVisibility; }
            set
            {
                if (particleSizeVisibility == value)
                {
                    return;
                }

                particleSizeVisibility = value;
                OnPropertyChanged(nameof(ParticleSizeVisibility));
            }
        }

        public int Prime
        {
            get { return prime; }
            set
            {
                if (prime == value)
                {
                    return;
                }

                prime = value;
                OnPropertyChanged(nameof(Prime));
            }
        }

        public bool RatioEnabled
        {
            get { return ratioEnabled; }
            set
            {
                if (ratioEnabled == value)
                {
                    return;
                }

                // Enabling the ratio does not run CheckRatio straight away. Its error appears at
                // the next Save.
                ratioEnabled = value;
                OnPropertyChanged(nameof(RatioEnabled));
            }
        }

        public double RatioMax
        {
            get { return ratioMax; }
            set
            {
                if (ratioMax == value)
                {
                    return;
                }

                ratioMax = value;
                OnPropertyChanged(nameof(RatioMax));
            }
        }

        public double RatioMin
        {
            get { return ratioMin; }
            set
            {
                if (ratioMin == value)
                {
                    return;
                }

                // The min-above-max test in CheckRatio reads this value and RatioMax only when
                // RatioEnabled is true. With the ratio off, any pair is accepted.
                ratioMin = value;
                OnPropertyChanged(nameof(RatioMin));
            }
        }

        /// <summary>
        /// True only when neither mode is on. SetNormMode always leaves at most one of Normalized
        /// and RequestContainerVolume true, so the three form a choice of one.
        /// </summary>
        public bool Raw => !Normalized && !RequestContainerVolume;

        public bool ReportAlarmEnable
        {
            get { return reportAlarmEnable; }
            set
            {
                if (reportAlarmEnable == value)
                {
                    return;
                }

                reportAlarmEnable = value;
                OnPropertyChanged(nameof(ReportAlarmEnable));
            }
        }

        public bool ReportEndOfRunEnable
        {
            get { return reportEndOfRunEnable; }
            set
            {
                if (reportEndOfRunEnable == value)
                {
                    return;
                }

                reportEndOfRunEnable = value;
                OnPropertyChanged(nameof(ReportEndOfRunEnable));
            }
        }

        public bool ReportHistogramDiffEnable
        {
            get { return reportHistogramDiffEnable; }
            set
            {
                if (reportHistogramDiffEnable == value)
                {
                    return;
                }

                reportHistogramDiffEnable = value;
                OnPropertyChanged(nameof(ReportHistogramDiffEnable));
            }
        }

        public bool ReportHistogramEnable
        {
            get { return reportHistogramEnable; }
            set
            {
                if (reportHistogramEnable == value)
                {
                    return;
                }

                reportHistogramEnable = value;
                OnPropertyChanged(nameof(ReportHistogramEnable));
            }
        }

        public bool ReportModelEnable
        {
            get { return reportModelEnable; }
            set
            {
                if (reportModelEnable == value)
                {
                    return;
                }

                reportModelEnable = value;
                OnPropertyChanged(nameof(ReportModelEnable));
            }
        }

        public bool ReportPrintSettings
        {
            get { return reportPrintSettings; }
            set
            {
                if (reportPrintSettings == value)
                {
                    return;
                }

                reportPrintSettings = value;
                OnPropertyChanged(nameof(ReportPrintSettings));
            }
        }

        public bool ReportRunToRunDataTable
        {
            get { return reportRunToRunDataTable; }
            set
            {
                if (reportRunToRunDataTable == value)
                {
                    return;
                }

                reportRunToRunDataTable = value;
                OnPropertyChanged(nameof(ReportRunToRunDataTable));
            }
        }

        public bool ReportSampleDataTable
        {
            get { return reportSampleDataTable; }
            set
            {
                if (reportSampleDataTable == value)
                {
                    return;
                }

                reportSampleDataTable = value;
                OnPropertyChanged(nameof(ReportSampleDataTable));
            }
        }

        public bool ReportSampleDataTableDiff
        {
            get { return reportSampleDataTableDiff; }
            set
            {
                if (reportSampleDataTableDiff == value)
                {
                    return;
                }

                reportSampleDataTableDiff = value;
                OnPropertyChanged(nameof(ReportSampleDataTableDiff));
            }
        }

        public bool ReportSampleEnable
        {
            get { return reportSampleEnable; }
            set
            {
                if (reportSampleEnable == value)
                {
                    return;
                }

                reportSampleEnable = value;
                OnPropertyChanged(nameof(ReportSampleEnable));
            }
        }

        public bool ReportSerialNumber
        {
            get { return reportSerialNumber; }
            set
            {
                if (reportSerialNumber == value)
                {
                    return;
                }

                reportSerialNumber = value;
                OnPropertyChanged(nameof(ReportSerialNumber));
            }
        }

        public bool ReportSignOffLines
        {
            get { return reportSignOffLines; }
            set
            {
                if (reportSignOffLines == value)
                {
                    return;
                }

                reportSignOffLines = value;
                OnPropertyChanged(nameof(ReportSignOffLines));
            }
        }

        public bool RequestContainerVolume
        {
            get { return requestContainerVolume; }
            set
            {
                if (requestContainerVolume == value)
                {
                    return;
                }

                requestContainerVolume = value;
                // Raw and RequiresPrompt both depend on this flag.
                OnPropertyChanged(nameof(Raw));
                OnPropertyChanged(nameof(RequiresPrompt));
                OnPropertyChanged(nameof(RequestContainerVolume));
            }
        }

        /// <summary>
        /// True when any label must be prompted for, or when the container volume is requested.
        /// </summary>
        public bool RequiresPrompt
        {
            get
            {
                // Any option other than NotAvailable counts, so every other requirement value
                // makes a prompt needed.
                return this.Label1Requirement != RequirementOptions.NotAvailable ||
                       this.Label2Requirement != RequirementOptions.NotAvailable ||
                       this.Label3Requirement != RequirementOptions.NotAvailable ||
                       this.Label4Requirement != RequirementOptions.NotAvailable ||
                       this.Label5Requirement != RequirementOptions.NotAvailable ||
                       this.RequestContainerVolume == true;
            }
        }

        /// <summary>
        /// Enabled only while there are unsaved changes, the same condition as Save.
        /// </summary>
        public ICommand RevertCommand => new RelayCommand(Revert, CanSave);

        public int Samples
        {
            get { return samples; }
            set
            {
                if (samples == value)
                {
                    return;
                }

                samples = value;
                OnPropertyChanged(nameof(Samples));
            }
        }

        /// <summary>
        /// Uses the same CanSave condition as RevertCommand. Both are rebuilt whenever
        /// UnsavedChanges notifies.
        /// </summary>
        public ICommand SaveCommand => new RelayCommand(Save, CanSave);
        /// <summary>
        /// Has no can-execute condition. The chosen mode arrives as the command parameter string.
        /// </summary>
        public ICommand SetNormModeCommand => new RelayCommand<string>(SetNormMode);

        public int SetPointHeight
        {
            get { return setPointHeight; }
            set
            {
                if (setPointHeight == value)
                {
                    return;
                }

                setPointHeight = value;
                OnPropertyChanged(nameof(SetPointHeight));
            }
        }

        public string Standard
        {
            get { return standard; }
            set
            {
                if (string.Equals(standard, value, StringComparison.Ordinal))
                {
                    return;
                }

                standard = value;
                OnPropertyChanged(nameof(Standard));
            }
        }

        public int StirrerSpeed
        {
            get { return stirrerSpeed; }
            set
            {
                if (stirrerSpeed == value)
                {
                    return;
                }

                stirrerSpeed = value;
                OnPropertyChanged(nameof(StirrerSpeed));
            }
        }

        public bool T1Enabled
        {
            get { return t1Enabled; }
            set
            {
                if (t1Enabled == value)
                {
                    return;
                }

                t1Enabled = value;
                // The T1 to T8 flags take no part in any check in this class. Only their
                // notification and the change comparison react to them.
                OnPropertyChanged(nameof(T1Enabled));
            }
        }

        public bool T2Enabled
        {
            get { return t2Enabled; }
            set
            {
                if (t2Enabled == value)
                {
                    return;
                }

                t2Enabled = value;
                OnPropertyChanged(nameof(T2Enabled));
            }
        }

        public bool T3Enabled
        {
            get { return t3Enabled; }
            set
            {
                if (t3Enabled == value)
                {
                    return;
                }

                t3Enabled = value;
                OnPropertyChanged(nameof(T3Enabled));
            }
        }

        public bool T4Enabled
        {
            get { return t4Enabled; }
            set
            {
                if (t4Enabled == value)
                {
                    return;
                }

                t4Enabled = value;
                OnPropertyChanged(nameof(T4Enabled));
            }
        }

        public bool T5Enabled
        {
            get { return t5Enabled; }
            set
            {
                if (t5Enabled == value)
                {
                    return;
                }

                t5Enabled = value;
                OnPropertyChanged(nameof(T5Enabled));
            }
        }

        public bool T6Enabled
        {
            get { return t6Enabled; }
            set
            {
                if (t6Enabled == value)
                {
                    return;
                }

                t6Enabled = value;
                OnPropertyChanged(nameof(T6Enabled));
            }
        }

        public bool T7Enabled
        {
            get { return t7Enabled; }
            set
            {
                if (t7Enabled == value)
                {
                    return;
                }

                t7Enabled = value;
                OnPropertyChanged(nameof(T7Enabled));
            }
        }

        public bool T8Enabled
        {
            get { return t8Enabled; }
            set
            {
                if (t8Enabled == value)
                {
                    return;
                }

                t8Enabled = value;
                OnPropertyChanged(nameof(T8Enabled));
            }
        }

        public double Tare
        {
            get { return tare; }
            set
            {
                if (tare == value)
                {
                    return;
                }

                tare = value;
                OnPropertyChanged(nameof(Tare));
            }
        }

        public bool ThresholdCheckEverySample
        {
            get { return thresholdCheckEverySample; }
            set
            {
                if (thresholdCheckEverySample == value)
                {
                    return;
                }

                thresholdCheckEverySample = value;
                OnPropertyChanged(nameof(ThresholdCheckEverySample));
            }
        }

        public double ThresholdMax1
        {
            get { return thresholdMax1; }
            set
            {
                if (thresholdMax1 == value)
                {
                    return;
                }

                thresholdMax1 = value;
                // The threshold setters run no check. ThresholdMin1 above ThresholdMax1 raises no
                // error here, unlike RatioMin above RatioMax in CheckRatio.
                OnPropertyChanged(nameof(ThresholdMax1));
            }
        }

        public double ThresholdMax2
        {
            get { return thresholdMax2; }
            set
            {
                if (thresholdMax2 == value)
                {
                    return;
                }

                thresholdMax2 = value;
                OnPropertyChanged(nameof(ThresholdMax2));
            }
        }

        public double ThresholdMax3
        {
            get { return thresholdMax3; }
            set
            {
                if (thresholdMax3 == value)
                {
                    return;
                }

                thresholdMax3 = value;
                OnPropertyChanged(nameof(ThresholdMax3));
            }
        }

        public double ThresholdMax4
        {
            get { return thresholdMax4; }
            set
            {
                if (thresholdMax4 == value)
                {
                    return;
                }

                thresholdMax4 = value;
                OnPropertyChanged(nameof(ThresholdMax4));
            }
        }

        public double ThresholdMax5
        {
            get { return thresholdMax5; }
            set
            {
                if (thresholdMax5 == value)
                {
                    return;
                }

                thresholdMax5 = value;
                OnPropertyChanged(nameof(ThresholdMax5));
            }
        }

        public double ThresholdMax6
        {
            get { return thresholdMax6; }
            set
            {
                if (thresholdMax6 == value)
                {
                    return;
                }

                thresholdMax6 = value;
                OnPropertyChanged(nameof(ThresholdMax6));
            }
        }

        public double ThresholdMax7
        {
            get { return thresholdMax7; }
            set
            {
                if (thresholdMax7 == value)
                {
                    return;
                }

                thresholdMax7 = value;
                OnPropertyChanged(nameof(ThresholdMax7));
            }
        }

        public double ThresholdMax8
        {
            get { return thresholdMax8; }
            set
            {
                if (thresholdMax8 == value)
                {
                    return;
                }

                thresholdMax8 = value;
                OnPropertyChanged(nameof(ThresholdMax8));
            }
        }

        public double ThresholdMin1
        {
            get { return thresholdMin1; }
            set
            {
                if (thresholdMin1 == value)
                {
                    return;
                }

                thresholdMin1 = value;
                OnPropertyChanged(nameof(ThresholdMin1));
            }
        }

        public double ThresholdMin2
        {
            get { return thresholdMin2; }
            set
            {
                if (thresholdMin2 == value)
                {
                    return;
                }

                thresholdMin2 = value;
                OnPropertyChanged(nameof(ThresholdMin2));
            }
        }

        public double ThresholdMin3
        {
            get { return thresholdMin3; }
            set
            {
                if (thresholdMin3 == value)
                {
                    return;
                }

                thresholdMin3 = value;
                OnPropertyChanged(nameof(ThresholdMin3));
            }
        }

        public double ThresholdMin4
        {
            get { return thresholdMin4; }
            set
            {
                if (thresholdMin4 == value)
                {
                    return;
                }

                thresholdMin4 = value;
                OnPropertyChanged(nameof(ThresholdMin4));
            }
        }

        public double ThresholdMin5
        {
            get { return thresholdMin5; }
            set
            {
                if (thresholdMin5 == value)
                {
                    return;
                }

                thresholdMin5 = value;
                OnPropertyChanged(nameof(ThresholdMin5));
            }
        }

        public double ThresholdMin6
        {
            get { return thresholdMin6; }
            set
            {
                if (thresholdMin6 == value)
                {
                    return;
                }

                thresholdMin6 = value;
                OnPropertyChanged(nameof(ThresholdMin6));
            }
        }

        public double ThresholdMin7
        {
            get { return thresholdMin7; }
            set
            {
                if (thresholdMin7 == value)
                {
                    return;
                }

                thresholdMin7 = value;
                OnPropertyChanged(nameof(ThresholdMin7));
            }
        }

        public double ThresholdMin8
        {
            get { return thresholdMin8; }
            set
            {
                if (thresholdMin8 == value)
                {
                    return;
                }

                thresholdMin8 = value;
                OnPropertyChanged(nameof(ThresholdMin8));
            }
        }

        public bool UnsavedChanges
        {
            get { return unsavedChanges; }
            set
            {
                if (unsavedChanges == value)
                {
                    return;
                }

                unsavedChanges = value;
                // Both commands use CanSave, so they are renotified to re-evaluate their enabled
                // state.
                OnPropertyChanged(nameof(RevertCommand));
                OnPropertyChanged(nameof(SaveCommand));
                // ReCheckForChanges skips this name, while the two command notifications above do
                // reach it and recompute the same value.
                OnPropertyChanged(nameof(UnsavedChanges));
            }
        }

        public int Volume
        {
            get { return volume; }
            set
            {
                if (volume == value)
                {
                    return;
                }

                volume = value;
                OnPropertyChanged(nameof(Volume));
            }
        }

        /// <summary>
        /// Computed on each read from the four error flags and the warning flag, with no backing
        /// field. Only the flag setters renotify it.
        /// </summary>
        public string GeneralWarningMessage => GetWarningMessage();

        public string ParticleSizeWarningMessage
        {
            get { return particleSizeWarningMessage; }
            set
            {
                if (string.Equals(particleSizeWarningMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                particleSizeWarningMessage = value;
                OnPropertyChanged(nameof(ParticleSizeWarningMessage));
            }
        }

        public string ChannelsWarningMessage
        {
            get { return channelSizesWarningMessage; }
            set
            {
                if (string.Equals(channelSizesWarningMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                channelSizesWarningMessage = value;
                OnPropertyChanged(nameof(ChannelsWarningMessage));
            }
        }

        public string LabelWarningMessage
        {
            get { return labelWarningMessage; }
            set
            {
                if (string.Equals(labelWarningMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                labelWarningMessage = value;
                OnPropertyChanged(nameof(LabelWarningMessage));
            }
        }

        public string RatioWarningMessage
        {
            get { return ratioWarningMessage; }
            set
            {
                if (string.Equals(ratioWarningMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                ratioWarningMessage = value;
                OnPropertyChanged(nameof(RatioWarningMessage));
            }
        }

        public Visibility WarningMessageVisibility
        {
            get { return warningMessageVisibility; }
            set
            {
                if (warningMessageVisibility == value)
                {
                    return;
                }

                warningMessageVisibility = value;
                OnPropertyChanged(nameof(WarningMessageVisibility));
            }
        }

        /// <summary>
        /// Builds a new array in channel order on every read. Index 0 is channel 1 and index 7 is
        /// channel 8.
        /// </summary>
        private double[] RecipeParticleValues => new[]
        {
            ParticleSize1,
            ParticleSize2,
            ParticleSize3,
            ParticleSize4,
            ParticleSize5,
            ParticleSize6,
            ParticleSize7,
            ParticleSize8
        };

        /// <summary>
        /// An error is raised only when none of the eight channels is enabled.
        /// </summary>
        [SuppressMessage("ReSharper", "ConvertToConstant.Global")]
        public void CheckEnabledChannels()
        {
            bool noChannelsSelected = false;

            // Both outputs are reset first, so a passing run clears an error left by an earlier
            // run.
            ChannelsError = false;
            ChannelsWarningMessage = null;

            if (!(
                noChannelsSelected
                || ParticleEnabled1
                || ParticleEnabled2
                || ParticleEnabled3
                || ParticleEnabled4
                || ParticleEnabled5
                || ParticleEnabled6
                || ParticleEnabled7
                || ParticleEnabled8
            ))
            {
                ChannelsError = true;
                // TryFindResource returns null when the key is not found, so ChannelsError can be
                // true with a null message.
                ChannelsWarningMessage =
                    (string) Application.Current.TryFindResource("ErrorMinChannelSelection");
            }
        }

        /// <summary>
        /// A label whose requirement is anything other than NotAvailable must have a non-empty
        /// name. All failures share one message, so the result is the same whether one or several
        /// labels fail.
        /// </summary>
        public void CheckLabels()
        {
            // Reset first, so if every slot passes, any earlier label error disappears.
            LabelError = false;
            LabelWarningMessage = null;

            // IsNullOrEmpty treats a name made only of spaces as filled, so "  " passes this test.
            if (string.IsNullOrEmpty(Label1Label)
                && Label1Requirement != RequirementOptions.NotAvailable
            )
            {
                LabelError = true;
                LabelWarningMessage =
                    (string) Application.Current.TryFindResource("ErrorNoLabels");
            }

            if (string.IsNullOrEmpty(Label2Label)
                && Label2Requirement != RequirementOptions.NotAvailable
            )
            {
                LabelError = true;
                LabelWarningMessage =
                    (string) Application.Current.TryFindResource("ErrorNoLabels");
            }

            if (string.IsNullOrEmpty(Label3Label)
                && Label3Requirement != RequirementOptions.NotAvailable
            )
            {
                LabelError = true;
                LabelWarningMessage =
                    (string) Application.Current.TryFindResource("ErrorNoLabels");
            }

            if (string.IsNullOrEmpty(Label4Label)
                && Label4Requirement != RequirementOptions.NotAvailable
            )
            {
                LabelError = true;
                LabelWarningMessage =
                    (string) Application.Current.TryFindResource("ErrorNoLabels");
            }

            if (string.IsNullOrEmpty(Label5Label)
                && Label5Requirement != RequirementOptions.NotAvailable
            )
            {
                LabelError = true;
                LabelWarningMessage =
                    (string) Application.Current.TryFindResource("ErrorNoLabels");
            }
        }

        /// <summary>
        /// Divisor and Dividend are positions in SelectedParticleSizeStrings, and -1 means nothing
        /// is selected. With three enabled channels the valid positions are 0 to 2, so a Divisor of
        /// 3 fails because 3 + 1 &gt; 3. SelectedParticleSizeStrings must already be built, which
        /// is why every caller runs UpdateSelectedChannels first.
        /// </summary>
        public void CheckRatio()
        {
            RatioError = false;
            RatioWarningMessage = null;

            if (RatioEnabled)
            {
                // The -1 test stands apart because -1 + 1 = 0 never exceeds the count. With two
                // selected channels, Divisor 1 passes because 2 > 2 is false, and Divisor 2 fails
                // because 3 > 2.
                if (Divisor + 1 > SelectedParticleSizeStrings.Count() || Divisor == -1)
                {
                    RatioError = true;
                    RatioWarningMessage =
                        (string) Application.Current.TryFindResource("ErrorRecipeRatioDivisor");
                }

                // Same test as the divisor. With no channel enabled the count is 0, so every
                // Dividend from 0 up fails.
                if (Dividend + 1 > SelectedParticleSizeStrings.Count() || Dividend == -1)
                {
                    RatioError = true;
                    RatioWarningMessage =
                        (string) Application.Current.TryFindResource("ErrorRecipeRatioDividend");
                }

                // Each failing check overwrites the message, so when several fail only the last
                // one is shown. Min above max wins over the dividend message, which wins over the
                // divisor message.
                if (RatioMin > RatioMax)
                {
                    RatioError = true;
                    RatioWarningMessage =
                        (string) Application.Current.TryFindResource("ErrorRecipeRatioMinGreater");
                }
            }
        }

        /// <summary>
        /// Clears all particle-size flags and messages before deciding anything, so each early
        /// return leaves no stale warning. Nothing is checked without a connected device, or while
        /// any channel size is zero or negative, as it is right after ClearRecipeChannels.
        /// </summary>
        public void CheckParticleSizes()
        {
            ParticleSizeError = false;
            ParticleSizeWarning = false;
            ParticleSizeWarningMessage = null;

            if (ConnectedDevice == null)
            {
                return;
            }

            // With sizes 1, 2, 3, 0, 5, 6, 7, 8, this returns because one entry is 0, so an
            // incompletely filled recipe shows neither error nor warning.
            if (this.RecipeParticleValues.Any(x => x <= 0))
            {
                return;
            }

            // From here on, a fully matching recipe leaves the message empty rather than null.
            ParticleSizeWarningMessage = string.Empty;

            // The mismatch test here and ChannelsOutOfRange below both read ConnectedDevice
            // without a null check of their own. The early return above is what keeps them from
            // running without a device.
            if (!CompareDriverParticlesToRecipe())
            {
                // A mismatch with the calibration is an error on an LS60 and only a warning on
                // other devices. This matches CanEditChannelSizes, which allows editing sizes only
                // on devices that are not LS60.
                if (ConnectedDevice?.IsLs60 ?? false)
                {
                    ParticleSizeWarningMessage =
                        (string) Application.Current.TryFindResource(
                            "ErrorRecipeParticleSizesDoNotMatch"
                        );
                    ParticleSizeError = true;
                }
                else
                {
                    ParticleSizeWarningMessage =
                        (string) Application.Current.TryFindResource(
                            "WarningRecipeParticleSizesDoNotMatch"
                        );
                    ParticleSizeWarning = true;
                }
            }

            // Runs after the mismatch check, so its message replaces any mismatch text.
            // ParticleSizeWarning may stay true alongside the error. GeneralWarningMessage still
            // reports the error, because errors take precedence there.
            if (ChannelsOutOfRange())
            {
                // On a device other than an LS60 this can end with both flags true, and the
                // message then reads out of range rather than mismatch.
                ParticleSizeWarningMessage =
                    (string) Application.Current.TryFindResource("ErrorRecipeChannelSizesAreOutOfDevicesRange");
                ParticleSizeError = true;
            }
        }

        /// <summary>
        /// Writes the stored recipe entity, not the view model. Edits made since the last Save are
        /// not in the exported file.
        /// </summary>
        public async void ExportFile(FileInfo filePat)
        {
            // Because the method returns void, callers cannot await the write or learn when it has
            // finished.
            await recipe.SaveFile(filePat);
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The delegate is read once, so a handler removed by another thread between the null
            // test and the call does not cause a null call.
            PropertyChanged?.Invoke(this, e);
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Every setter routes through here, creating a new argument object for each
            // notification.
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Shared by Save and Revert, so both are enabled under the same condition.
        /// </summary>
        private bool CanSave()
        {
            return this.UnsavedChanges;
        }

        /// <summary>
        /// Any error takes precedence over the particle-size warning. With neither, the result is
        /// null.
        /// </summary>
        private string GetWarningMessage()
        {
            // Checked in this order, so the general error text hides the particle-size warning
            // whenever any error is set.
            if (ParticleSizeError || ChannelsError || LabelError || RatioError)
            {
                return (string) Application.Current.TryFindResource("ErrorRecipeGeneral");
            }

            if (ParticleSizeWarning)
            {
                return
                    (string) Application.Current.TryFindResource(
                        "WarningRecipeParticleSizesDoNotMatch"
                    );
            }

            return null;
        }

        /// <summary>
        /// Only the first and last channels are compared with the instrument's calibration, as
        /// lower and upper bounds. Both arrays are read at indexes 0 and 7, so each must hold at
        /// least eight entries. For example, with calibration ends of 2 and 50, a first channel of
        /// 1.5 or a last channel of 60 counts as out of range.
        /// </summary>
        private bool ChannelsOutOfRange()
        {
            // The test is strict, so a first channel equal to the calibration's first size, 2
            // against 2, is in range. Channels 2 to 7 are never tested.
            if (this.RecipeParticleValues[0] < ConnectedDevice.CalibrationSizes[0])
            {
                return true;
            }

            // Likewise strict: a last channel equal to the calibration's last size is accepted.
            if (this.RecipeParticleValues[7] > ConnectedDevice.CalibrationSizes[7])
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Zeroing all eight sizes makes CheckParticleSizes take its early return, so any size
        /// error or warning is cleared. The CH1..CH8 placeholders appear only after the strings are
        /// rebuilt when the dialog closes.
        /// </summary>
        private void ClearRecipeChannels()
        {
            // Each assignment goes through the size setter, so eight sets of notifications and
            // eight change comparisons run before the check below.
            ParticleSize1 = 0;
            ParticleSize2 = 0;
            ParticleSize3 = 0;
            ParticleSize4 = 0;
            ParticleSize5 = 0;
            ParticleSize6 = 0;
            ParticleSize7 = 0;
            ParticleSize8 = 0;
            // Called directly because zeroing the sizes does not rebuild the strings, which is
            // where the check normally runs.
            CheckParticleSizes();
        }

        /// <summary>
        /// Rebuilds the channel strings and the enabled-channel list that are not refreshed while
        /// individual sizes or enable flags change. LoadParticleSizeStrings also reruns the
        /// particle-size check. The enabled-channel and ratio checks are not rerun here.
        /// </summary>
        private void CloseChannelEditDialog(ChannelLevelDialog dialog)
        {
            // Rebuilds the eight strings and reruns the particle-size check against the current
            // device, then rebuilds the enabled list from the edited flags.
            LoadParticleSizeStrings();
            UpdateSelectedChannels();
            // The dialog is the command parameter, so the rebuilt arrays are in place before the
            // window goes away.
            dialog.Close();
        }

        /// <summary>
        /// The comparison is exact and order-sensitive. Lengths must match, and every value must be
        /// equal at the same position, so any difference in any of the eight values counts as a
        /// mismatch.
        /// </summary>
        private bool CompareDriverParticlesToRecipe()
        {
            // Values are compared exactly, so a device size of 2.0 and a recipe size of 2.00001
            // count as a mismatch.
            return this.RecipeParticleValues.SequenceEqual(ConnectedDevice.CalibrationSizes);
        }

        /// <summary>
        /// The dialog binds to this same view model, so edits in it go straight into the live
        /// properties. There is no separate copy to discard on cancel; Revert is the way back.
        /// </summary>
        private void EditRecipeChannels()
        {
            var window = new ChannelLevelDialog {DataContext = this};
            window.ShowDialogWithMainWindow(true);
        }

        /// <summary>
        /// Copies all eight calibration sizes in order. The size strings and checks are refreshed
        /// only when the channel dialog closes.
        /// </summary>
        private void LoadChannelSizesFromDriver()
        {
            // CheckParticleSizes is not called here, so an earlier mismatch warning stays until
            // the dialog closes and the strings are rebuilt.
            if (ConnectedDevice != null)
            {
                // Indexes 0 to 7 map to channels 1 to 8, so the device must report at least eight
                // sizes.
                ParticleSize1 = Convert.ToDouble(ConnectedDevice.CalibrationSizes[0]);
                ParticleSize2 = Convert.ToDouble(ConnectedDevice.CalibrationSizes[1]);
                ParticleSize3 = Convert.ToDouble(ConnectedDevice.CalibrationSizes[2]);
                ParticleSize4 = Convert.ToDouble(ConnectedDevice.CalibrationSizes[3]);
                ParticleSize5 = Convert.ToDouble(ConnectedDevice.CalibrationSizes[4]);
                ParticleSize6 = Convert.ToDouble(ConnectedDevice.CalibrationSizes[5]);
                ParticleSize7 = Convert.ToDouble(ConnectedDevice.CalibrationSizes[6]);
                ParticleSize8 = Convert.ToDouble(ConnectedDevice.CalibrationSizes[7]);
            }
        }

        /// <summary>
        /// A size above zero is shown with two decimals in the current culture; zero or below shows
        /// the channel placeholder. For example, 0.5 becomes "0.50", and 1234.5 becomes "1,234.50"
        /// under an en-US culture. The particle-size check is rerun at the end, so every caller
        /// also refreshes those warnings.
        /// </summary>
        private void LoadParticleSizeStrings()
        {
            // N2 rounds to two decimals for display only: 1.005 may show as "1.00" or "1.01" while
            // the stored size keeps every digit.
            ParticleSizeStrings = new[]
            {
                ParticleSize1 > 0 ? $"{ParticleSize1:N2}" : "CH1",
                ParticleSize2 > 0 ? $"{ParticleSize2:N2}" : "CH2",
                ParticleSize3 > 0 ? $"{ParticleSize3:N2}" : "CH3",
                ParticleSize4 > 0 ? $"{ParticleSize4:N2}" : "CH4",
                ParticleSize5 > 0 ? $"{ParticleSize5:N2}" : "CH5",
                ParticleSize6 > 0 ? $"{ParticleSize6:N2}" : "CH6",
                ParticleSize7 > 0 ? $"{ParticleSize7:N2}" : "CH7",
                ParticleSize8 > 0 ? $"{ParticleSize8:N2}" : "CH8",
            };

            // This is where Revert, the constructors and the dialog close get their particle-size
            // check.
            CheckParticleSizes();
        }

        /// <summary>
        /// Builds the list of enabled channels only, in channel order, so a position in this list
        /// is not a channel number. With channels 2 and 5 enabled the list has two entries, and
        /// position 1 refers to channel 5. Divisor and Dividend index into this list, so it must be
        /// rebuilt before CheckRatio counts it.
        /// </summary>
        private void UpdateSelectedChannels()
        {
            var list = new List<string>();

            if (ParticleEnabled1)
            {
                // Uses the same formatting as LoadParticleSizeStrings, so each entry equals the
                // ParticleSizeStrings entry for its channel.
                list.Add(ParticleSize1 > 0 ? $"{ParticleSize1:N2}" : "CH1");
            }

            if (ParticleEnabled2)
            {
                list.Add(ParticleSize2 > 0 ? $"{ParticleSize2:N2}" : "CH2");
            }

            if (ParticleEnabled3)
            {
                list.Add(ParticleSize3 > 0 ? $"{ParticleSize3:N2}" : "CH3");
            }

            if (ParticleEnabled4)
            {
                list.Add(ParticleSize4 > 0 ? $"{ParticleSize4:N2}" : "CH4");
            }

            if (ParticleEnabled5)
            {
                list.Add(ParticleSize5 > 0 ? $"{ParticleSize5:N2}" : "CH5");
            }

            if (ParticleEnabled6)
            {
                list.Add(ParticleSize6 > 0 ? $"{ParticleSize6:N2}" : "CH6");
            }

            if (ParticleEnabled7)
            {
                list.Add(ParticleSize7 > 0 ? $"{ParticleSize7:N2}" : "CH7");
            }

            if (ParticleEnabled8)
            {
                list.Add(ParticleSize8 > 0 ? $"{ParticleSize8:N2}" : "CH8");
            }

            // With no channel enabled the result is an empty array, and CheckRatio then fails any
            // enabled ratio because 0 + 1 > 0.
            SelectedParticleSizeStrings = list.ToArray();
        }

        /// <summary>
        /// Runs on every PropertyChanged, including warnings, messages and command refreshes, and
        /// compares the whole view model with the stored recipe. A result of 0 means no
        /// differences. UnsavedChanges itself is skipped because its own notification adds nothing
        /// new. The notifications that setter raises for the commands still come back here, but
        /// they recompute the same value, and the setter's equality guard ends the loop.
        /// </summary>
        private void ReCheckForChanges(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName != nameof(UnsavedChanges))
            {
                // An edit that puts a value back to its stored value makes the comparison return 0
                // again, which clears UnsavedChanges, for example Samples set from 3 to 4 and back
                // to 3.
                UnsavedChanges = recipe.CompareTo(this) != 0;
            }
        }

        /// <summary>
        /// Copies the stored values back into the view model. Once the change handler is attached,
        /// each copied property recomputes UnsavedChanges, which ends false. Only the particle-size
        /// check is rerun here, via LoadParticleSizeStrings.
        /// </summary>
        private void Revert()
        {
            this.Clone(recipe);
            LoadParticleSizeStrings();
            // Rebuilding the list makes Divisor and Dividend positions refer to the restored
            // enabled channels again. CheckRatio is not rerun here.
            UpdateSelectedChannels();
        }

        /// <summary>
        /// The checks refresh the shown errors and warnings but do not stop the save, so a recipe
        /// with errors is still written. UpdateSelectedChannels runs before CheckRatio because the
        /// ratio check counts the selected list.
        /// </summary>
        private async void Save()
        {
            // The same check runs again inside LoadParticleSizeStrings on the next line. That
            // second run leaves the flags that are finally shown.
            CheckParticleSizes();
            LoadParticleSizeStrings();
            UpdateSelectedChannels();
            CheckEnabledChannels();
            CheckLabels();
            CheckRatio();

            // The edited values are copied into the tracked entity before SaveChangesAsync, so the
            // database write picks them up. UnsavedChanges, the audit entry and RecipeUpdated all
            // follow only after the await completes.
            recipe.Clone(this);
            // If this throws, the lines below do not run, so UnsavedChanges stays true and no
            // audit entry or event follows.
            await database.SaveChangesAsync();

            // Copying into the entity changes no view-model property, so nothing has recomputed
            // UnsavedChanges. It is cleared here explicitly.
            UnsavedChanges = false;
            // DisplayName comes from the entity, so the audit entry carries the stored name.
            AuditTrailViewModel.LogEntry(AuditTrailMessage.RecipeEdited, DisplayName);
            RecipeUpdated?.Invoke(this, true);
        }

        /// <summary>
        /// Removes the recipe from the database.
        /// </summary>
        public void DeleteRecipe()
        {
            // Remove marks the entity for deletion, and SaveChanges then writes it synchronously,
            // unlike the awaited saves above. The view model keeps its reference and values
            // afterwards.
            database.Recipes.Remove(recipe);
            database.SaveChanges();
        }

        /// <summary>
        /// Used only by the constructors that create a recipe. The entity is added to the Recipes
        /// set so SaveChangesAsync inserts it rather than updating it. The caller's constructor
        /// continues once the first await is reached, so the insert may still be running after the
        /// constructor returns.
        /// </summary>
        private async void SaveNewRecipe(bool imported = false)
        {
            // ConnectedDevice is still null during construction, so this check returns early. The
            // string rebuild and the channel and label checks are not repeated here because the
            // constructor has just run them.
            CheckParticleSizes();
            UpdateSelectedChannels();
            CheckRatio();

            // The view-model values, defaults or the copied source, go into the new entity before
            // Add, so the insert carries them.
            recipe.Clone(this);
            database.Recipes.Add(recipe);
            await database.SaveChangesAsync();

            // Runs only after the insert completes, by which time the constructor has attached
            // ReCheckForChanges. The command notifications from this setter then compare against
            // the saved entity.
            UnsavedChanges = false;
            // Imported recipes get no RecipeCreated audit entry from here.
            if (!imported)
            {
                AuditTrailViewModel.LogEntry(AuditTrailMessage.RecipeCreated, DisplayName);
            }

            RecipeUpdated?.Invoke(this, true);
        }

        /// <summary>
        /// The command parameter arrives as a string. "1" selects normalized, "2" selects request
        /// container volume, and anything else, including null, selects raw.
        /// </summary>
        private void SetNormMode(string i)
        {
            // The match is exact and case-sensitive, so " 1" with a leading space falls through to
            // raw.
            switch (i)
            {
                case "1":
                    // Normalized is set before RequestContainerVolume. Switching from container
                    // volume to normalized leaves both true for an instant, and the change handler
                    // sees that state.
                    Normalized = true;
                    RequestContainerVolume = false;
                    break;
                case "2":
                    // Here Normalized is cleared first, so during the switch both flags are
                    // briefly false and Raw reads true.
                    Normalized = false;
                    RequestContainerVolume = true;
                    break;
                default:
                    // Raw is computed from these two flags, so clearing both selects it. The
                    // setters renotify Raw.
                    Normalized = false;
                    RequestContainerVolume = false;
                    break;
            }
        }
    }
}
