/*
 * Undoes this migration on rollback by dropping seven tables one after another, in the listed
 * order.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class swmobile_swinfo : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also deletes every row in it, so rolling back loses any data stored
            // in these seven tables.
            migrationBuilder.DropTable(
                name: "SWMobileApp");

            migrationBuilder.DropTable(
                name: "SWMobileOS");

            migrationBuilder.DropTable(
                name: "SWOSAdminGroupMember");

            migrationBuilder.DropTable(
                name: "SWOSLocalUser");

            migrationBuilder.DropTable(
                name: "SWPageFileUsage");

            migrationBuilder.DropTable(
                name: "SWServerFeature");

            // This is the last table dropped before rollback of this migration ends.
            migrationBuilder.DropTable(
                name: "SWWindowsUpdate");
        }
    }
}
