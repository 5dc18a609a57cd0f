using System.Net.Http.Json;
using System.Text.Json;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace AssetDesk.API.Tests;

[Collection("Database")]
public class ServiceTests(ApiFactory factory)
{
    private readonly HttpClient client = factory.ClientFor(1, "tester");

    [Theory]
    [InlineData("VLAN", "vlanid", "name")]
    [InlineData("DeviceInv", "deviceInvID", "invNotice")]
    [InlineData("DeviceGroup", "deviceGroupID", "deviceGroupName")]
    public async Task AFamilyIsStoredListedReadAndDeleted(string route, string idField, string textField)
    {
        var ids = new List<long>();
        foreach (var text in new[] { $"{route}-one", $"{route}-two" })
        {
            ids.Add((await client.PutAsJsonAsync($"api/{route}", new Dictionary<string, object> { [textField] = text }).ReadResponse<long>()).Data);
        }

        var page = await client.GetAsync($"api/{route}?pageIndex=1&pageSize=1").ReadResponse<List<JsonElement>>();
        Assert.Equal((1, 1), (page.Data.Count, page.PageSize));
        Assert.Equal($"{route}-two", (await client.GetAsync($"api/{route}/{ids[1]}").ReadResponse<JsonElement>()).Data.GetProperty(textField).GetString());

        Assert.True((await client.DeleteAsync($"api/{route}/{ids[1]}").ReadResponse<object>()).IsSuccess);
        var left = await client.GetAsync($"api/{route}?pageSize=-1").ReadResponse<List<JsonElement>>();
        Assert.Equal(left.TotalCount, left.Data.Count);
        Assert.Equal([ids[0]], left.Data.Select(x => x.GetProperty(idField).GetInt64()).Where(ids.Contains));
    }

    [Fact]
    public async Task AVendorGetsTheNextNumberAndADuplicateNumberIsRefused()
    {
        var first = await client.PutAsJsonAsync("api/Vendor", new VendorIOModel { VendorNameShort = "Vendor A", NameByNumberGenerator = true }).ReadResponse<int>();
        var second = await client.PutAsJsonAsync("api/Vendor", new VendorIOModel { VendorNameShort = "Vendor B", NameByNumberGenerator = true }).ReadResponse<int>();
        var a = (await client.GetAsync($"api/Vendor/{first.Data}").ReadResponse<VendorIOModel>()).Data;
        var b = (await client.GetAsync($"api/Vendor/{second.Data}").ReadResponse<VendorIOModel>()).Data;
        Assert.Equal(long.Parse(a.VendorNumber) + 1, long.Parse(b.VendorNumber));

        var duplicate = await client.PutAsJsonAsync("api/Vendor", new VendorIOModel { VendorNameShort = "Vendor C", VendorNumber = a.VendorNumber }).ReadResponse<object>();
        Assert.Equal(ErrorCodes.EC_UNIQUE_INDEX_PROBLEM, (ErrorCodes)(int)duplicate.ErrorCode);

        var select = await client.GetAsync("api/Vendor/GetSelectList").ReadResponse<List<VendorSelectListItem>>();
        Assert.Contains(select.Data, x => x.VendorID == first.Data && x.VendorNameShort == "Vendor A");
        var grid = await client.GetAsync("api/Vendor/GetFullInfoList").ReadResponse<JsonElement>();
        Assert.Contains(grid.Data.GetProperty("data").EnumerateArray(), x => x.GetProperty("VendorNumber").GetString() == b.VendorNumber);
        Assert.True((await client.DeleteAsync($"api/Vendor/{second.Data}").ReadResponse<object>()).IsSuccess);
    }

