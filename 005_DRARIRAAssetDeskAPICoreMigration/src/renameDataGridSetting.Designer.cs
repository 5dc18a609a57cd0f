using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    public partial class renameDataGridSetting: Migration
    {
    }
}
