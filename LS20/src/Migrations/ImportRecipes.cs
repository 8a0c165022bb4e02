/*
 * An Entity Framework Core migration that adds the Recipes table to the SQLite database behind
 * LsDatabase. Up queues the table creation and then raises a static flag, NeedsRecipeImport, which
 * is shared process-wide state that other code can read to decide whether recipes should be
 * imported into the new table. Down drops the table again. BuildTargetModel describes the whole
 * model as it stands once this migration is applied: settings, audit trail, users and recipes.
 * Entity Framework compares this snapshot with later models to work out what changed, so the
 * recipe columns here must agree with the ones created in Up.
 */
using LS20.Models.Database;
using LS20.Models.Recipe;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Sqlite;
using System;

namespace LS20.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to LsDatabase. Entity Framework applies
    /// migrations in the sort order of their Migration ids, so this id fixes where the Recipes
    /// table appears in the upgrade sequence.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20200122182205_ImportRecipes")]
    public class ImportRecipes : Migration
    {
        /// <summary>
        /// This static field is computed once, when the type is first used. It appends a
        /// backslash-separated relative path to the machine-wide common application data folder, so
        /// the separators assume a Windows path layout. For example, a common data folder of
        /// C:\ProgramData yields C:\ProgramData followed by the vendor and product subfolders,
        /// ending in Recipes.
        /// </summary>
        public static readonly string RecipesFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + @"\EvriVia\LS Series Batch Sampler\Recipes";
        /// <summary>
        /// This static flag is false by default and is set only by Up; nothing here resets it.
        /// Entity Framework records applied migrations in its history table, so Up does not run
        /// again on later starts. The flag is therefore true only in the process that ran this
        /// migration, and it is not stored anywhere.
        /// </summary>
        public static bool NeedsRecipeImport { get; set; }


        /// <summary>
        /// Up builds the forward step. The builder records operations rather than executing them at
        /// once, so the SQL runs after this method returns.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Value-typed columns are non-nullable, as are the three requirement strings.
            // DisplayName and Standard are the only nullable columns. The Sqlite:Autoincrement
            // annotation makes SQLite declare RecipeId as AUTOINCREMENT, so ids from deleted rows
            // are not handed out again. Any column added, removed or retyped here must be mirrored
            // in the Recipe entity in BuildTargetModel, or the next generated migration will try
            // to reconcile the difference.
            migrationBuilder.CreateTable(
                name: "Recipes",
                columns: table => new
                {
                    RecipeId = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    DisplayName = table.Column<string>(nullable: true),
                    Average = table.Column<bool>(nullable: false),
                    BatchIdRequirement = table.Column<string>(nullable: false),
                    CompareRuns = table.Column<bool>(nullable: false),
                    Cumulative = table.Column<bool>(nullable: false),
                    DilutionFactor = table.Column<double>(nullable: false),
                    DiscardFirstSample = table.Column<bool>(nullable: false),
                    DisplayTwoHistograms = table.Column<bool>(nullable: false),
                    Dividend = table.Column<int>(nullable: false),
                    Divisor = table.Column<int>(nullable: false),
                    IgnoreParticleSizes = table.Column<bool>(nullable: false),
                    IgnorePlatformHeight = table.Column<bool>(nullable: false),
                    LotIdRequirement = table.Column<string>(nullable: false),
                    Normalized = table.Column<bool>(nullable: false),
                    ParticleSize1 = table.Column<double>(nullable: false),
                    ParticleSize2 = table.Column<double>(nullable: false),
                    ParticleSize3 = table.Column<double>(nullable: false),
                    ParticleSize4 = table.Column<double>(nullable: false),
                    ParticleSize5 = table.Column<double>(nullable: false),
                    ParticleSize6 = table.Column<double>(nullable: false),
                    ParticleSize7 = table.Column<double>(nullable: false),
                    ParticleSize8 = table.Column<double>(nullable: false),
                    Prime = table.Column<int>(nullable: false),
                    RatioEnabled = table.Column<bool>(nullable: false),
                    RatioMax = table.Column<double>(nullable: false),
                    RatioMin = table.Column<double>(nullable: false),
                    ReportAlarmEnable = table.Column<bool>(nullable: false),
                    ReportEndOfRunEnable = table.Column<bool>(nullable: false),
                    ReportHistogramDiffEnable = table.Column<bool>(nullable: false),
                    ReportHistogramEnable = table.Column<bool>(nullable: false),
                    ReportModelEnable = table.Column<bool>(nullable: false),
                    ReportPrintSettings = table.Column<bool>(nullable: false),
                    ReportRunToRunDataTable = table.Column<bool>(nullable: false),
                    ReportSampleDataTable = table.Column<bool>(nullable: false),
                    ReportSampleDataTableDiff = table.Column<bool>(nullable: false),
                    ReportSampleEnable = table.Column<bool>(nullable: false),
                    ReportSerialNumber = table.Column<bool>(nullable: false),
                    ReportSignOffLines = table.Column<bool>(nullable: false),
                    RequestContainerVolume = table.Column<bool>(nullable: false),
                    Samples = table.Column<int>(nullable: false),
                    SetPointHeight = table.Column<int>(nullable: false),
                    Standard = table.Column<string>(nullable: true),
                    StirrerSpeed = table.Column<int>(nullable: false),
                    T1Enabled = table.Column<bool>(nullable: false),
                    T2Enabled = table.Column<bool>(nullable: false),
                    T3Enabled = table.Column<bool>(nullable: false),
                    T4Enabled = table.Column<bool>(nullable: false),
                    T5Enabled = table.Column<bool>(nullable: false),
                    T6Enabled = table.Column<bool>(nullable: false),
                    T7Enabled = table.Column<bool>(nullable: false),
                    T8Enabled = table.Column<bool>(nullable: false),
                    Tare = table.Column<double>(nullable: false),
                    ThresholdCheckEverySample = table.Column<bool>(nullable: false),
                    ThresholdMax1 = table.Column<double>(nullable: false),
                    ThresholdMax2 = table.Column<double>(nullable: false),
                    ThresholdMax3 = table.Column<double>(nullable: false),
                    ThresholdMax4 = table.Column<double>(nullable: false),
                    ThresholdMax5 = table.Column<double>(nullable: false),
                    ThresholdMax6 = table.Column<double>(nullable: false),
                    ThresholdMax7 = table.Column<double>(nullable: false),
                    ThresholdMax8 = table.Column<double>(nullable: false),
                    ThresholdMin1 = table.Column<double>(nullable: false),
                    ThresholdMin2 = table.Column<double>(nullable: false),
                    ThresholdMin3 = table.Column<double>(nullable: false),
                    ThresholdMin4 = table.Column<double>(nullable: false),
                    ThresholdMin5 = table.Column<double>(nullable: false),
                    ThresholdMin6 = table.Column<double>(nullable: false),
                    ThresholdMin7 = table.Column<double>(nullable: false),
                    ThresholdMin8 = table.Column<double>(nullable: false),
                    UserInputRequirement = table.Column<string>(nullable: false),
                    Volume = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The table's single primary key is named PK_Recipes and covers only RecipeId,
                    // which the autoincrement column fills in on insert.
                    table.PrimaryKey("PK_Recipes", x => x.RecipeId);
                });
            // This line runs when the CreateTable operation has been queued, not after the table
            // exists. Code reading the flag should therefore wait until the migration has actually
            // been applied before inserting recipes.
            NeedsRecipeImport = true;
        }
        /// <summary>
        /// Down removes the table and every recipe row in it, leaving the other tables untouched.
        /// It does not clear NeedsRecipeImport, so a flag raised earlier in the same process stays
        /// true.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This must name the same table that Up created. Otherwise the reverse step fails, or
            // it drops a different table.
            migrationBuilder.DropTable(
                name: "Recipes");
        }

        /// <summary>
        /// The snapshot names each entity by its full type name as a string, so this migration
        /// stays valid even if the model classes are later renamed or changed.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The annotation records the Entity Framework build that produced this snapshot. It is
            // metadata only and does not alter the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // The application settings entity maps to the lowercase table "settings". Its integer
            // key is generated by the database on insert.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
                {
                    // ValueGeneratedOnAdd means inserts leave AppSettingsId for the database to
                    // assign, rather than sending the value from the entity.
                    b.Property<int>("AppSettingsId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AllowUsersToEnterAuditTrailLogs");

                    b.Property<string>("ConnectionString");

                    b.Property<string>("LoadedRecipe");

                    b.Property<int>("LogOutTime");

                    b.Property<int>("MaxPasswordAge");

                    b.Property<int>("MinPasswordLength");

                    b.Property<string>("RecipeDirectory");

                    b.Property<string>("ReportDirectory");

                    b.Property<int>("StirSpeedLowerLimit");

                    b.Property<int>("StirSpeedUpperLimit");

                    b.Property<bool>("UsersEnabled");

                    b.HasKey("AppSettingsId");

                    // The table name is given explicitly here, so renaming the entity class would
                    // not rename the table.
                    b.ToTable("settings");
                });

            // Each audit trail entry stores its Message as an integer rather than as text, plus a
            // timestamp, a user string and a values string. The entity maps to the AuditTrail
            // table.
            modelBuilder.Entity("LS20.Models.Database.AuditTrailEntry", b =>
                {
                    b.Property<int>("AuditTrailEntryId")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Message");

                    b.Property<DateTime>("Timestamp");

                    b.Property<string>("User");

                    b.Property<string>("Values");

                    b.HasKey("AuditTrailEntryId");

                    b.ToTable("AuditTrail");
                });

            // The user names and Username are limited to 25 characters, while Password has no
            // length limit. The entity maps to the Users table, keyed by a database-generated
            // UserId.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("BuiltInUser");

                    // HasMaxLength(25) is model metadata. SQLite itself does not enforce declared
                    // text lengths, so any 25-character check depends on validation outside the
                    // database.
                    b.Property<string>("FirstName")
                        .HasMaxLength(25);

                    b.Property<DateTime>("LastLogin");

                    b.Property<string>("LastName")
                        .HasMaxLength(25);

                    b.Property<string>("Password");

                    b.Property<DateTime>("PasswordDate");

                    b.Property<int>("UserLevel");

                    b.Property<string>("Username")
                        .HasMaxLength(25);

                    b.HasKey("UserId");

                    b.ToTable("Users");
                });

            // This entity must describe exactly the columns created in Up. Its only IsRequired
            // strings are BatchIdRequirement, LotIdRequirement and UserInputRequirement, which
            // correspond to the nullable: false string columns there.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
                {
                    b.Property<int>("RecipeId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Average");

                    // IsRequired matches the nullable: false column in Up. Saving a recipe whose
                    // BatchIdRequirement is null fails when the database rejects the null value.
                    b.Property<string>("BatchIdRequirement")
                        .IsRequired();

                    b.Property<bool>("CompareRuns");

                    b.Property<bool>("Cumulative");

                    b.Property<double>("DilutionFactor");

                    b.Property<bool>("DiscardFirstSample");

                    b.Property<string>("DisplayName");

                    b.Property<bool>("DisplayTwoHistograms");

                    b.Property<int>("Dividend");

                    b.Property<int>("Divisor");

                    b.Property<bool>("IgnoreParticleSizes");

                    b.Property<bool>("IgnorePlatformHeight");

                    b.Property<string>("LotIdRequirement")
                        .IsRequired();

                    b.Property<bool>("Normalized");

                    b.Property<double>("ParticleSize1");

                    b.Property<double>("ParticleSize2");

                    b.Property<double>("ParticleSize3");

                    b.Property<double>("ParticleSize4");

                    b.Property<double>("ParticleSize5");

                    b.Property<double>("ParticleSize6");

                    b.Property<double>("ParticleSize7");

                    b.Property<double>("ParticleSize8");

                    b.Property<int>("Prime");

                    b.Property<bool>("RatioEnabled");

                    b.Property<double>("RatioMax");

                    b.Property<double>("RatioMin");

                    b.Property<bool>("ReportAlarmEnable");

                    b.Property<bool>("ReportEndOfRunEnable");

                    b.Property<bool>("ReportHistogramDiffEnable");

                    b.Property<bool>("ReportHistogramEnable");

                    b.Property<bool>("ReportModelEnable");

                    b.Property<bool>("ReportPrintSettings");

                    b.Property<bool>("ReportRunToRunDataTable");

                    b.Property<bool>("ReportSampleDataTable");

                    b.Property<bool>("ReportSampleDataTableDiff");

                    b.Property<bool>("ReportSampleEnable");

                    b.Property<bool>("ReportSerialNumber");

                    b.Property<bool>("ReportSignOffLines");

                    b.Property<bool>("RequestContainerVolume");

                    b.Property<int>("Samples");

                    b.Property<int>("SetPointHeight");

                    // Standard carries no IsRequired, matching its nullable column in Up, so a
                    // recipe may be saved without a standard.
                    b.Property<string>("Standard");

                    b.Property<int>("StirrerSpeed");

                    b.Property<bool>("T1Enabled");

                    b.Property<bool>("T2Enabled");

                    b.Property<bool>("T3Enabled");

                    b.Property<bool>("T4Enabled");

                    b.Property<bool>("T5Enabled");

                    b.Property<bool>("T6Enabled");

                    b.Property<bool>("T7Enabled");

                    b.Property<bool>("T8Enabled");

                    b.Property<double>("Tare");

                    b.Property<bool>("ThresholdCheckEverySample");

                    b.Property<double>("ThresholdMax1");

                    b.Property<double>("ThresholdMax2");

                    b.Property<double>("ThresholdMax3");

                    b.Property<double>("ThresholdMax4");

                    b.Property<double>("ThresholdMax5");

                    b.Property<double>("ThresholdMax6");

                    b.Property<double>("ThresholdMax7");

                    b.Property<double>("ThresholdMax8");

                    b.Property<double>("ThresholdMin1");

                    b.Property<double>("ThresholdMin2");

                    b.Property<double>("ThresholdMin3");

                    b.Property<double>("ThresholdMin4");

                    b.Property<double>("ThresholdMin5");

                    b.Property<double>("ThresholdMin6");

                    b.Property<double>("ThresholdMin7");

                    b.Property<double>("ThresholdMin8");

                    // The last of the three required strings, matching its nullable: false column
                    // in Up.
                    b.Property<string>("UserInputRequirement")
                        .IsRequired();

                    b.Property<int>("Volume");

                    // RecipeId is the key here as well, consistent with the PK_Recipes constraint
                    // created in Up.
                    b.HasKey("RecipeId");

                    // The table name must equal the one passed to CreateTable and DropTable.
                    // Otherwise the snapshot would describe a table that this migration never
                    // creates.
                    b.ToTable("Recipes");
                });
#pragma warning restore 612, 618
        }
    }
}
