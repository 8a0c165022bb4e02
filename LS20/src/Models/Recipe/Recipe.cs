/*
 * Holds the settings of one recipe and reads and writes them as a text file of "[KEY]=value"
 * lines. Each property carrying a DataMember maps to the key in its Name; DisplayName and RecipeId
 * carry none and stay out of the file. ParseFile fills the mapped properties from a file, falling
 * back to DefaultValue attributes for absent keys and requiring SAMPLES, and SaveFile writes the
 * same properties back. SetDefaultValues resets the mapped properties without a file, and
 * CompareTo orders recipes by their IRecipe properties.
 */
using LS20.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using LS20.Enums;

 

namespace LS20.Models.Recipe
{
    /// <summary>
    /// Each DataMember Name below is the exact, case-sensitive key that ParseFile looks up and
    /// SaveFile writes, so renaming one stops older files from loading that value.
    /// </summary>
    [DataContractAttribute()]
    public class Recipe : IComparable, IRecipe
    {       
        /// <summary>
        /// DefaultValue attributes take effect only through ParseFile and SetDefaultValues; a plain
        /// new Recipe() starts every property at false, 0 or null.
        /// </summary>
        [DataMemberAttribute(Name = "AVG")]
        [DefaultValue(true)]
        public bool Average { get; set; }

        [DataMemberAttribute(Name = "CompareRuns")]
        public bool CompareRuns { get; set; }

        [DataMemberAttribute(Name = "CUML")]
        public bool Cumulative { get; set; }

        [DataMemberAttribute(Name = "DILUTIONFACTOR")]
        [DefaultValue(1.0)]
        public double DilutionFactor { get; set; }

        [DataMemberAttribute(Name = "DiscardFirstSample")]
        public bool DiscardFirstSample { get; set; }

        /// <summary>
        /// Has no DataMember, so it is neither saved to nor read from a recipe file; RecipeId below
        /// is the same.
        /// </summary>
        public string DisplayName { get; set; }

        [DataMemberAttribute(Name = "DisplayTwoHistograms")]
        public bool DisplayTwoHistograms { get; set; }

        /// <summary>
        /// The file keys here are RATIODIVIDEND and RATIODIVISOR, so searching a file for the
        /// property names finds nothing.
        /// </summary>
        [DataMemberAttribute(Name = "RATIODIVIDEND")]
        public int Dividend { get; set; }

        [DataMemberAttribute(Name = "RATIODIVISOR")]
        public int Divisor { get; set; }

        [DataMemberAttribute(Name = "IgnoreParticleSizes")]
        public bool IgnoreParticleSizes { get; set; }

        [DataMemberAttribute(Name = "IgnorePlatformHeight")]
        public bool IgnorePlatformHeight { get; set; }

        [DataMemberAttribute(Name = "KeepPreviousInputs")]
        public bool KeepPreviousInputs { get; set; }

        [DataMemberAttribute(Name = "Label1Label")]
        [DefaultValue("Batch")]
        public string Label1Label { get; set; }

        /// <summary>
        /// With no DefaultValue, a missing key sets this enum to its zero value, while Label4 and
        /// Label5 fall back to NotAvailable.
        /// </summary>
        [DataMemberAttribute(Name = "Label1Requirement")]
        public RequirementOptions Label1Requirement { get; set; }

        [DataMemberAttribute(Name = "Label2Label")]
        [DefaultValue("Lot")]
        public string Label2Label { get; set; }

        [DataMemberAttribute(Name = "Label2Requirement")]
        public RequirementOptions Label2Requirement { get; set; }

        [DataMemberAttribute(Name = "Label3Label")]
        [DefaultValue("User Entry")]
        public string Label3Label { get; set; }

        [DataMemberAttribute(Name = "Label3Requirement")]
        public RequirementOptions Label3Requirement { get; set; }

        [DataMemberAttribute(Name = "Label4Label")]
        [DefaultValue("Custom 1")]
        public string Label4Label { get; set; }

        [DataMemberAttribute(Name = "Label4Requirement")]
        [DefaultValue(RequirementOptions.NotAvailable)]
        public RequirementOptions Label4Requirement { get; set; }

        [DataMemberAttribute(Name = "Label5Label")]
        [DefaultValue("Custom 2")]
        public string Label5Label { get; set; }

        [DataMemberAttribute(Name = "Label5Requirement")]
        [DefaultValue(RequirementOptions.NotAvailable)]
        public RequirementOptions Label5Requirement { get; set; }

        [DataMemberAttribute(Name = "NORM")]
        public bool Normalized { get; set; }

        /// <summary>
        /// Keys p1 to p8 carry no DefaultValue, so a missing one loads as 0.
        /// </summary>
        [DataMemberAttribute(Name = "p1")]
        public double ParticleSize1 { get; set; }

