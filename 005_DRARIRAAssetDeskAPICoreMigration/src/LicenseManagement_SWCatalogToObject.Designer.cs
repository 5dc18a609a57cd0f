#pragma warning disable 1591

using Microsoft.EntityFrameworkCore.Migrations;

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    public partial class LicenseManagement_SWCatalogToObject : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "SWCatalogToObject");

            migrationBuilder.DropTable(
                name: "SWLicenses");

            migrationBuilder.DropTable(
                name: "SWCatalog");

            migrationBuilder.DropTable(
                name: "SWLicenseGroup");

            migrationBuilder.DropTable(
                name: "SWLicenseMetric");

            migrationBuilder.DropTable(
                name: "SWCategory");
        }
    }
}
