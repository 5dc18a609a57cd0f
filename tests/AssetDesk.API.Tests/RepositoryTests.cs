using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace AssetDesk.API.Tests;

[Collection("Database")]
public class RepositoryTests
{
    [Fact]
    public async Task StoresReadsUpdatesAndDeletesThroughTheModel()
    {
        using var context = TestDatabase.CreatedContext();
        var repository = new Repository<Building>(context);
        var building = new Building { BuildingName = "Repo-A", LastUpdate = DateTime.Now };

        await repository.AddAsync(building, CancellationToken.None);
        Assert.True(building.BuildingID > 0);

        building.Description = "changed";
        await repository.UpdateAsync(building, CancellationToken.None);
        await repository.UpdateAsync(x => x.BuildingName == "Repo-A", x => new Building { Space = 12.5 }, CancellationToken.None);

        using var reader = TestDatabase.NewContext();
        var stored = await new Repository<Building>(reader).GetAsync(x => x.BuildingID == building.BuildingID, CancellationToken.None).SingleAsync();
        Assert.Equal(("changed", 12.5), (stored.Description, stored.Space));

        await repository.DeleteAsync(x => x.BuildingID == building.BuildingID, CancellationToken.None);
        Assert.False(await new Repository<Building>(TestDatabase.NewContext()).GetQuery().AnyAsync(x => x.BuildingID == building.BuildingID));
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
