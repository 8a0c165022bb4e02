/*
 * This Entity Framework Core context works on a SQLite file kept under the machine-wide
 * application data folder. Open creates the context and, if asked, deletes the database first. It
 * then applies migrations and makes sure a settings entry exists. If any of these steps throws,
 * Open returns null. The model uses lazy-loading proxies, puts Report and ReportData in one
 * Reports table, and stores the five recipe label requirements as text.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using LS20.Enums;
using LS20.Models.Recipe;
using LS20.Models.Report;
using LS20.Models.Users;
using LS20.ViewModels;
using Microsoft.EntityFrameworkCore;
using NLog;

namespace LS20.Models.Database
{
    public partial class LsDatabase : DbContext
    {
        /// <summary>
        /// The subfolder is joined with a backslash, giving a Windows-style path. ConnectionString
        /// puts lsDatabase.db in that folder.
        /// </summary>
        public static readonly string AppDataPath = Environment.GetFolderPath(
                                                        Environment.SpecialFolder.CommonApplicationData) +
                                                    @"\EvriVia\LS Series Batch Sampler";

        public static readonly string ConnectionString = "Data Source=" + AppDataPath + "\\lsDatabase.db";
        public DbSet<AuditTrailEntry> AuditTrail { get; set; } = null!;

        public DbSet<User> Users { get; set; }

        public DbSet<Recipe.Recipe> Recipes { get; set; } = null!;

        public DbSet<LS20.Models.Report.Report> Reports { get; set; } = null!;

        private DbSet<AppSettings> Settings { get; set; } = null!;

        public static LsDatabase Open(bool wipeDatabase = false)
        {
            var ret = new LsDatabase();

            try
            {
                if (wipeDatabase)
                {
                    ret.Database.EnsureDeleted();
                    // After deleting, the folder is recreated so Migrate has a place to create the
                    // new file.
                    Directory.CreateDirectory(AppDataPath);
                    // After this point we will have a fresh database to work with
                }

                // Migrate creates the database if it is missing and applies any pending
                // migrations. This must run before AppSettings is read.
                ret.Database.Migrate();

                // Ensure we have settings
                if (ret.AppSettings == null)
                {
                    ret.AppSettings = AppSettings.CreateDefault();
                    ret.SaveChanges();
                }
            }
            catch
            {
                // Any failure, including one during a wipe, disposes the context and returns null,
                // so callers must check the result for null.
                ret.Dispose();
                ret = null;
            }

            return ret;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder
                .UseLazyLoadingProxies()
                .UseSqlite(ConnectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Report and ReportData share the Reports table in a one-to-one link. ReportData's Id
            // is also its foreign key to Report.
            modelBuilder.Entity<Report.Report>(e =>
            {
                e.ToTable("Reports");

                e.HasOne(r => r.ReportData)
                    .WithOne()
                    .HasForeignKey<ReportData>(r => r.Id);
            });
            modelBuilder.Entity<ReportData>(e =>
            {
                e.ToTable("Reports");

                // ReportData's key is stored in the ReportId column, which is the column the
                // shared table is keyed by.
                e.Property(r => r.Id).HasColumnName("ReportId");
            });

            // Each of the five label requirement properties is converted to a string for storage.
            modelBuilder.Entity<Recipe.Recipe>()
                .Property(recipe => recipe.Label1Requirement)
                .HasConversion<string>();

            modelBuilder.Entity<Recipe.Recipe>()
                .Property(recipe => recipe.Label2Requirement)
                .HasConversion<string>();

            modelBuilder.Entity<Recipe.Recipe>()
                .Property(recipe => recipe.Label3Requirement)
                .HasConversion<string>();

            modelBuilder.Entity<Recipe.Recipe>()
                .Property(recipe => recipe.Label4Requirement)
                .HasConversion<string>();

            modelBuilder.Entity<Recipe.Recipe>()
                .Property(recipe => recipe.Label5Requirement)
                .HasConversion<string>();
        }
    }
}
