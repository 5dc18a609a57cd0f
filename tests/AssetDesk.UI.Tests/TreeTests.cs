using System.Net.Http.Json;
using Bunit;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Tree.MovementReason;
using DRARIRA.AssetDesk.Tree.Resources;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The movement-reason popup (023) as 001's asset localisation opens it before a device's node moves, and the move
/// that follows through the API, as that caller sends it.
/// </summary>
public class TreeTests : UiTestContext
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    public TreeTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
    }

    [Fact]
    public async Task WithReasonsOnAMoveAsksForAReasonAndStoresItInTheTreeHistory()
    {
        Settings(reasons: true);
        var (place, deviceNode, nodeB, roomB) = DeviceInRoomA();
        Seed(new LogGroupHistory { DeviceID = place.DeviceID, FromDateTime = DateTime.Now, ToDateTime = DateTime.Now, Description = $"Stored {tag}" });
        var cut = Render<TreeMovementReasonPopup>();

        var pending = cut.InvokeAsync(() => cut.Instance.ShowPopup());
        cut.WaitForAssertion(() => Assert.Contains($"Stored {tag}", cut.FindAll("datalist option").Select(o => o.GetAttribute("value"))));
        Assert.Contains(ADTreeRESX.ReasonDialog, cut.Markup);
        cut.Find("#desc").Change($"Stored {tag}");
        cut.Find("#ReasonEditForm").Submit();
        var response = await pending;

        Assert.Equal(($"Stored {tag}", true), (response.MovementReason, response.CanMoveTarget));
        Assert.Empty(cut.FindAll(".dxbl-modal"));
        await MoveAsTheCallerDoes(place, roomB, response);
        Assert.Equal(nodeB, (await Db(db => db.Set<LogGroup>().SingleAsync(x => x.LogGroupID == deviceNode))).ParentLogGroupID);
        var history = await Db(db => db.Set<LogGroupHistory>().SingleAsync(x => x.LogGroupID == deviceNode && x.ToDateTime == null));
        Assert.Equal(($"Room B {tag}", $"Stored {tag}"), (history.GroupName, history.Description));
    }

    [Fact]
    public async Task AnEmptyReasonIsRefusedAndCancelLeavesTheNodeWhereItWas()
    {
        Settings(reasons: true);
        var (place, deviceNode, nodeB, roomB) = DeviceInRoomA();
        int? nodeA = (await Db(db => db.Set<LogGroup>().SingleAsync(x => x.LogGroupID == deviceNode))).ParentLogGroupID;
        var cut = Render<TreeMovementReasonPopup>();

        var pending = cut.InvokeAsync(() => cut.Instance.ShowPopup());
        cut.WaitForAssertion(() => cut.Find("#ReasonEditForm"));
        cut.Find("#ReasonEditForm").Submit();
        cut.WaitForAssertion(() => Assert.Contains(ADTreeRESX.DescriptionRequired, cut.Markup));
        Assert.False(pending.IsCompleted);

        cut.FindAll("button").Single(b => b.TextContent.Trim() == ADTreeRESX.Cancel).Click();
        var response = await pending;

        Assert.Equal((null, false), (response.MovementReason, response.CanMoveTarget));
        await MoveAsTheCallerDoes(place, roomB, response);
        Assert.Equal(nodeA, (await Db(db => db.Set<LogGroup>().SingleAsync(x => x.LogGroupID == deviceNode))).ParentLogGroupID);
        Assert.False(await Db(db => db.Set<LogGroupHistory>().AnyAsync(x => x.LogGroupID == deviceNode)));
    }

    [Fact]
    public async Task WithReasonsOffOrNoDevicesUnderAMasterDataGroupTheMoveGoesThroughWithoutThePopup()
    {
        // A master-data group without devices needs no reason even with reasons on (ExistDevicesUnderMD).
        Settings(reasons: true);
        var cut = Render<TreeMovementReasonPopup>();
        Assert.Null(await cut.InvokeAsync(() => cut.Instance.ShowPopup(ConnectedNodeType.MasterData, int.MaxValue)));

        Settings(reasons: false);
        await Services.GetRequiredService<ADManagerSetHelper>().ReadFromDBAsync();
        var (place, deviceNode, nodeB, roomB) = DeviceInRoomA();
        var response = await cut.InvokeAsync(() => cut.Instance.ShowPopup());

        Assert.Null(response);
        Assert.Empty(cut.FindAll(".dxbl-modal"));
        await MoveAsTheCallerDoes(place, roomB, response);
        Assert.Equal(nodeB, (await Db(db => db.Set<LogGroup>().SingleAsync(x => x.LogGroupID == deviceNode))).ParentLogGroupID);
        Assert.Null((await Db(db => db.Set<LogGroupHistory>().SingleAsync(x => x.LogGroupID == deviceNode))).Description);
    }

    /// <summary>
    /// AssetAllocationTreeControl.Store: nothing is sent when the popup was closed without a reason; else the new
    /// place is stored and the tree follows it, with the reason as the history's description.
    /// </summary>
    private async Task MoveAsTheCallerDoes(DeviceMDLogGroupIOModel place, int roomB, TreeMovementReasonResponseSet response)
    {
        if (response != null && !response.CanMoveTarget)
            return;
        var client = await Services.GetRequiredService<ApiHttpClientFactory>().GetAuthenticatedClient();
        var original = System.Text.Json.JsonSerializer.Deserialize<DeviceMDLogGroupIOModel>(System.Text.Json.JsonSerializer.Serialize(place));
        place.RoomID = roomB;
        Assert.True((await (await client.PutAsJsonAsync("DeviceMDLogGroup", place)).Content.ReadFromJsonAsync<JsonResponse>()).IsSuccess);
        var update = new DeviceMDLogGroupUpdateModel { DeviceMDLogGroupID = place.DeviceMDLogGroupID, DeviceMDLogGroupOriginalInfoOnFailed = original, TreeNodeHistoryDescription = response?.MovementReason };
        Assert.True((await (await client.PutAsJsonAsync("DeviceMDLogGroup/updateTree", update)).Content.ReadFromJsonAsync<JsonResponse>()).IsSuccess);
    }

    /// <summary>A device at room A whose node stands under room A's node, and room B's node.</summary>
    private (DeviceMDLogGroupIOModel place, int deviceNode, int nodeB, int roomB) DeviceInRoomA()
    {
        var device = new Device { HostName = $"pc-{tag}", DeviceType = new DeviceType { TypeName = $"T{tag}", DeviceGroup = new DeviceGroup { DeviceGroupName = $"G{tag}" }, LastUpdate = DateTime.Now }, LastUpdate = DateTime.Now };
        Seed(device);
        int roomA = Random.Shared.Next(1_000_000, int.MaxValue), roomB = roomA - 1;
        var nodeA = new LogGroup { GroupName = $"Room A {tag}", RefType = (int)ConnectedNodeType.Room, RefID = roomA };
        var nodeB = new LogGroup { GroupName = $"Room B {tag}", RefType = (int)ConnectedNodeType.Room, RefID = roomB };
        var place = new DeviceMDLogGroup { DeviceID = device.DeviceID, RoomID = roomA };
        Seed(nodeA, nodeB, place);
        var deviceNode = new LogGroup { GroupName = device.HostName, ParentLogGroupID = nodeA.LogGroupID, RefType = (int)TreeNodeRef.Device, RefID = device.DeviceID, RefSubtype = device.DeviceTypeID, DeviceMDLogGroupID = place.DeviceMDLogGroupID };
        Seed(deviceNode);
        return (place.ToDeviceMDLogGroupIOModel(), deviceNode.LogGroupID, nodeB.LogGroupID, roomB);
    }

    /// <summary>The two options that ShowPopup reads (IsLogGroupHistory, IsLogGroupHistoryReason).</summary>
    private void Settings(bool reasons)
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        db.Set<ADManagerSet>().Where(x => x.SettingName == "IsLogGroupHistory" || x.SettingName == "IsLogGroupHistoryReason").ExecuteDelete();
        db.AddRange(new ADManagerSet { SettingName = "IsLogGroupHistory", SettingValue = "1" }, new ADManagerSet { SettingName = "IsLogGroupHistoryReason", SettingValue = reasons ? "1" : "0" });
        db.SaveChanges();
    }

    private async Task<T> Db<T>(Func<ApplicationDbContext, Task<T>> read)
    {
        using var scope = api.Services.CreateScope();
        return await read(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }
}
