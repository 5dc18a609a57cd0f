/*
 * Reverts an Entity Framework Core migration by dropping two tables, UserRoleToTreeNode and then
 * UserRole.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class UserAccess : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "UserRoleToTreeNode");

            // Runs after UserRoleToTreeNode is dropped, keeping the steps in the order this method
            // gives them.
            migrationBuilder.DropTable(
                name: "UserRole");
        }
    }
}
