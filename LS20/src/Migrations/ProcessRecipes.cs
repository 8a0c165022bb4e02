/*
 * Copies recipes from `.rcp` files into the Recipes table while this migration's Up runs, and only
 * when `ImportRecipes.NeedsRecipeImport` is true. Each file is parsed into a `Recipe` object,
 * named after the file, and written as one row with a parameterized SQLite INSERT. The insert runs
 * on a connection taken from a fresh `LsDatabase` context, not through the `migrationBuilder`. The
 * column names it writes are the ones the partial class's target model declares for the Recipes
 * table. Down does nothing, so rows added here stay when the migration is reverted.
 */
using LS20.Models.Database;
using LS20.Models.Recipe;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System.IO;

namespace LS20.Migrations
{
    [DbContext(typeof(LsDatabase))]
    [Migration("20200123182205_ProcessRecipes")]
    public partial class ProcessRecipes : Migration
    {
        /// <summary>
        /// Writes rows directly instead of adding operations to `migrationBuilder`, so each INSERT
        /// executes at the moment Up is called. No transaction wraps the inserts, so each one
        /// stands on its own: if a later file throws while parsing or inserting, the exception
        /// leaves Up and the rows already inserted remain.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // When the flag is false, Up adds nothing and the migration still counts as applied.
            // Because EF Core records applied migration ids, the import is not retried on a later
            // run.
            if (ImportRecipes.NeedsRecipeImport)
            {                
                // The two using blocks dispose the connection first and then the context, even
                // when an exception escapes the loop. The connection comes from the context, so it
                // points at whatever database `LsDatabase` is configured for.
                using (LsDatabase database = new LsDatabase())
                using (var connection = database.Database.GetDbConnection())
                   
                {                    
                    // `GetDbConnection` hands back the context's connection unopened, and
                    // `ExecuteNonQuery` needs an open one. The connection is opened once here and
                    // reused for every file.
                    connection.Open();
                    // A missing folder is not an error: the block is skipped and the migration
                    // completes with no recipes added. An existing but empty folder gives the same
                    // result.
                    if (Directory.Exists(ImportRecipes.RecipesFolder))
                    {                       
                        // Only files matching `*.rcp` directly in the folder are read. Subfolders
                        // are not searched, and the files are processed in the order the file
                        // system lists them.
                        foreach (FileInfo file in new DirectoryInfo(ImportRecipes.RecipesFolder).EnumerateFiles(@"*.rcp"))
                        {                        
                            // A new `Recipe` per file keeps values parsed from one file from
                            // carrying over into the next row.
                            Recipe recipe = new Recipe();
                            recipe.ParseFile(file);
                            // The display name is set after parsing, so it replaces any name
                            // `ParseFile` may have assigned. For example, a file called `Water
                            // Test.rcp` is stored with DisplayName "Water Test".
                            recipe.DisplayName = Path.GetFileNameWithoutExtension(file.Name);

                            // Each file gets its own command, so the parameter collection starts
                            // empty for every row. Reusing one command would add duplicate
                            // parameter names.
                            using (var insertCommand = connection.CreateCommand())
                            {
                                // `RecipeId` is left out of the column list so SQLite assigns it,
                                // matching `ValueGeneratedOnAdd` in the model. Every `@name`
                                // placeholder here must have a parameter with the same name added
                                // below. Adding a column means changing the column list, the
                                // VALUES list and the parameters together.
                                insertCommand.CommandText = @"INSERT INTO Recipes (Average,BatchIdRequirement,CompareRuns,Cumulative,DilutionFactor,DiscardFirstSample,DisplayName,DisplayTwoHistograms,Dividend,Divisor,IgnoreParticleSizes,IgnorePlatformHeight,LotIdRequirement,Normalized,ParticleSize1,ParticleSize2,ParticleSize3,ParticleSize4,ParticleSize5,ParticleSize6,ParticleSize7,ParticleSize8,Prime,RatioEnabled,RatioMax,RatioMin,ReportAlarmEnable,ReportEndOfRunEnable,ReportHistogramDiffEnable,ReportHistogramEnable,ReportModelEnable,ReportPrintSettings,ReportRunToRunDataTable,ReportSampleDataTable,ReportSampleDataTableDiff,ReportSampleEnable,ReportSerialNumber,ReportSignOffLines,RequestContainerVolume,Samples,SetPointHeight,Standard,StirrerSpeed,T1Enabled,T2Enabled,T3Enabled,T4Enabled,T5Enabled,T6Enabled,T7Enabled,T8Enabled,Tare,ThresholdCheckEverySample,ThresholdMax1,ThresholdMax2,ThresholdMax3,ThresholdMax4,ThresholdMax5,ThresholdMax6,ThresholdMax7,ThresholdMax8,ThresholdMin1,ThresholdMin2,ThresholdMin3,ThresholdMin4,ThresholdMin5,ThresholdMin6,ThresholdMin7,ThresholdMin8,UserInputRequirement,Volume) VALUES (@Average,@BatchIdRequirement,@CompareRuns,@Cumulative,@DilutionFactor,@DiscardFirstSample,@DisplayName,@DisplayTwoHistograms,@Dividend,@Divisor,@IgnoreParticleSizes,@IgnorePlatformHeight,@LotIdRequirement,@Normalized,@ParticleSize1,@ParticleSize2,@ParticleSize3,@ParticleSize4,@ParticleSize5,@ParticleSize6,@ParticleSize7,@ParticleSize8,@Prime,@RatioEnabled,@RatioMax,@RatioMin,@ReportAlarmEnable,@ReportEndOfRunEnable,@ReportHistogramDiffEnable,@ReportHistogramEnable,@ReportModelEnable,@ReportPrintSettings,@ReportRunToRunDataTable,@ReportSampleDataTable,@ReportSampleDataTableDiff,@ReportSampleEnable,@ReportSerialNumber,@ReportSignOffLines,@RequestContainerVolume,@Samples,@SetPointHeight,@Standard,@StirrerSpeed,@T1Enabled,@T2Enabled,@T3Enabled,@T4Enabled,@T5Enabled,@T6Enabled,@T7Enabled,@T8Enabled,@Tare,@ThresholdCheckEverySample,@ThresholdMax1,@ThresholdMax2,@ThresholdMax3,@ThresholdMax4,@ThresholdMax5,@ThresholdMax6,@ThresholdMax7,@ThresholdMax8,@ThresholdMin1,@ThresholdMin2,@ThresholdMin3,@ThresholdMin4,@ThresholdMin5,@ThresholdMin6,@ThresholdMin7,@ThresholdMin8,@UserInputRequirement,@Volume)";
                                // Booleans, ints and doubles are passed straight through as
                                // values; the SQLite provider stores them in its own integer and
                                // real types.
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Average", recipe.Average));
                                // The table column and the recipe property have different names
                                // here: `BatchIdRequirement` is filled from `Label1Requirement`.
                                // The target model marks this column `IsRequired`.
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@BatchIdRequirement", recipe.Label1Requirement));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@CompareRuns", recipe.CompareRuns));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Cumulative", recipe.Cumulative));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@DilutionFactor", recipe.DilutionFactor));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@DiscardFirstSample", recipe.DiscardFirstSample));
                                // A null `DisplayName` is turned into `DBNull.Value`, which is how
                                // ADO.NET parameters carry SQL NULL. The `object` cast is needed
                                // so both operands of `??` share a type.
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@DisplayName", (object)recipe.DisplayName ?? System.DBNull.Value));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@DisplayTwoHistograms", recipe.DisplayTwoHistograms));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Dividend", recipe.Dividend));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Divisor", recipe.Divisor));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@IgnoreParticleSizes", recipe.IgnoreParticleSizes));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@IgnorePlatformHeight", recipe.IgnorePlatformHeight));
                                // `LotIdRequirement` is filled from `Label2Requirement`; the
                                // target model marks it `IsRequired` as well.
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@LotIdRequirement", recipe.Label2Requirement));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Normalized", recipe.Normalized));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ParticleSize1", recipe.ParticleSize1));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ParticleSize2", recipe.ParticleSize2));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ParticleSize3", recipe.ParticleSize3));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ParticleSize4", recipe.ParticleSize4));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ParticleSize5", recipe.ParticleSize5));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ParticleSize6", recipe.ParticleSize6));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ParticleSize7", recipe.ParticleSize7));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ParticleSize8", recipe.ParticleSize8));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Prime", recipe.Prime));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@RatioEnabled", recipe.RatioEnabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@RatioMax", recipe.RatioMax));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@RatioMin", recipe.RatioMin));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportAlarmEnable", recipe.ReportAlarmEnable));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportEndOfRunEnable", recipe.ReportEndOfRunEnable));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportHistogramDiffEnable", recipe.ReportHistogramDiffEnable));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportHistogramEnable", recipe.ReportHistogramEnable));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportModelEnable", recipe.ReportModelEnable));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportPrintSettings", recipe.ReportPrintSettings));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportRunToRunDataTable", recipe.ReportRunToRunDataTable));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportSampleDataTable", recipe.ReportSampleDataTable));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportSampleDataTableDiff", recipe.ReportSampleDataTableDiff));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportSampleEnable", recipe.ReportSampleEnable));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportSerialNumber", recipe.ReportSerialNumber));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportSignOffLines", recipe.ReportSignOffLines));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@RequestContainerVolume", recipe.RequestContainerVolume));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Samples", recipe.Samples));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@SetPointHeight", recipe.SetPointHeight));
                                // `Standard`, like `DisplayName`, maps a null string to SQL NULL
                                // through `DBNull.Value`. The model does not mark this column as
                                // required.
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Standard", (object)recipe.Standard ?? System.DBNull.Value));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@StirrerSpeed", recipe.StirrerSpeed));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@T1Enabled", recipe.T1Enabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@T2Enabled", recipe.T2Enabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@T3Enabled", recipe.T3Enabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@T4Enabled", recipe.T4Enabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@T5Enabled", recipe.T5Enabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@T6Enabled", recipe.T6Enabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@T7Enabled", recipe.T7Enabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@T8Enabled", recipe.T8Enabled));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Tare", recipe.Tare));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdCheckEverySample", recipe.ThresholdCheckEverySample));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMax1", recipe.ThresholdMax1));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMax2", recipe.ThresholdMax2));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMax3", recipe.ThresholdMax3));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMax4", recipe.ThresholdMax4));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMax5", recipe.ThresholdMax5));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMax6", recipe.ThresholdMax6));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMax7", recipe.ThresholdMax7));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMax8", recipe.ThresholdMax8));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMin1", recipe.ThresholdMin1));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMin2", recipe.ThresholdMin2));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMin3", recipe.ThresholdMin3));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMin4", recipe.ThresholdMin4));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMin5", recipe.ThresholdMin5));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMin6", recipe.ThresholdMin6));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMin7", recipe.ThresholdMin7));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ThresholdMin8", recipe.ThresholdMin8));
                                // `UserInputRequirement` is filled from `Label3Requirement`, the
                                // third of the required label columns in the model.
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@UserInputRequirement", recipe.Label3Requirement));
                                insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@Volume", recipe.Volume));

                                // Runs the single-row INSERT immediately. Without an explicit
                                // transaction, SQLite commits each row on its own.
                                insertCommand.ExecuteNonQuery();

                            }                            
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Reverting this migration leaves the imported recipe rows in place, because no delete is
        /// done here.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // nothing to do here
        }
    }
}
