using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.Core.Data;

/// <summary>
/// Lets an entity be inserted with its own key value. The connection stays open between the two
/// calls, so the setting holds for the save between them.
/// </summary>
public static class IdentityInsertExtensions
{
    public static void SqlServerSetIdentityInsertOn<TEntity>(this DbContext context)
    {
        context.Database.OpenConnection();
        if (context.Database.IsSqlServer())
        {
            context.Database.ExecuteSqlRaw($"SET IDENTITY_INSERT {TableName<TEntity>(context)} ON");
        }
    }

    public static void SqlServerSetIdentityInsertOff<TEntity>(this DbContext context)
    {
        var entityType = context.Model.FindEntityType(typeof(TEntity));
        if (context.Database.IsSqlServer())
        {
            context.Database.ExecuteSqlRaw($"SET IDENTITY_INSERT {TableName<TEntity>(context)} OFF");
        }
        else if (context.Database.IsNpgsql())
        {
            // PostgreSQL takes the given key as it is; its sequence then moves past the highest key.
            var key = entityType.FindPrimaryKey().Properties[0].GetColumnName();
            var table = entityType.GetTableName();
            context.Database.ExecuteSqlRaw(
                $"SELECT setval(pg_get_serial_sequence('\"{table}\"', '{key}'), (SELECT MAX(\"{key}\") FROM \"{table}\"))");
        }

        context.Database.CloseConnection();
    }

    private static string TableName<TEntity>(DbContext context)
        => $"[{context.Model.FindEntityType(typeof(TEntity)).GetTableName()}]";
}
