/*
 * Moves the Recipes and Reports tables from fixed Batch, Lot and User Entry fields to five
 * numbered label slots, each with a display name and a requirement. Up renames the three existing
 * value and requirement columns in place and then adds the fourth and fifth slots plus a name
 * column for every slot. Down runs the same steps in reverse: it restores the old column names and
 * drops everything Up added. The partial class also carries the target model, which maps the
 * Report and ReportData entities onto the one Reports table, so both sets of columns are changed
 * there.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace LS20.Migrations
{
    public partial class LabelUpdate : Migration
    {
        /// <summary>
        /// Renames come before the AddColumn calls that reuse the Label prefix. Adding
        /// Label1Requirement first would collide with the column that the rename is meant to
        /// produce.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Reports already holds Batch, Lot and UserEntry values, which become Label1 to Label3
            // below. Only the fourth and fifth value columns need creating, and they start as
            // nullable with no default.
            migrationBuilder.AddColumn<string>(
                name: "Label4",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Label5",
                table: "Reports",
                nullable: true);

            // Rename columns without losing data
            migrationBuilder.RenameColumn(name: "BatchIdRequirement", table: "Recipes", newName: "Label1Requirement");
            migrationBuilder.RenameColumn(name: "LotIdRequirement", table: "Recipes", newName: "Label2Requirement");
            migrationBuilder.RenameColumn(name: "UserInputRequirement", table: "Recipes", newName: "Label3Requirement");

            // Reports gets the same three requirement renames as Recipes, and also its stored
            // values. A report row whose Lot column held a lot number keeps that text under
            // Label2.
            migrationBuilder.RenameColumn(name: "UserInputRequirement", table: "Reports", newName: "Label3Requirement");
            migrationBuilder.RenameColumn(name: "LotIdRequirement", table: "Reports", newName: "Label2Requirement");
            migrationBuilder.RenameColumn(name: "BatchIdRequirement", table: "Reports", newName: "Label1Requirement");
            migrationBuilder.RenameColumn(name: "UserEntry", table: "Reports", newName: "Label3");
            migrationBuilder.RenameColumn(name: "Lot", table: "Reports", newName: "Label2");
            migrationBuilder.RenameColumn(name: "Batch", table: "Reports", newName: "Label1");

            // Add missing columns
            migrationBuilder.AddColumn<string>("Label1Label", "Reports", defaultValue: "Batch", nullable: true);
            migrationBuilder.AddColumn<string>("Label2Label", "Reports", defaultValue: "Lot", nullable: true);
            migrationBuilder.AddColumn<string>("Label3Label", "Reports", defaultValue: "User Entry", nullable: true);
            migrationBuilder.AddColumn<string>("Label4Label", "Reports", defaultValue: "Custom 1", nullable: true);
            migrationBuilder.AddColumn<string>("Label5Label", "Reports", defaultValue: "Custom 2", nullable: true);
            // The two new slots have no earlier data, so their requirement defaults to
            // "NotAvailable", while Label1 to Label3 keep the requirement values carried over by
            // the renames.
            migrationBuilder.AddColumn<string>("Label4Requirement", "Reports", defaultValue: "NotAvailable", nullable: true);
            migrationBuilder.AddColumn<string>("Label5Requirement", "Reports", defaultValue: "NotAvailable", nullable: true);

            // Recipes gets the same name and requirement columns but no Label4 or Label5 value
            // columns, because Up adds value columns only to Reports.
            migrationBuilder.AddColumn<string>("Label1Label", "Recipes", defaultValue: "Batch", nullable: true);
            migrationBuilder.AddColumn<string>("Label2Label", "Recipes", defaultValue: "Lot", nullable: true);
            migrationBuilder.AddColumn<string>("Label3Label", "Recipes", defaultValue: "User Entry", nullable: true);
            migrationBuilder.AddColumn<string>("Label4Label", "Recipes", defaultValue: "Custom 1", nullable: true);
            migrationBuilder.AddColumn<string>("Label5Label", "Recipes", defaultValue: "Custom 2", nullable: true);
            migrationBuilder.AddColumn<string>("Label4Requirement", "Recipes", defaultValue: "NotAvailable", nullable: true);
            migrationBuilder.AddColumn<string>("Label5Requirement", "Recipes", defaultValue: "NotAvailable", nullable: true);
        }

        /// <summary>
        /// Drops every column Up added, so any text stored in Label4, Label5 or the LabelNLabel
        /// columns is lost on rollback. The renamed columns keep their data under the old names.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "Label1Requirement",
                table: "Recipes",
                newName: "BatchIdRequirement");
            migrationBuilder.RenameColumn(
                name: "Label2Requirement",
                table: "Recipes",
                newName: "LotIdRequirement");
            migrationBuilder.RenameColumn(
                name: "Label3Requirement",
                table: "Recipes",
                newName: "UserInputRequirement");
            // These requirement columns exist only because Up added them. Dropping them leaves
            // Recipes with just the three renamed requirement columns.
            migrationBuilder.DropColumn(
                name: "Label4Requirement",
                table: "Recipes");
            migrationBuilder.DropColumn(
                name: "Label5Requirement",
                table: "Recipes");
            migrationBuilder.DropColumn(
                name: "Label5Requirement",
                table: "Reports");
            migrationBuilder.DropColumn(
                name: "Label4Requirement",
                table: "Reports");
            migrationBuilder.RenameColumn(
                name: "Label3Requirement",
                table: "Reports",
                newName: "UserInputRequirement");
            migrationBuilder.RenameColumn(
                name: "Label2Requirement",
                table: "Reports",
                newName: "LotIdRequirement");
            migrationBuilder.RenameColumn(
                name: "Label1Requirement",
                table: "Reports",
                newName: "BatchIdRequirement");
            migrationBuilder.RenameColumn(
                name: "Label3",
                table: "Reports",
                newName: "UserEntry");
            migrationBuilder.RenameColumn(
                name: "Label2",
                table: "Reports",
                newName: "Lot");
            migrationBuilder.RenameColumn(
                name: "Label1",
                table: "Reports",
                newName: "Batch");
            // Label1 to Label3 already have their old names back at this point, so only the two
            // value columns that Up created remain to drop.
            migrationBuilder.DropColumn(
                name: "Label5",
                table: "Reports");
            migrationBuilder.DropColumn(
                name: "Label4",
                table: "Reports");

            migrationBuilder.DropColumn("Label1Label", "Reports");
            migrationBuilder.DropColumn("Label2Label", "Reports");
            migrationBuilder.DropColumn("Label3Label", "Reports");
            migrationBuilder.DropColumn("Label4Label", "Reports");
            migrationBuilder.DropColumn("Label5Label", "Reports");

            migrationBuilder.DropColumn("Label1Label", "Recipes");
            migrationBuilder.DropColumn("Label2Label", "Recipes");
            migrationBuilder.DropColumn("Label3Label", "Recipes");
            migrationBuilder.DropColumn("Label4Label", "Recipes");
            migrationBuilder.DropColumn("Label5Label", "Recipes");
        }
    }
}