    [Fact]
    public async Task ACompanyCodeTakesTheNextNumberAndAppearsInItsLists()
    {
        var next = (await client.GetAsync("api/CompanyCode/GetNextNumber").ReadResponse<string>()).Data;
        var stored = await client.PutAsJsonAsync("api/CompanyCode/StoreFullInfo", new CompanyCodeIOModel { CompanyCodeCode = next, CompanyCodeName = "Main" }).ReadResponse<int>();
        Assert.Equal((long.Parse(next) + 1).ToString(), (await client.GetAsync("api/CompanyCode/GetNextNumber").ReadResponse<string>()).Data);

        var duplicate = await client.PutAsJsonAsync("api/CompanyCode", new CompanyCodeIOModel { CompanyCodeCode = next, CompanyCodeName = "Other" }).ReadResponse<object>();
        Assert.Equal(ErrorCodes.EC_UNIQUE_INDEX_PROBLEM, (ErrorCodes)(int)duplicate.ErrorCode);

        var select = await client.GetAsync("api/CompanyCode/GetSelectList").ReadResponse<List<CompanyCodeSelectListItem>>();
        Assert.Equal($"{next} Main", select.Data.Single(x => x.CompanyCodeID == stored.Data).CompanyCodeFullName);
        var list = await client.GetAsync("api/CompanyCode/GetCompanyCodesList").ReadResponse<List<CompanyCodeListIOModel>>();
        Assert.Contains(list.Data, x => x.CompanyCodeID == stored.Data);
        var grid = await client.GetAsync("api/CompanyCode/GetFullInfoList").ReadResponse<JsonElement>();
        Assert.Contains(grid.Data.GetProperty("data").EnumerateArray(), x => x.GetProperty("CompanyCodeName").GetString() == "Main");

        Assert.True((await client.DeleteAsync($"api/CompanyCode/{stored.Data}").ReadResponse<object>()).IsSuccess);
        Assert.Null((await client.GetAsync($"api/CompanyCode/{stored.Data}").ReadResponse<CompanyCodeIOModel>()).Data);
    }

    [Fact]
    public async Task AnAssetGroupShowsTheUsersRightAndIsKeptWhileATypeUsesIt()
    {
        var group = new DeviceGroup { DeviceGroupName = "Group with right" };
        var grouper = await ClientWithRoleAsync("grouper", role => [new DeviceType { TypeName = "Typed", DeviceGroup = group, LastUpdate = DateTime.Now },
            new UserRoleToDeviceGroup { UserRole = role, DeviceGroup = group, ObjectRight = 2 }]);

        var select = await grouper.GetAsync("api/DeviceGroup/GetSelectList").ReadResponse<List<AsseGroupSelectListItem>>();
        Assert.Equal(2, select.Data.Single(x => x.AssetGroupID == group.DeviceGroupID).ObjectRight);
        var grid = await client.GetAsync("api/DeviceGroup/GetFullInfoList").ReadResponse<JsonElement>();
        Assert.Contains(grid.Data.GetProperty("data").EnumerateArray(), x => x.GetProperty("AssetGroupName").GetString() == "Group with right");

        var delete = await client.DeleteAsync($"api/DeviceGroup/{group.DeviceGroupID}").ReadResponse<string>();
        Assert.Equal((621, "Group with right"), ((int)delete.ErrorCode, delete.Data));
    }

    [Fact]
    public async Task TheTreeListsRootsChildrenAndTheBranchOfADevice()
    {
        var device = await NewDeviceAsync("tree-pc");
        var root = await StoreNodeAsync("Tree root", null);
        var room = await StoreNodeAsync("Room 501", root, ConnectedNodeType.Room, 501);
        var duplicate = await client.PutAsJsonAsync("api/LogGroup", new LogGroupIOModel { GroupName = "Room 501", ParentLogGroupID = root }).ReadResponse<object>();
        Assert.Equal(ErrorCodes.LogGroupIsDuplicated, (ErrorCodes)(int)duplicate.ErrorCode);
        var added = await client.PostAsJsonAsync("api/LogGroup/AddLogGroupForNewDevice", new[] { new NewDeviceDialogDataModel { DeviceID = device.DeviceID, DeviceTypeID = device.DeviceTypeID, ObjectName = "tree-pc", ParentLogGroupID = room } })
            .ReadResponse<List<int>>();
        var deviceNode = added.Data.Single();

        var treeUser = await ClientWithRoleAsync("treeuser", role => [new UserRoleToLogGroup { UserRole = role, LogGroupID = root }, new UserRoleToLogGroup { UserRole = role, LogGroupID = room }]);
        var rootData = await treeUser.GetAsync("api/LogGroup/GetRootNode").ReadResponse<TreeViewDataWithTreeSettingIOModel>();
        Assert.True(rootData.Data.RootNodes.Single(x => x.TreeNodeID == root).HasChild);
        var children = await treeUser.GetAsync($"api/LogGroup/{room}/children").ReadResponse<List<TreeNodeIOModel>>();
        Assert.Equal(("tree-pc", (long?)device.DeviceID, false), (children.Data.Single().DisplayName, children.Data.Single().ConnectedNodeID, children.Data.Single().HasChild));
        var groups = await client.GetAsync("api/LogGroup/GetRoleGroupsTreeData").ReadResponse<List<TreeNodeIOModel>>();
        Assert.Contains(groups.Data, x => x.TreeNodeID == room);
        Assert.DoesNotContain(groups.Data, x => x.TreeNodeID == deviceNode);

        var branch = (await treeUser.GetAsync($"api/LogGroup/{(int)TreeNodeRef.Device}/{device.DeviceID}/BuildRelatedTree").ReadResponse<JsonElement>()).Data;
        Assert.Equal([root.ToString(), room.ToString()], branch.GetProperty("expandedNodes").EnumerateArray().Select(x => x.GetString()));
        Assert.Equal(deviceNode, branch.GetProperty("selectedNode").GetProperty("logGroupID").GetInt32());
        var roomData = branch.GetProperty("nodesData").GetProperty("children").EnumerateArray().Single(x => x.GetProperty("treeNodeID").GetInt64() == room);
        Assert.Equal(deviceNode, roomData.GetProperty("children")[0].GetProperty("treeNodeID").GetInt64());

        Assert.True((await treeUser.DeleteAsync($"api/LogGroup/{deviceNode}").ReadResponse<object>()).IsSuccess);
        Assert.Empty((await treeUser.GetAsync($"api/LogGroup/{room}/children").ReadResponse<List<TreeNodeIOModel>>()).Data);
    }

