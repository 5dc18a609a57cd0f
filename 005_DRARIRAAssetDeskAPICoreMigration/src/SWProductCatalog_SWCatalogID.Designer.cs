using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230412150855_SWProductCatalog_SWCatalogID")]
    public partial class SWProductCatalog_SWCatalogID : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<long>(
                name: "SWCatalogID",
                table: "SWProductCatalog",
                type: "bigint",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "SWCatalogID",
                table: "SWProductCatalog");
        }
    }
}