        [DataMemberAttribute(Name = "p2")]
        public double ParticleSize2 { get; set; }

        [DataMemberAttribute(Name = "p3")]
        public double ParticleSize3 { get; set; }

        [DataMemberAttribute(Name = "p4")]
        public double ParticleSize4 { get; set; }

        [DataMemberAttribute(Name = "p5")]
        public double ParticleSize5 { get; set; }

        [DataMemberAttribute(Name = "p6")]
        public double ParticleSize6 { get; set; }

        [DataMemberAttribute(Name = "p7")]
        public double ParticleSize7 { get; set; }

        [DataMemberAttribute(Name = "p8")]
        public double ParticleSize8 { get; set; }

        [DataMemberAttribute(Name = "PRIME")]
        public int Prime { get; set; }

        [DataMemberAttribute(Name = "RATIOENABLE")]
        public bool RatioEnabled { get; set; }

        [DataMemberAttribute(Name = "RATIOMAX")]
        public double RatioMax { get; set; }

        [DataMemberAttribute(Name = "RATIOMIN")]
        public double RatioMin { get; set; }

        public int RecipeId { get; set; }

        [DataMemberAttribute(Name = "ReportAlarmEnable")]
        [DefaultValue(true)]
        public bool ReportAlarmEnable { get; set; }

        [DataMemberAttribute(Name = "ReportEndOfRunEnable")]
        [DefaultValue(true)]
        public bool ReportEndOfRunEnable { get; set; }
        
        [DataMemberAttribute(Name = "ReportHistogramDiffEnable")]
        [DefaultValue(true)]
        public bool ReportHistogramDiffEnable { get; set; }

        [DataMemberAttribute(Name = "ReportHistogramEnable")]
        [DefaultValue(true)]
        public bool ReportHistogramEnable { get; set; }

        [DataMemberAttribute(Name = "ReportModelEnable")]
        [DefaultValue(true)]
        public bool ReportModelEnable { get; set; }

        [DataMemberAttribute(Name = "ReportPrintSettings")]
        [DefaultValue(true)]
        public bool ReportPrintSettings { get; set; }

        [DataMemberAttribute(Name = "ReportRunToRunDataTable")]
        [DefaultValue(true)]
        public bool ReportRunToRunDataTable { get; set; }

        [DataMemberAttribute(Name = "ReportSampleDataTable")]
        [DefaultValue(true)]
        public bool ReportSampleDataTable { get; set; }

        [DataMemberAttribute(Name = "ReportSampleDataTableDiff")]
        [DefaultValue(true)]
        public bool ReportSampleDataTableDiff { get; set; }

        [DataMemberAttribute(Name = "ReportSampleEnable")]
        [DefaultValue(true)]
        public bool ReportSampleEnable { get; set; }

        [DataMemberAttribute(Name = "ReportSerialNumber")]
        [DefaultValue(true)]
        public bool ReportSerialNumber { get; set; }

        [DataMemberAttribute(Name = "ReportSignOffLines")]
        [DefaultValue(true)]
        public bool ReportSignOffLines { get; set; }

        [DataMemberAttribute(Name = "RequestContainerVolume")]
        public bool RequestContainerVolume { get; set; }

        /// <summary>
        /// The only property marked IsRequired: ParseFile throws a FormatException for a non-empty
        /// file without a SAMPLES key, while SetDefaultValues sets it to 5.
        /// </summary>
        [DataMemberAttribute(Name = "SAMPLES", IsRequired = true)]
        [DefaultValue(5)]
        public int Samples { get; set; }

        /// <summary>
        /// The file key is RECIPESETPOINT rather than the property name.
        /// </summary>
        [DataMemberAttribute(Name = "RECIPESETPOINT")]
        public int SetPointHeight { get; set; }

        [DataMemberAttribute(Name = "STANDARD")]
        public string Standard { get; set; }

        [DataMemberAttribute(Name = "STIRRERSPEED")]
        public int StirrerSpeed { get; set; }

        [DataMemberAttribute(Name = "T1ENABLE")]
        public bool T1Enabled { get; set; }

        [DataMemberAttribute(Name = "T2ENABLE")]
        public bool T2Enabled { get; set; }

        [DataMemberAttribute(Name = "T3ENABLE")]
        public bool T3Enabled { get; set; }

        [DataMemberAttribute(Name = "T4ENABLE")]
        public bool T4Enabled { get; set; }

        [DataMemberAttribute(Name = "T5ENABLE")]
        public bool T5Enabled { get; set; }

        [DataMemberAttribute(Name = "T6ENABLE")]
        public bool T6Enabled { get; set; }

        [DataMemberAttribute(Name = "T7ENABLE")]
        public bool T7Enabled { get; set; }

