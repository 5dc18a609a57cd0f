/*
 * Rolls back a schema migration by dropping four network tables one after another, in the order
 * written.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class asset_network : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table deletes all of its rows, so a rollback loses the stored data.
            migrationBuilder.DropTable(
                name: "NWAccess");

            migrationBuilder.DropTable(
                name: "NWAccessIPAddress");

            migrationBuilder.DropTable(
                name: "NWAccessIPAddressV6");

            migrationBuilder.DropTable(
                name: "NWShare");
        }
    }
}
