/*
 * Schema migration for the application's database context: Up removes the CompanyID column from
 * Department and adds an optional bigint LeaderID to CostCenter, and Down reverses both steps.
 */
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20240131082426_leaderId")]
    public partial class leaderId : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes every stored CompanyID value in Department.
            migrationBuilder.DropColumn(
                name: "CompanyID",
                table: "Department");

            // The column is nullable, so existing CostCenter rows get NULL and need no default
            // value.
            migrationBuilder.AddColumn<long>(
                name: "LeaderID",
                table: "CostCenter",
                type: "bigint",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down undoes Up's changes in reverse order.
            migrationBuilder.DropColumn(
                name: "LeaderID",
                table: "CostCenter");

            // CompanyID is re-created nullable and empty, so values removed by Up are not
            // restored.
            migrationBuilder.AddColumn<long>(
                name: "CompanyID",
                table: "Department",
                type: "bigint",
                nullable: true);
        }
    }
}