        [DataMemberAttribute(Name = "T8ENABLE")]
        public bool T8Enabled { get; set; }

        /// <summary>
        /// A missing TARE key loads as 0.2.
        /// </summary>
        [DataMemberAttribute(Name = "TARE")]
        [DefaultValue(0.2)]
        public double Tare { get; set; }

        [DataMemberAttribute(Name = "ThresholdCheckEverySample")]
        public bool ThresholdCheckEverySample { get; set; }

        /// <summary>
        /// THRESHOLDn keys load ThresholdMaxn, and TMINn keys below load ThresholdMinn.
        /// </summary>
        [DataMemberAttribute(Name = "THRESHOLD1")]
        public double ThresholdMax1 { get; set; }

        [DataMemberAttribute(Name = "THRESHOLD2")]
        public double ThresholdMax2 { get; set; }

        [DataMemberAttribute(Name = "THRESHOLD3")]
        public double ThresholdMax3 { get; set; }

        [DataMemberAttribute(Name = "THRESHOLD4")]
        public double ThresholdMax4 { get; set; }

        [DataMemberAttribute(Name = "THRESHOLD5")]
        public double ThresholdMax5 { get; set; }

        [DataMemberAttribute(Name = "THRESHOLD6")]
        public double ThresholdMax6 { get; set; }

        [DataMemberAttribute(Name = "THRESHOLD7")]
        public double ThresholdMax7 { get; set; }

        [DataMemberAttribute(Name = "THRESHOLD8")]
        public double ThresholdMax8 { get; set; }

        [DataMemberAttribute(Name = "TMIN1")]
        public double ThresholdMin1 { get; set; }

        [DataMemberAttribute(Name = "TMIN2")]
        public double ThresholdMin2 { get; set; }

        [DataMemberAttribute(Name = "TMIN3")]
        public double ThresholdMin3 { get; set; }

        [DataMemberAttribute(Name = "TMIN4")]
        public double ThresholdMin4 { get; set; }

        [DataMemberAttribute(Name = "TMIN5")]
        public double ThresholdMin5 { get; set; }

        [DataMemberAttribute(Name = "TMIN6")]
        public double ThresholdMin6 { get; set; }

        [DataMemberAttribute(Name = "TMIN7")]
        public double ThresholdMin7 { get; set; }

        [DataMemberAttribute(Name = "TMIN8")]
        public double ThresholdMin8 { get; set; }

        /// <summary>
        /// A missing VOLUME key loads as 1.
        /// </summary>
        [DataMemberAttribute(Name = "VOLUME")]
        [DefaultValue(1)]
        public int Volume { get; set; }

        /// <summary>
        /// All eight ParticleEnabled flags load as true when their keys are absent.
        /// </summary>
        [DataMemberAttribute(Name = "ParticleEnabled1")]
        [DefaultValue(true)]
        public bool ParticleEnabled1 { get; set; }
        [DataMemberAttribute(Name = "ParticleEnabled2")]
        [DefaultValue(true)]
        public bool ParticleEnabled2 { get; set; }
        [DataMemberAttribute(Name = "ParticleEnabled3")]
        [DefaultValue(true)]
        public bool ParticleEnabled3 { get; set; }
        [DataMemberAttribute(Name = "ParticleEnabled4")]
        [DefaultValue(true)]
        public bool ParticleEnabled4 { get; set; }
        [DataMemberAttribute(Name = "ParticleEnabled5")]
        [DefaultValue(true)]
        public bool ParticleEnabled5 { get; set; }
        [DataMemberAttribute(Name = "ParticleEnabled6")]
        [DefaultValue(true)]
        public bool ParticleEnabled6 { get; set; }
        [DataMemberAttribute(Name = "ParticleEnabled7")]
        [DefaultValue(true)]
        public bool ParticleEnabled7 { get; set; }
        [DataMemberAttribute(Name = "ParticleEnabled8")]
        [DefaultValue(true)]
        public bool ParticleEnabled8 { get; set; }

        /// <summary>
        /// Any non-IRecipe argument, null included, sorts this recipe after it. Otherwise the
        /// IRecipe properties are compared in the order reflection lists them, and the first
        /// non-zero result decides: e.g. Samples 5 against 10 gives a negative result if no earlier
        /// property differed. A property whose value here is null or not IComparable is skipped,
        /// and 0 means every compared value matched.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is IRecipe other))
                return 1;

            foreach (var prop in typeof(IRecipe).GetProperties())
            {
                if (prop.GetValue(this) is IComparable thisValue)
                {
                    var result = thisValue.CompareTo(prop.GetValue(other)); 
                    if (result != 0)
                        return result;
                }
            }

            return 0;
        }
       
