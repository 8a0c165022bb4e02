/*
 * Creates the settings, AuditTrail and Users tables as an Entity Framework Core migration on
 * SQLite. Up creates the tables, Down drops them, and BuildTargetModel describes the model as it
 * stands after this step, so the tooling can compare it with later models. No foreign keys link
 * the tables, so the order of creating and dropping them does not matter. The Migration
 * attribute's id is what EF Core orders migrations by and records once this step has been applied.
 */
using LS20.Models.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace LS20.Migrations
{
    /// <summary>
    /// The first migration: the settings, audit trail and user tables that the later migrations
    /// alter, as ImportRecipes' target model describes them.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20200121182205_InitialCreate")]
    public class InitialCreate : Migration
    {
        /// <summary>
        /// Every table gets an autoincrement integer key. Non-nullable bool, int and DateTime
        /// columns must have a value in every row, and all string columns allow null.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Holds application-wide options. This migration adds no seed row, so the table starts
            // out empty.
            migrationBuilder.CreateTable(
                name: "settings",
                columns: table => new
                {
                    AppSettingsId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AllowUsersToEnterAuditTrailLogs = table.Column<bool>(nullable: false),
                    ConnectionString = table.Column<string>(nullable: true),
                    LoadedRecipe = table.Column<string>(nullable: true),
                    LogOutTime = table.Column<int>(nullable: false),
                    MaxPasswordAge = table.Column<int>(nullable: false),
                    MinPasswordLength = table.Column<int>(nullable: false),
                    RecipeDirectory = table.Column<string>(nullable: true),
                    ReportDirectory = table.Column<string>(nullable: true),
                    StirSpeedLowerLimit = table.Column<int>(nullable: false),
                    StirSpeedUpperLimit = table.Column<int>(nullable: false),
                    UsersEnabled = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    // The key column is the autoincrement AppSettingsId, so new rows get their id
                    // from SQLite rather than from the caller.
                    table.PrimaryKey("PK_settings", x => x.AppSettingsId);
                });

            // Message is stored as an integer, not as text. The free-form details go in the
            // nullable Values string.
            migrationBuilder.CreateTable(
                name: "AuditTrail",
                columns: table => new
                {
                    AuditTrailEntryId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Message = table.Column<int>(nullable: false),
                    Timestamp = table.Column<DateTime>(nullable: false),
                    User = table.Column<string>(nullable: true),
                    Values = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AuditTrail", x => x.AuditTrailEntryId);
                });

            // The 25-character limit on the names is part of the model. SQLite stores strings as
            // TEXT and does not itself reject longer values.
            migrationBuilder.CreateTable(
                name: "Users",
                columns: table => new
                {
                    UserId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    BuiltInUser = table.Column<bool>(nullable: false),
                    FirstName = table.Column<string>(maxLength: 25, nullable: true),
                    LastLogin = table.Column<DateTime>(nullable: false),
                    LastName = table.Column<string>(maxLength: 25, nullable: true),
                    Password = table.Column<string>(nullable: true),
                    PasswordDate = table.Column<DateTime>(nullable: false),
                    UserLevel = table.Column<int>(nullable: false),
                    Username = table.Column<string>(maxLength: 25, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Users", x => x.UserId);
                });
        }

        /// <summary>
        /// Reverting this migration drops all three tables along with any rows in them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "settings");
            migrationBuilder.DropTable(name: "AuditTrail");
            migrationBuilder.DropTable(name: "Users");
        }

        /// <summary>
        /// This must describe exactly the schema that Up creates. Entities are named by full type
        /// name strings, so renaming a model class does not change what this snapshot refers to.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // ValueGeneratedOnAdd on the key matches the autoincrement annotation in Up, so EF
            // Core leaves the id for the database to assign on insert.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
                {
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

                    // Naming the key explicitly here matches the PK_settings constraint built in
                    // Up.
                    b.HasKey("AppSettingsId");

                    b.ToTable("settings");
                });

            // The property types here mirror the AuditTrail columns in Up, including the integer
            // Message.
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

            // The HasMaxLength calls mirror the maxLength of 25 given to the three name columns in
            // Up.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("BuiltInUser");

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
        }
    }
}
