/*
 * Rolls the database schema back by dropping 26 tables, one MigrationBuilder call each, in the
 * order written. EF Core runs Down when this migration is reverted, and every row in these tables
 * is lost.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace DRARIRA.AssetDesk.API.Core.Migrations {
    /// <inheritdoc />
    public partial class init : Migration {
        /// <inheritdoc />
        protected override void Down( MigrationBuilder migrationBuilder ) {
            // Tables are dropped in separate calls, so if a foreign key links two of them, the
            // table holding the key has to be dropped before the table it points to, or the
            // database refuses the drop.
            migrationBuilder.DropTable( name: "Address" );

            migrationBuilder.DropTable( name: "Asset_Mobile_Data" );

            migrationBuilder.DropTable( name: "Asset_Monitor_Data" );

            migrationBuilder.DropTable( name: "Asset_Network_Data" );

            migrationBuilder.DropTable( name: "Asset_Scanned_Data" );

            migrationBuilder.DropTable( name: "Building" );

            migrationBuilder.DropTable( name: "Chattel" );

            migrationBuilder.DropTable( name: "Country" );

            migrationBuilder.DropTable( name: "Floor" );

            migrationBuilder.DropTable( name: "LocalizationRelation" );

            migrationBuilder.DropTable( name: "Location" );

            migrationBuilder.DropTable( name: "LockedItem" );

            migrationBuilder.DropTable( name: "Room" );

            migrationBuilder.DropTable( name: "TreeElement" );

            migrationBuilder.DropTable( name: "User" );

            // Tables like ConnectedAddressType and LocalizationType come after Address and
            // LocalizationRelation, so reordering the calls can break the drop sequence if such
            // references exist.
            migrationBuilder.DropTable( name: "ConnectedAddressType" );

            migrationBuilder.DropTable( name: "LocalizationType" );

            migrationBuilder.DropTable( name: "Asset" );

            migrationBuilder.DropTable( name: "LockValue" );

            migrationBuilder.DropTable( name: "RoomType" );

            migrationBuilder.DropTable( name: "ConnectedNodeType" );

            migrationBuilder.DropTable( name: "AssetLifeStatus" );

            migrationBuilder.DropTable( name: "AssetType" );

            migrationBuilder.DropTable( name: "RoomTypeCategory" );

            migrationBuilder.DropTable( name: "AssetGroup" );

            // Icon is dropped last. Running Up again recreates the tables empty.
            migrationBuilder.DropTable( name: "Icon" );
        }
    }
}