    [Fact]
    public async Task ADevicesNodeFollowsItsPlaceAndTheMoveIsInTheHistory()
    {
        var (place, deviceNode, roomB) = await PlacedDeviceAsync("placed-pc", 601, 602);

        place.RoomID = 602;
        await client.PutAsJsonAsync("api/DeviceMDLogGroup", place).ReadResponse<List<int>>();
        var moved = await client.PutAsJsonAsync("api/DeviceMDLogGroup/UpdateTree", new DeviceMDLogGroupUpdateModel { DeviceMDLogGroupID = place.DeviceMDLogGroupID, TreeNodeHistoryDescription = "moved" }).ReadResponse<object>();
        Assert.True(moved.IsSuccess);
        // The tree shows a user the nodes that his roles grant.
        var treeUser = await ClientWithRoleAsync("mover", role => [new UserRoleToLogGroup { UserRole = role, LogGroupID = roomB }]);
        Assert.Contains((await treeUser.GetAsync($"api/LogGroup/{roomB}/children").ReadResponse<List<TreeNodeIOModel>>()).Data, x => x.TreeNodeID == deviceNode);
        await using (var db = TestDatabase.NewContext())
        {
            var history = db.Set<LogGroupHistory>().Single(x => x.LogGroupID == deviceNode);
            Assert.Equal(("Room 602", "moved"), (history.GroupName, history.Description));
        }
        var atRoom = await client.GetAsync($"api/DeviceMDLogGroup/GetByMasterDataid/{(int)ConnectedNodeType.Room}/602").ReadResponse<List<DeviceMDLogGroupIOModel>>();
        Assert.Equal(place.DeviceMDLogGroupID, atRoom.Data.Single().DeviceMDLogGroupID);
    }

    [Fact]
    public async Task ADevicesPlaceIsRestoredWhenNoNodeFitsIt()
    {
        var (place, deviceNode, _) = await PlacedDeviceAsync("unplaced-pc", 611, 612);
        var original = (await client.GetAsync($"api/DeviceMDLogGroup/{place.DeviceMDLogGroupID}").ReadResponse<DeviceMDLogGroupIOModel>()).Data;

        place.RoomID = 699;
        await client.PutAsJsonAsync("api/DeviceMDLogGroup", place).ReadResponse<List<int>>();
        var failed = await client.PutAsJsonAsync("api/DeviceMDLogGroup/UpdateTree", new DeviceMDLogGroupUpdateModel { DeviceMDLogGroupID = place.DeviceMDLogGroupID, DeviceMDLogGroupOriginalInfoOnFailed = original }).ReadResponse<object>();
        Assert.Equal(620, (int)failed.ErrorCode);
        Assert.Equal(611, (await client.GetAsync($"api/TreeNodeToResponsible/{deviceNode}").ReadResponse<DeviceMDLogGroupIOModel>()).Data.RoomID);
    }

    [Fact]
    public async Task TheResponsibleOfSeveralNodesIsStoredAndReadEnBloc()
    {
        var (place, deviceNode, _) = await PlacedDeviceAsync("responsible-pc", 621, 622);

        place.CostUnit = "CU-7";
        Assert.True((await client.PutAsJsonAsync("api/TreeNodeToResponsible/StoreEnBlocResponsible", new[] { place }).ReadResponse<object>()).IsSuccess);
        var responsible = await client.PutAsJsonAsync("api/TreeNodeToResponsible/GetEnBlocResponsible", new[] { (long)deviceNode }).ReadResponse<List<DeviceMDLogGroupIOModel>>();
        Assert.Equal("CU-7", responsible.Data.Single().CostUnit);
    }

