/*
 * Undoes this migration by dropping five tables, HWBaseBoard, HWCPU, HWPhysMem, HWTPM and
 * HWTPMManufact, in the order listed.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class AddHardwareTables : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each DropTable deletes the table with all its rows, so reverting this migration
            // discards any stored hardware data.
            migrationBuilder.DropTable(
                name: "HWBaseBoard");

            migrationBuilder.DropTable(
                name: "HWCPU");

            migrationBuilder.DropTable(
                name: "HWPhysMem");

            migrationBuilder.DropTable(
                name: "HWTPM");

            migrationBuilder.DropTable(
                name: "HWTPMManufact");
        }
    }
}
