/*
 * Entity Framework Core migration for ApplicationDbContext that adds two nullable columns to the
 * AssetType table in Up and removes them again in Down.
 */
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230412083751_AssetType_UniqueType")]
    public partial class AssetType_UniqueType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing AssetType rows get NULL here and no default value is needed.
            migrationBuilder.AddColumn<int>(
                name: "AssetUniqueType",
                table: "AssetType",
                type: "int",
                nullable: true);

            // A bit column maps to bool. Because it is nullable, existing rows read as null rather
            // than false.
            migrationBuilder.AddColumn<bool>(
                name: "IsSystemEntry",
                table: "AssetType",
                type: "bit",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards their stored values. Reapplying Up brings the columns
            // back only as NULL.
            migrationBuilder.DropColumn(
                name: "AssetUniqueType",
                table: "AssetType");

            migrationBuilder.DropColumn(
                name: "IsSystemEntry",
                table: "AssetType");
        }
    }
}
