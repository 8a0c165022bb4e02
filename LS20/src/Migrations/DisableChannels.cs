/*
 * Adds eight non-nullable boolean columns, numbered 1 through 8, to the Recipes table when the
 * migration is applied, and removes the same eight when it is rolled back. Entity Framework Core's
 * migration machinery runs Up and Down, so Down must undo exactly what Up creates; a column added
 * in one but not dropped in the other would leave the schema out of step after a rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace LS20.Migrations
{
    /// <inheritdoc />
    public partial class DisableChannels : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is not nullable, rows already in Recipes need a value; the
            // default of true fills them, so every existing recipe starts with this flag set.
            migrationBuilder.AddColumn<bool>(
                name: "ParticleEnabled1",
                table: "Recipes",
                nullable: false,
                defaultValue: true);

            migrationBuilder.AddColumn<bool>(
                name: "ParticleEnabled2",
                table: "Recipes",
                nullable: false,
                defaultValue: true);

            migrationBuilder.AddColumn<bool>(
                name: "ParticleEnabled3",
                table: "Recipes",
                nullable: false,
                defaultValue: true);

            migrationBuilder.AddColumn<bool>(
                name: "ParticleEnabled4",
                table: "Recipes",
                nullable: false,
                defaultValue: true);

            migrationBuilder.AddColumn<bool>(
                name: "ParticleEnabled5",
                table: "Recipes",
                nullable: false,
                defaultValue: true);

            migrationBuilder.AddColumn<bool>(
                name: "ParticleEnabled6",
                table: "Recipes",
                nullable: false,
                defaultValue: true);

            migrationBuilder.AddColumn<bool>(
                name: "ParticleEnabled7",
                table: "Recipes",
                nullable: false,
                defaultValue: true);

            // The eighth column follows the same pattern as the first seven; only the numeric
            // suffix in the name differs.
            migrationBuilder.AddColumn<bool>(
                name: "ParticleEnabled8",
                table: "Recipes",
                nullable: false,
                defaultValue: true);

        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards whatever was stored; reapplying Up afterwards brings the columns
            // back with every row reset to true.
            migrationBuilder.DropColumn(
                name: "ParticleEnabled1",
                table: "Recipes");

            migrationBuilder.DropColumn(
                name: "ParticleEnabled2",
                table: "Recipes");

            migrationBuilder.DropColumn(
                name: "ParticleEnabled3",
                table: "Recipes");

            migrationBuilder.DropColumn(
                name: "ParticleEnabled4",
                table: "Recipes");

            migrationBuilder.DropColumn(
                name: "ParticleEnabled5",
                table: "Recipes");

            migrationBuilder.DropColumn(
                name: "ParticleEnabled6",
                table: "Recipes");

            migrationBuilder.DropColumn(
                name: "ParticleEnabled7",
                table: "Recipes");

            migrationBuilder.DropColumn(
                name: "ParticleEnabled8",
                table: "Recipes");

        }
    }
}
