using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class _20230921_ADW_CloudSet : Migration
    {
    }
}
