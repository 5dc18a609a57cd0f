/*
 * Rolls the database schema back when EF Core migrates to an earlier migration: Down deletes
 * twelve hardware tables outright and only renames one column on HWCard, which itself survives the
 * rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class hardwaretables : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each DropTable removes the table with all of its rows, so rolling back discards any
            // data stored in these twelve tables.
            migrationBuilder.DropTable(
                name: "HWBattery");

            migrationBuilder.DropTable(
                name: "HWChassis");

            migrationBuilder.DropTable(
                name: "HWController");

            migrationBuilder.DropTable(
                name: "HWControllerChannel");

            migrationBuilder.DropTable(
                name: "HWLogicalDisk");

            migrationBuilder.DropTable(
                name: "HWMobileCamera");

            migrationBuilder.DropTable(
                name: "HWMobileDisplay");

            migrationBuilder.DropTable(
                name: "HWMobilePhone");

            migrationBuilder.DropTable(
                name: "HWMobileSensor");

            migrationBuilder.DropTable(
                name: "HWStorage");

            migrationBuilder.DropTable(
                name: "HWSystemInfo");

            migrationBuilder.DropTable(
                name: "HWUSB");

            // A rename instead of a drop-and-add keeps the existing serial values in HWCard; after
            // rollback, queries must use the SerialNr name.
            migrationBuilder.RenameColumn(
                name: "SerialNo",
                table: "HWCard",
                newName: "SerialNr");
        }
    }
}
