using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20230412133554_LicenseManagement_SWCatalogToObject")]
public partial class LicenseManagement_SWCatalogToObject : Migration
{
}
