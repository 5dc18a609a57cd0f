/*
 * Defines an Entity Framework Core migration, bound to ApplicationDbContext by its attributes,
 * that creates the ADW_CloudTransferOption table in Up and removes it in Down. Running Down after
 * Up returns the schema to its prior state.
 */
using System;
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20231115135058_Cloud-TransferOption")]
    public partial class CloudTransferOption : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key is a SQL Server identity column that starts at 1 and rises by 1. The
            // exchange ID is required and capped at 200 characters. The passcode is raw binary of
            // at most 50 bytes.
            migrationBuilder.CreateTable(
               name: "ADW_CloudTransferOption",
               columns: table => new
               {
                   ADW_CloudTransferOptionID = table.Column<long>(type: "bigint", nullable: false)
                       .Annotation("SqlServer:Identity", "1, 1"),
                   ADW_FileCloudExchangeID = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false),
                   ADW_BucketName = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: true),
                   ADW_Client_Secret_Server_Side = table.Column<bool>(type: "bit", nullable: false),
                   ADW_Date_Updated = table.Column<DateTime>(type: "datetime2", nullable: true),
                   ADW_Last_Updated_By = table.Column<long>(type: "bigint", nullable: false),
                   ADW_Date_Added = table.Column<DateTime>(type: "datetime2", nullable: true),
                   ADW_Added_By = table.Column<long>(type: "bigint", nullable: true),
                   ADW_Transfer_Passcode = table.Column<byte[]>(type: "varbinary(50)", maxLength: 50, nullable: true),
                   ADW_Transfer_Type = table.Column<bool>(type: "bit", nullable: false)
               },
               constraints: table =>
               {
                   // The primary key covers only the identity column, so each generated row ID is
                   // unique.
                   table.PrimaryKey("PK_ADW_CloudTransferOption", x => x.ADW_CloudTransferOptionID);
               });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also deletes every stored row, and Up creates no other objects to
            // undo.
            migrationBuilder.DropTable(
                name: "ADW_CloudTransferOption");
        }
    }
}
