using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20240110145807_CostCenter-VATExempt")]
    public partial class CostCenterVATExempt : Migration
    {
    }
}
