/*
 * Reverts an Entity Framework Core migration by dropping the ADW_CloudExcluded and ADW_CloudSet
 * tables.
 */
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    public partial class _20230921_ADW_CloudSet : Migration
    {
        /// <summary>
        /// Runs when this migration is rolled back, removing both tables in the order listed below.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // ADW_CloudExcluded is dropped first.
            migrationBuilder.DropTable(
                name: "ADW_CloudExcluded");

            migrationBuilder.DropTable(
                name: "ADW_CloudSet");
        }
    }
}
