/*
 * An EF Core migration that ties each HWTPM row's HWTPMManufactID to a row in HWTPMManufact. Up
 * indexes that column and then adds the foreign key, and Down removes them in reverse order.
 */
#nullable disable

using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230604005826_tpm")]
    public partial class TpmMigration : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The index covers the same column the foreign key below constrains.
            migrationBuilder.CreateIndex(
                name: "IX_HWTPM_HWTPMManufactID",
                table: "HWTPM",
                column: "HWTPMManufactID");

            // With NoAction, deleting a manufacturer row that HWTPM rows still reference is
            // rejected rather than cascading.
            migrationBuilder.AddForeignKey(
                name: "FK_HWTPM_HWTPMManufact_HWTPMManufactID",
                table: "HWTPM",
                column: "HWTPMManufactID",
                principalTable: "HWTPMManufact",
                principalColumn: "HWTPMManufactID",
                onDelete: ReferentialAction.NoAction);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up: the key is dropped before the index it was built on.
            migrationBuilder.DropForeignKey(
                name: "FK_HWTPM_HWTPMManufact_HWTPMManufactID",
                table: "HWTPM");

            migrationBuilder.DropIndex(
                name: "IX_HWTPM_HWTPMManufactID",
                table: "HWTPM");
        }
    }
}
