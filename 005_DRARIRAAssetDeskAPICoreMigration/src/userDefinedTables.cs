/*
 * Reverts this migration's schema change by dropping seventeen user-defined info tables, one per
 * kind of record, such as buildings, devices, employees and software licenses. EF Core runs Down
 * when a database is rolled back past this migration.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class userDefinedTables : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each DropTable call queues one operation, and they run in the order written. Any
            // data stored in these tables is lost.
            migrationBuilder.DropTable(
                name: "UserDefInfosBuilding");

            migrationBuilder.DropTable(
                name: "UserDefInfosChattel");

            migrationBuilder.DropTable(
                name: "UserDefInfosContract");

            migrationBuilder.DropTable(
                name: "UserDefInfosDepartment");

            migrationBuilder.DropTable(
                name: "UserDefInfosDevice");

            migrationBuilder.DropTable(
                name: "UserDefInfosEmployee");

            migrationBuilder.DropTable(
                name: "UserDefInfosFloor");

            // The general table is dropped along with the entity-specific ones.
            migrationBuilder.DropTable(
                name: "UserDefInfosGeneral");

            migrationBuilder.DropTable(
                name: "UserDefInfosLocation");

            migrationBuilder.DropTable(
                name: "UserDefInfosObjectAbstract");

            migrationBuilder.DropTable(
                name: "UserDefInfosPurchaseProcess");

            migrationBuilder.DropTable(
                name: "UserDefInfosRoom");

            migrationBuilder.DropTable(
                name: "UserDefInfosServiceType");

            migrationBuilder.DropTable(
                name: "UserDefInfosSetting");

            migrationBuilder.DropTable(
                name: "UserDefInfosSWCatalog");

            // Names must match the database tables exactly, or the drop fails during rollback.
            migrationBuilder.DropTable(
                name: "UserDefInfosSWCatToObject");

            migrationBuilder.DropTable(
                name: "UserDefInfosSWLicenses");
        }
    }
}
