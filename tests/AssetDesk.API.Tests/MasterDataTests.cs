using System.Net.Http.Json;
using System.Text.Json;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace AssetDesk.API.Tests;

[Collection("Database")]
public class MasterDataTests(ApiFactory factory)
{
    [Theory]
    [InlineData("Country", "CountryID", "CountryName")]
    [InlineData("Address", "AddressID", "City")]
    public async Task AFamilyIsStoredListedInPagesReadAndDeleted(string route, string idField, string textField)
    {
        var client = factory.ClientFor(1, "tester");
        var ids = new List<int>();
        foreach (var text in new[] { $"{route}-one", $"{route}-two" })
        {
            var stored = await client.PutAsJsonAsync($"api/{route}", new Dictionary<string, object> { [textField] = text }).ReadResponse<int>();
            Assert.True(stored.IsSuccess);
            ids.Add(stored.Data);
        }

        var page = await client.GetAsync($"api/{route}?pageIndex=1&pageSize=1").ReadResponse<List<JsonElement>>();
        var all = await client.GetAsync($"api/{route}?pageSize=-1").ReadResponse<List<JsonElement>>();
        Assert.Equal((1, 1), (page.Data.Count, page.PageSize));
        Assert.Equal(all.TotalCount, all.Data.Count);
        Assert.True(all.TotalCount >= 2);

        var one = await client.GetAsync($"api/{route}/{ids[1]}").ReadResponse<JsonElement>();
        Assert.Equal($"{route}-two", one.Data.GetProperty(Camel(textField)).GetString());

        Assert.True((await client.DeleteAsync($"api/{route}/{ids[1]}").ReadResponse<object>()).IsSuccess);
        var left = await client.GetAsync($"api/{route}?pageSize=-1").ReadResponse<List<JsonElement>>();
        Assert.DoesNotContain(left.Data, e => e.GetProperty(Camel(idField)).GetInt32() == ids[1]);
        Assert.Contains(left.Data, e => e.GetProperty(Camel(idField)).GetInt32() == ids[0]);
    }

    [Fact]
    public async Task AnUnknownBuildingIsReportedAsSuch()
    {
        var response = await factory.ClientFor(1, "tester").GetAsync("api/Building/987654").ReadResponse<object>();

        Assert.False(response.IsSuccess);
        Assert.Equal(ErrorCodes.BUILDING_UNKNOWN, (ErrorCodes)(int)response.ErrorCode);
    }

    private static string Camel(string name) => char.ToLowerInvariant(name[0]) + name[1..];
}
