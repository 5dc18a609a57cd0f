using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230731212441_addReportDesignFilesEntity")]
    public partial class addReportDesignFilesEntity : Migration
    {
    }
}