    [Fact]
    public async Task TheCommercialDataOfSeveralAssetsNameTheirCostCentre()
    {
        var (place, deviceNode, _) = await PlacedDeviceAsync("costcentre-pc", 631, 632);
        await using var db = TestDatabase.NewContext();
        var costCentre = new CostCenter { CostCenterName = "CC-7", Description = "Sales", LastUpdate = DateTime.Now };
        db.Add(costCentre);
        await db.SaveChangesAsync();
        place.CostCenterID = costCentre.CostCenterID;
        Assert.True((await client.PutAsJsonAsync("api/TreeNodeToResponsible/StoreEnBlocResponsible", new[] { place }).ReadResponse<object>()).IsSuccess);

        var assets = await client.PutAsJsonAsync("api/AssetCommercialData/GetEnBlocByAssetId", new[] { new GetEnBlocIOModel { AssetID = place.DeviceID, TreeNodeID = deviceNode } }).ReadResponse<List<AssetCommercialIOModel>>();
        Assert.Equal("CC-7 Sales", assets.Data.Single().TreeNodeToCostCenterInfo.CostCenterFullName);
    }

    /// <summary>A device whose node stands under the first of two room nodes; its place, its node and the second room.</summary>
    private async Task<(DeviceMDLogGroupIOModel, int, int)> PlacedDeviceAsync(string hostName, int roomA, int roomB)
    {
        var device = await NewDeviceAsync(hostName);
        var root = await StoreNodeAsync(hostName + " root", null);
        var nodeA = await StoreNodeAsync($"Room {roomA}", root, ConnectedNodeType.Room, roomA);
        var nodeB = await StoreNodeAsync($"Room {roomB}", root, ConnectedNodeType.Room, roomB);
        var deviceNode = await StoreDeviceNodeAsync(device, nodeA);
        var place = (await client.GetAsync($"api/DeviceMDLogGroup/GetByTreeNodeId/{deviceNode}").ReadResponse<DeviceMDLogGroupIOModel>()).Data;
        Assert.Equal((device.DeviceID, (int?)roomA), (place.DeviceID, place.RoomID));
        return (place, deviceNode, nodeB);
    }

    [Fact]
    public async Task AnAssetsOverviewIsStoredAndReadByKind()
    {
        var device = await NewDeviceAsync("asset-pc");
        var (deviceID, node) = (device.DeviceID, await StoreDeviceNodeAsync(device, null));

        var group = await client.GetAsync($"api/Asset/GetAssetGroupInfo/{deviceID}").ReadResponse<AssetGroupedIOModel>();
        Assert.Equal("PC type", group.Data.AssetBaseInfo.AssetType_Name);
        var info = (await client.GetAsync($"api/Asset/GetPcAndServerInfo/{deviceID}").ReadResponse<List<PcAndServerIOModel>>()).Data.Single();
        info.BaseInfo.AssetName = "asset-renamed";
        info.AssetCommercialInfo.InventoryNo = "INV-42";
        Assert.True((await client.PutAsJsonAsync("api/Asset/StorePcAndServerInfo", info).ReadResponse<List<int>>()).IsSuccess);

        var mobile = await client.GetAsync($"api/Asset/GetMobileInfo/{deviceID}").ReadResponse<MobileIOModel>();
        Assert.Equal(("asset-renamed", "INV-42"), (mobile.Data.BaseInfo.AssetName, mobile.Data.AssetCommercialInfo.InventoryNo));
        Assert.Equal("asset-renamed", (await client.GetAsync($"api/LogGroup/{node}").ReadResponse<LogGroupIOModel>()).Data.GroupName);

        var design = (await client.GetAsync($"api/Asset/GetAssetFormDesign/{deviceID}/{node}").ReadResponse<List<AssetFormDesignIOModel>>()).Data.Single();
        Assert.Equal("INV-42", design.CommercialDevDataInfo.InventoryNo);
        design.DeviceInfo.Model = "Model 9";
        Assert.True((await client.PutAsJsonAsync("api/Asset/StoreAssetFormDesign", design).ReadResponse<object>()).IsSuccess);
        var chattel = await client.GetAsync($"api/Asset/GetChattelInfo/{deviceID}").ReadResponse<List<ChattelIOModel>>();
        Assert.Equal("Model 9", chattel.Data.Single().BaseInfo.Model);
    }

