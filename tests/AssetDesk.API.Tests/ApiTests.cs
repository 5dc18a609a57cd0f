using System.Net;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace AssetDesk.API.Tests;

[Collection("Database")]
public class ApiTests(ApiFactory factory)
{
    [Fact]
    public async Task LoginAnswersTheLicenceErrorWithoutALicence()
    {
        var response = await factory.CreateClient()
            .PostAsJsonAsync("api/Authentication/login", new { Username = "admin", Password = "secret" }).ReadResponse<object>();

        Assert.False(response.IsSuccess);
        Assert.Equal(ErrorCodes.LicenseNoExists, (ErrorCodes)(int)response.ErrorCode);
    }

    [Fact]
    public async Task RegisteringRefusesADifferentConfirmationAndKeepsNoClearPassword()
    {
        var mismatch = await factory.CreateClient().PostAsJsonAsync("api/Authentication/register",
            new UserAdminIOModel { UserName = "newcomer", UserPassword = "secret", UserPasswordForWeb = "secrets" }).ReadResponse<object>();
        Assert.Equal(ErrorCodes.PasswordAndConfirmPasswordMismatch, (ErrorCodes)(int)mismatch.ErrorCode);

        var registered = await factory.CreateClient().PostAsJsonAsync("api/Authentication/register",
            new UserAdminIOModel { UserName = "newcomer", UserPassword = "secret", UserPasswordForWeb = "secret" }).ReadResponse<object>();
        Assert.Equal(ErrorCodes.LicenseNoExists, (ErrorCodes)(int)registered.ErrorCode);
        var users = await factory.ClientFor(1, "tester").GetAsync("api/UserAdmin").ReadResponse<List<UserAdminIOModel>>();
        var stored = Assert.Single(users.Data, x => x.UserName == "newcomer");
        Assert.NotEqual("secret", stored.UserPassword);
    }

    [Fact]
    public async Task ARequestWithoutTokenIsRefusedAndTheTokensUserIsTheCurrentUser()
    {
        Assert.Equal(HttpStatusCode.Unauthorized, (await factory.CreateClient().GetAsync("api/Building")).StatusCode);

        var client = factory.ClientFor(7, "tester");
        var stored = await client.PutAsJsonAsync("api/Building", new BuildingIOModel { BuildingName = "Current user" }).ReadResponse<int>();
        Assert.True(stored.IsSuccess);
        var read = await client.GetAsync("api/Building").ReadResponse<List<BuildingIOModel>>();
        Assert.Equal("tester", read.Data.Single(b => b.BuildingName == "Current user").LastUpdateUser);
    }

    [Fact]
    public async Task ALayoutSavedBeforeTheFirstSavesReplyUpdatesTheUsersGridLayout()
    {
        var client = factory.ClientFor(8, "layouts");
        // The grid sends ID 0 until its first save's reply gives it the ID.
        foreach (var layout in new[] { "sorted up", "sorted down" })
            Assert.True((await client.PutAsJsonAsync("api/ADW_UserGridSetting", new ADW_UserGridSettingIOModel { GridID = 100, Setting = layout }).ReadResponse<object>()).IsSuccess);
        var read = await client.GetAsync("api/ADW_UserGridSetting/grid/100").ReadResponse<ADW_UserGridSettingIOModel>();
        Assert.Equal("sorted down", read.Data.Setting);
    }
}

