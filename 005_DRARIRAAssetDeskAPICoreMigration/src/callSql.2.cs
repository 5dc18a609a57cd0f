#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class callSql : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
