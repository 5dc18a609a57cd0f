using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230414092810_asset_network")]
    public partial class asset_network : Migration
    {
    }
}
