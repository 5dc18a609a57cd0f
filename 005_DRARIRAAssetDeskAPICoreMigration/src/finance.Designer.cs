using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    public partial class finance : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Address_Country_CountryID",
                table: "Address");

            migrationBuilder.DropTable(
                name: "AssetCommercialData");

            migrationBuilder.DropTable(
                name: "AssetCommercialAfAData");

            migrationBuilder.DropTable(
                name: "AssetCommercialLeasingData");

            migrationBuilder.DropTable(
                name: "AssetCommercialProcurementData");

            migrationBuilder.DropTable(
                name: "FinanceType");

            migrationBuilder.DropTable(
                name: "PriceList");

            migrationBuilder.DropTable(
                name: "ServiceType");

            migrationBuilder.DropTable(
                name: "Article");

            migrationBuilder.DropTable(
                name: "ContactPerson");

            migrationBuilder.DropTable(
                name: "Vendor");

            migrationBuilder.DropTable(
                name: "TermsOfPayment");

            migrationBuilder.DropIndex(
                name: "IX_Address_CountryID",
                table: "Address");

            migrationBuilder.DropColumn(
                name: "CountryID",
                table: "Address");

            migrationBuilder.DropColumn(
                name: "PlaceID",
                table: "Address");
        }
    }
}