        /// <summary>
        /// Reads in two passes: first every "[key]=value" line into a dictionary of raw text, then
        /// every DataMember property from that dictionary. An empty file returns before the second
        /// pass, so the object keeps its previous values and the SAMPLES check is not made.
        /// </summary>
        public void ParseFile(FileInfo filePath)
        {
            var props = new Dictionary<string, string>();
            var fileContents = File.ReadLines(filePath.FullName).ToArray();
            // ReadLines gives an array even for an empty file, so this catches only a zero-line
            // file; a file of blank lines goes on and applies the defaults.
            if(fileContents?.Length == 0)
                return;

            foreach(var displayText in fileContents)
            {
                if(string.IsNullOrWhiteSpace(displayText))
                    continue;

                // Lines without '=' give one part and are ignored; for duplicate keys the first
                // line wins.
                var s = displayText.Split('=');
                // Two parts is the plain case, e.g. "[SAMPLES]=5" gives key SAMPLES and text "5";
                // with three or more, e.g. "[p1]=2=3", the else branch keeps "2=3" under p1.
                if (s.Length == 2)
                {
                    
                    var k = s[0].Trim('[', ']');
                    if (!props.ContainsKey(k))
                        props[k] = s[1];               
                }
                else if (s.Length >= 3)
                {
                    //data contains at least one extra equal sign '='
                    //keep this edge case for compatibility with older recipes
                    //where particle sizes and equations are separated by '='
                    var k = s[0].Trim('[', ']');
       
                    //remove the key and its equal sign in front of the value
                    if (!props.ContainsKey(k))
                        props[k] = displayText.Replace(s[0] + "=", "");
                }
            }

            // Each property with a DataMember is filled from its key, or else from its
            // DefaultValue. Properties are visited in reflection order, so a FormatException for a
            // missing required key can leave earlier properties already changed.
            foreach (var prop in typeof(Recipe).GetProperties())
            {
                var attr = (DataMemberAttribute[]) prop.GetCustomAttributes(typeof(DataMemberAttribute), true);
                if (attr.Length == 0)
                    continue;

                if (!(attr[0] is DataMemberAttribute d))
                    continue;

                // Every attribute in this class sets Name, so the property-name fallback matters
                // only for a DataMember added without one.
                var name = d.Name ?? prop.Name;
                
                // DecodeValue turns the raw text into the property's type; AuditTrailEntry uses
                // the same extension for its values.
                if (props.ContainsKey(name ))
                    prop.SetValue(this, props[name].DecodeValue(prop.PropertyType), null);
                else 
                {
                    if(d.IsRequired)
                        throw new FormatException("File is missing a required field: " + name);
                    
                    // With no DefaultValue the lookup gives null, and SetValue with null stores
                    // the type's default, e.g. a missing T1ENABLE becomes false and a missing
                    // STANDARD becomes null.
                    var defaultValue = (DefaultValueAttribute) TypeDescriptor.GetProperties(this)[prop.Name].Attributes[typeof(DefaultValueAttribute)];
                    prop.SetValue(this, defaultValue?.Value, null);
                }
            }
        }

        /// <summary>
        /// Sets every DataMember property to its DefaultValueAttribute, or to 0, false or null where
        /// it has none, as ParseFile does for a key missing from the file.
        /// </summary>
        public void SetDefaultValues()
        {
            foreach (var prop in typeof(Recipe).GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute), true)))
            {
                var defaultValue = (DefaultValueAttribute) TypeDescriptor.GetProperties(this)[prop.Name].Attributes[typeof(DefaultValueAttribute)];
                prop.SetValue(this, defaultValue?.Value, null);
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. Each DataMember property is written as
        /// "[name]=value" in reflection order and formatted with the current culture, so bools
        /// appear as True or False, enums by name and a null string as an empty value. Exceptions
        /// from opening or writing propagate, and true is the only value returned.
        /// </summary>
        public async Task<bool> SaveFile(FileInfo filePat)
        {
            using (var file = filePat.Open(FileMode.Create))
            {
                using (var stream = new StreamWriter(file))
                {
                    var props = typeof(Recipe).GetProperties();

                    foreach (var prop in props)
                    {
                        //only properties with a DataMemberAttribute are written
                        var attr = (DataMemberAttribute[]) prop.GetCustomAttributes(typeof(DataMemberAttribute), true);
                        
                        if (attr.Length == 0)
                            continue;

                        if (!(attr[0] is DataMemberAttribute d))
                            continue;
                            
                        var name = d.Name ?? prop.Name;
                        // A value holding '=' is read back whole by ParseFile's multi-part branch,
                        // because no key name contains '=' and the key always ends at the first
                        // one.
                        await stream.WriteLineAsync($"[{name}]={prop.GetValue(this)}");  
                    }
                    
                    await stream.FlushAsync();
                    stream.Close();
                }
                file.Close();
            }
            return true;
        }
    }
}
