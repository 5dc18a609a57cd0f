#pragma warning disable 1591

using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20240131082426_leaderId")]
    public partial class leaderId : Migration
    {
    }
}
