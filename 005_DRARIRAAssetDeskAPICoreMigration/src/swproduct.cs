/*
 * Undoes the swproduct migration: when Entity Framework Core rolls it back, Down drops the
 * SWProduct table and then the SWProductCatalog table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class swproduct : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "SWProduct");

            migrationBuilder.DropTable(
                name: "SWProductCatalog");
        }
    }
}
