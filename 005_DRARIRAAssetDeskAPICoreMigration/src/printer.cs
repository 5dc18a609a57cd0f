/*
 * Reverts the migration by dropping six hardware tables; each DropTable call queues an operation
 * on the MigrationBuilder, and the operations run in the order written when the migration is
 * rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class printer : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table removes its rows and keys as well, and the name must match the
            // table's name in the database exactly.
            migrationBuilder.DropTable(
                name: "HWCard");

            migrationBuilder.DropTable(
                name: "HWMonitor");

            migrationBuilder.DropTable(
                name: "HWMonitorDesktop");

            migrationBuilder.DropTable(
                name: "HWMonManufact");

            migrationBuilder.DropTable(
                name: "HWPeripherie");

            migrationBuilder.DropTable(
                name: "HWPrinter");
        }
    }
}
