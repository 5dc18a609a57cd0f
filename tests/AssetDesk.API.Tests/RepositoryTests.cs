using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace AssetDesk.API.Tests;

[Collection("Database")]
public class RepositoryTests
{
    [Fact]
    public async Task PlainSqlLeavesTheConnectionThatEfHoldsOpen()
    {
        using var context = TestDatabase.CreatedContext();
        var repository = new Repository<Building>(context);
        await using var transaction = await context.Database.BeginTransactionAsync();

        Assert.Equal("", await repository.ExecuteSql("INSERT INTO \"Building\" (\"BuildingName\", \"LastUpdate\") VALUES ('In transaction', now())"));
        var table = await repository.ExecuteFromSql("SELECT count(*) FROM \"Building\" WHERE \"BuildingName\" = 'In transaction'");

        Assert.Equal(1L, table.Rows[0][0]);
        Assert.Equal(System.Data.ConnectionState.Open, context.Database.GetDbConnection().State);
        await transaction.RollbackAsync();
    }

    [Fact]
    public async Task SavesAnEntityUnderItsOwnKeyAndLaterInsertsGoOnAfterIt()
    {
        using var context = TestDatabase.CreatedContext();
        var repository = new Repository<Building>(context);

        await repository.SaveEntityWithIdentityAsync(new Building { BuildingID = 5000, BuildingName = "Fixed", LastUpdate = DateTime.Now }, 5000, CancellationToken.None);
        var next = new Building { BuildingName = "Next", LastUpdate = DateTime.Now };
        await repository.AddAsync(next, CancellationToken.None);

        Assert.True(next.BuildingID > 5000);
    }
}
