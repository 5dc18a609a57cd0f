/*
 * Changes the UsersGridSetting table so that its link to UserAdmin is held in a column named
 * UserAdminID instead of UserID, and adds a required GridID column. Up and Down are exact mirrors,
 * running the same steps in reverse order so that each leaves the schema as the other found it.
 */
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230713210810_EditGrid")]
    public partial class EditGrid : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint's name embeds the old column name, so it is dropped before the rename
            // and recreated at the end of Up under a name matching the new column.
            migrationBuilder.DropForeignKey(
                name: "FK_UsersGridSetting_UserAdmin_UserID",
                table: "UsersGridSetting");

            migrationBuilder.RenameColumn(
                name: "UserID",
                table: "UsersGridSetting",
                newName: "UserAdminID");

            // Only the index name changes; the index and the column it covers stay the same.
            migrationBuilder.RenameIndex(
                name: "IX_UsersGridSetting_UserID",
                table: "UsersGridSetting",
                newName: "IX_UsersGridSetting_UserAdminID");

            // GridID is non-nullable, so every existing row is filled with 0 when the column is
            // added.
            migrationBuilder.AddColumn<long>(
                name: "GridID",
                table: "UsersGridSetting",
                type: "bigint",
                nullable: false,
                defaultValue: 0L);

            // Restrict makes deleting a UserAdmin row fail while any UsersGridSetting row still
            // refers to it.
            migrationBuilder.AddForeignKey(
                name: "FK_UsersGridSetting_UserAdmin_UserAdminID",
                table: "UsersGridSetting",
                column: "UserAdminID",
                principalTable: "UserAdmin",
                principalColumn: "UserAdminID",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_UsersGridSetting_UserAdmin_UserAdminID",
                table: "UsersGridSetting");

            // Dropping GridID discards any values stored in it, so Up followed by Down does not
            // keep grid data.
            migrationBuilder.DropColumn(
                name: "GridID",
                table: "UsersGridSetting");

            migrationBuilder.RenameColumn(
                name: "UserAdminID",
                table: "UsersGridSetting",
                newName: "UserID");

            migrationBuilder.RenameIndex(
                name: "IX_UsersGridSetting_UserAdminID",
                table: "UsersGridSetting",
                newName: "IX_UsersGridSetting_UserID");

            // This recreates the constraint Up dropped, with the same principal and delete rule
            // but pointing at the restored UserID column.
            migrationBuilder.AddForeignKey(
                name: "FK_UsersGridSetting_UserAdmin_UserID",
                table: "UsersGridSetting",
                column: "UserID",
                principalTable: "UserAdmin",
                principalColumn: "UserAdminID",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
