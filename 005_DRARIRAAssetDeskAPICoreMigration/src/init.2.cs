using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DRARIRA.AssetDesk.API.Core.Data;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    public partial class init : Migration
    {
    }
}
