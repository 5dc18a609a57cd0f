using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;

namespace AssetDesk.API.Tests;

/// <summary>
/// The PostgreSQL database that .ci/run starts; ASSETDESK_TEST_DB overrides the connection string.
/// </summary>
public static class TestDatabase
{
    public static readonly string ConnectionString = Environment.GetEnvironmentVariable("ASSETDESK_TEST_DB")
        ?? "Server=127.0.0.1;Port=5432;Database=assetdesk_test;User Id=postgres;Password=postgres";

    private static readonly Lazy<bool> Created = new(() =>
    {
        using var context = NewContext();
        context.Database.EnsureDeleted();
        context.Database.EnsureCreated();
        return true;
    });

    public static ApplicationDbContext NewContext()
        => new(new DbContextOptionsBuilder<ApplicationDbContext>().UseNpgsql(ConnectionString).Options);

    public static ApplicationDbContext CreatedContext()
    {
        _ = Created.Value;
        return NewContext();
    }
}
