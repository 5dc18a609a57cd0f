/*
 * Links each HWMonitor row to a HWMonManufact row: Up indexes HWMonitor.HWMonManufactID and then
 * makes it a foreign key to HWMonManufact, and Down removes both in reverse order.
 */
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230403125549_monManufact")]
    public partial class monManufact : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateIndex(
                name: "IX_HWMonitor_HWMonManufactID",
                table: "HWMonitor",
                column: "HWMonManufactID");

            // No onDelete action is given, so the library default applies. Any existing non-null
            // HWMonManufactID value must match a HWMonManufact row, or this step fails.
            migrationBuilder.AddForeignKey(
                name: "FK_HWMonitor_HWMonManufact_HWMonManufactID",
                table: "HWMonitor",
                column: "HWMonManufactID",
                principalTable: "HWMonManufact",
                principalColumn: "HWMonManufactID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key is dropped before the index, reversing Up's order.
            migrationBuilder.DropForeignKey(
                name: "FK_HWMonitor_HWMonManufact_HWMonManufactID",
                table: "HWMonitor");

            migrationBuilder.DropIndex(
                name: "IX_HWMonitor_HWMonManufactID",
                table: "HWMonitor");
        }
    }
}
