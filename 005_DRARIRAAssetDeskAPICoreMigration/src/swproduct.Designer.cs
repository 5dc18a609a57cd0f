using DRARIRA.AssetDesk.API.Core.Data; using Microsoft.EntityFrameworkCore;using Microsoft.EntityFrameworkCore.Infrastructure;using Microsoft.EntityFrameworkCore.Migrations;using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
#nullable disable
#pragma warning disable 612, 618
namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230315155317_swproduct")]
    public partial class swproduct
        : Migration
    {}
}
#pragma warning restore 612, 618
