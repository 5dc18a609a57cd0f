using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230412083751_AssetType_UniqueType")]
    public partial class AssetType_UniqueType : Migration
    {
    }
}