    [Fact]
    public async Task UserRolesAreStoredListedAndRead()
    {
        var stored = await client.PutAsJsonAsync("api/UserRole", new UserRoleIOModel { UserRoleName = "Listed role" }).ReadResponse<JsonElement>();
        Assert.True(stored.IsSuccess);
        var roles = await client.GetAsync("api/UserRole").ReadResponse<List<UserRoleIOModel>>();
        var role = roles.Data.Single(x => x.UserRoleName == "Listed role");
        Assert.Equal("Listed role", (await client.GetAsync($"api/UserRole/{role.UserRoleID}").ReadResponse<UserRoleIOModel>()).Data.UserRoleName);
    }

    [Fact]
    public async Task ATranslationOfANewTableAndColumnIsStoredWithTheColumnUnderThatTable()
    {
        await using var db = TestDatabase.NewContext();
        var culture = new CultureCode { CultureCodeCode = "en", LastUpdate = DateTime.Now };
        db.Add(culture);
        await db.SaveChangesAsync();
        var model = new LocalizationDataFullInfoIOModel
        {
            TableInfo = new LocalizationTableIOModel { TableName = "DEVICEGROUP" },
            ColumnInfo = new LocalizationColumnIOModel { ColumnName = "DEVICEGROUPNAME" },
            DataInfo = new LocalizationDataIOModel { DataID = 5, CultureCodeID = culture.CultureCodeID, DataValue = "Printers" }
        };
        var stored = await client.PutAsJsonAsync("api/LocalizationData/StoreFullInfo", model).ReadResponse<LocalizationDataFullInfoIOModel>();
        Assert.True(stored.IsSuccess, stored.Message);
        Assert.Equal(stored.Data.DataInfo.LocalizationTableID, db.Set<LocalizationColumn>().Single(x => x.LocalizationColumnID == stored.Data.DataInfo.LocalizationColumnID).LocalizationTableID);
    }

    [Fact]
    public async Task ADeletedDomainIsNoLongerAmongTheKeptDomains()
    {
        var id = (await client.PutAsJsonAsync("api/ADLoaderSettingsDomain", new ADLoaderSettingsDomainIOModel { ADDomain = "gone.local", ADServer = "127.0.0.1" }).ReadResponse<int>()).Data;
        Assert.Contains(DRARIRA.ActiveDirectory.DomainConfigManager.GetDomainConfigs(), x => x.Domain == "gone.local");

        Assert.True((await client.DeleteAsync($"api/ADLoaderSettingsDomain/{id}").ReadResponse<object>()).IsSuccess);
        Assert.DoesNotContain(DRARIRA.ActiveDirectory.DomainConfigManager.GetDomainConfigs(), x => x.Domain == "gone.local");
    }

    [Fact]
    public async Task TheLicenceInfoAnswersItsErrorWithoutALicence()
        => Assert.False((await client.GetAsync("api/AssetDeskLicense/GetInfo").ReadResponse<object>()).IsSuccess);

    private async Task<int> StoreNodeAsync(string name, int? parent, ConnectedNodeType? type = null, int? refID = null)
        => (await client.PutAsJsonAsync("api/LogGroup", new LogGroupIOModel { GroupName = name, ParentLogGroupID = parent, RefType = (int?)type, RefID = refID, CanDelete = true })
            .ReadResponse<int>()).Data;

    private async Task<int> StoreDeviceNodeAsync(Device device, int? parent)
        => (await client.PutAsJsonAsync("api/LogGroup", new LogGroupIOModel { GroupName = device.HostName, ParentLogGroupID = parent, RefType = (int)TreeNodeRef.Device, RefID = device.DeviceID, RefSubtype = device.DeviceTypeID })
            .ReadResponse<int>()).Data;

    /// <summary>
    /// A client for a new user whose one role holds the given grants.
    /// </summary>
    private async Task<HttpClient> ClientWithRoleAsync(string name, Func<UserRole, object[]> grants)
    {
        await using var db = TestDatabase.NewContext();
        var user = new UserAdmin { UserName = name, LastUpdate = DateTime.Now };
        var role = new UserRole { UserRoleName = name, LastUpdate = DateTime.Now };
        db.AddRange([new UserAdminToUserRole { UserAdmin = user, UserRole = role }, .. grants(role)]);
        await db.SaveChangesAsync();
        return factory.ClientFor(user.UserAdminID, name);
    }

    private static async Task<Device> NewDeviceAsync(string hostName)
    {
        await using var db = TestDatabase.NewContext();
        var device = new Device
        {
            HostName = hostName,
            DeviceType = new DeviceType { TypeName = "PC type", DeviceGroup = new DeviceGroup { DeviceGroupName = "PCs" }, LastUpdate = DateTime.Now },
            LastUpdate = DateTime.Now
        };
        db.AddRange(device, new CommercialDevData { Device = device, LastUpdate = DateTime.Now });
        await db.SaveChangesAsync();
        return device;
    }
}
