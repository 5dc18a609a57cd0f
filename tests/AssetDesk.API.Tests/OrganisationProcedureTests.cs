using System.Net.Http.Json;
using System.Text.Json;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace AssetDesk.API.Tests;

/// <summary>
/// The organisation procedures (10_ to 12_ scripts) through the routes that call them.
/// </summary>
[Collection("Database")]
public class OrganisationProcedureTests(ApiFactory factory)
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    [Fact]
    public async Task PlacesAreListedWithTheirHierarchy()
    {
        var (client, location, buildingId) = await OrganisationAsync();

        var buildings = await client.GetAsync("api/Building/GetSelectList").ReadResponse<List<JsonElement>>();
        Assert.Equal(location.ShortName, Find(buildings.Data, "buildingName", $"B{tag}").GetProperty("location").GetString());
        var report = await client.GetAsync("api/Building/GetFullInfoList").ReadResponse<JsonElement>();
        Assert.Equal("Main St 1", Find(report.Data.GetProperty("data").EnumerateArray(), "BuildingName", $"B{tag}").GetProperty("Street").GetString());
        var rooms = await client.GetAsync("api/Room/GetSelectList").ReadResponse<List<JsonElement>>();
        Assert.Equal($"F{tag}", Find(rooms.Data, "roomName", $"R{tag}").GetProperty("floor").GetString());
        var floors = await client.GetAsync("api/Floor/GetSelectList").ReadResponse<List<JsonElement>>();
        Assert.Equal($"B{tag}", Find(floors.Data, "floorName", $"F{tag}").GetProperty("building").GetString());
        var locations = await client.GetAsync("api/Location/GetSelectList").ReadResponse<List<JsonElement>>();
        Assert.Contains(locations.Data, x => x.GetProperty("locationName").GetString() == location.ShortName);
    }

    [Fact]
    public async Task DepartmentsEmployeesAndCostCentersShowOnlyTheUsersCompanyCodes()
    {
        var (client, _, _) = await OrganisationAsync();

        var departments = await client.GetAsync("api/Department/GetSelectList").ReadResponse<List<JsonElement>>();
        Assert.Equal($"CC{tag} Sales", Find(departments.Data, "departmentName", $"D{tag}").GetProperty("costCenterFullName").GetString());
        var employees = await client.GetAsync("api/Employee/GetSelectList").ReadResponse<List<JsonElement>>();
        var employee = Find(employees.Data, "name", $"Doe{tag}");
        Assert.Equal(($"Doe{tag}, John", $"D{tag}", $"R{tag}", $"S{tag} Seen"), (employee.GetProperty("fullName").GetString(),
            employee.GetProperty("department").GetString(), employee.GetProperty("room").GetString(), employee.GetProperty("companyCodeFullName").GetString()));
        var costCenters = await client.GetAsync("api/CostCenter/GetSelectList").ReadResponse<List<JsonElement>>();
        Assert.Contains(costCenters.Data, x => x.GetProperty("costCenterName").GetString() == $"CC{tag}");

        // Rows of the other company code stay out.
        Assert.DoesNotContain(departments.Data, x => x.GetProperty("departmentName").GetString() == $"XD{tag}");
        Assert.DoesNotContain(employees.Data, x => x.GetProperty("name").GetString() == $"Roe{tag}");
        Assert.DoesNotContain(costCenters.Data, x => x.GetProperty("costCenterName").GetString() == $"XC{tag}");
    }

    [Fact]
    public async Task AFloorMovedToAnotherBuildingTakesItsNodeAndDevicesAlongAndABuildingWithoutDevicesItsNode()
    {
        var (client, location, buildingId) = await OrganisationAsync();
        var other = await Add(new Location { ShortName = $"O{tag}" });
        var target = (await client.PutAsJsonAsync("api/Building", new { BuildingName = $"OB{tag}", other.LocationID }).ReadResponse<int>()).Data;
        await factory.ClientFor(1, "tester").GetAsync("api/LogGroup/GenerateTree").ReadResponse<object>();
        using var db = TestDatabase.NewContext();
        var floor = await db.Set<Floor>().AsNoTracking().SingleAsync(x => x.FloorName == $"F{tag}");
        LogGroup Node(int type, int id) => db.Set<LogGroup>().AsNoTracking().Single(x => x.RefType == type && x.RefID == id);
        var type = await NewDeviceType($"T{tag}");
        var device = await Add(new Device { DeviceTypeID = type.DeviceTypeID, HostName = $"PC{tag}" });
        var place = await Add(new DeviceMDLogGroup { DeviceID = device.DeviceID, LocationID = location.LocationID, BuildingID = buildingId, FloorID = floor.FloorID });
        await Add(new LogGroup { RefType = 3, RefID = device.DeviceID, RefSubtype = type.DeviceTypeID, DeviceMDLogGroupID = place.DeviceMDLogGroupID, ParentLogGroupID = Node(16, floor.FloorID).LogGroupID, GroupName = $"PC{tag}" });
        await Add(new LogGroupHistory { DeviceID = device.DeviceID, FromDateTime = DateTime.Now, Description = "Bought" });

        // A change in place is no move; a move without a reason (reasons off) is written without one.
        await client.PutAsJsonAsync("api/Floor", new { floor.FloorID, FloorName = $"F{tag}", Description = "Upstairs", location.LocationID, BuildingID = buildingId }).ReadResponse<int>();
        Assert.Equal(1, await db.Set<LogGroupHistory>().CountAsync(x => x.DeviceID == device.DeviceID));
        await client.PutAsJsonAsync("api/Floor", new { floor.FloorID, FloorName = $"F{tag}", other.LocationID, BuildingID = target }).ReadResponse<int>();
        Assert.Equal(Node(7, target).LogGroupID, Node(16, floor.FloorID).ParentLogGroupID);
        var moved = await db.Set<DeviceMDLogGroup>().AsNoTracking().SingleAsync(x => x.DeviceMDLogGroupID == place.DeviceMDLogGroupID);
        Assert.Equal((other.LocationID, target, floor.FloorID), (moved.LocationID.Value, moved.BuildingID.Value, moved.FloorID.Value));
        var history = await db.Set<LogGroupHistory>().Where(x => x.DeviceID == device.DeviceID).OrderBy(x => x.LogGroupHistoryID).ToListAsync();
        Assert.Equal([("Bought", true, null), (null, false, $"F{tag}")], history.Select(x => (x.Description, x.ToDateTime != null, x.GroupName)));

        await client.PutAsJsonAsync("api/Building", new { BuildingID = buildingId, BuildingName = $"B{tag}", other.LocationID }).ReadResponse<int>();
        Assert.Equal(Node(9, other.LocationID).LogGroupID, Node(7, buildingId).ParentLogGroupID);
    }

    /// <summary>Two company codes, the user seeing the first, and master data under each; the user's client, the location and the building.</summary>
    private async Task<(HttpClient, Location, int)> OrganisationAsync()
    {
        var seen = await Add(new CompanyCode { CompanyCodeCode = $"S{tag}", CompanyCodeName = "Seen" });
        var hidden = await Add(new CompanyCode { CompanyCodeCode = $"H{tag}" });
        var (userId, _) = await NewUser(seen.CompanyCodeID);
        var client = factory.ClientFor(userId, $"u{tag}");
        var costCenter = await Add(new CostCenter { CompanyCodeID = seen.CompanyCodeID, CostCenterName = $"CC{tag}", Description = "Sales" });
        var otherCostCenter = await Add(new CostCenter { CompanyCodeID = hidden.CompanyCodeID, CostCenterName = $"XC{tag}" });
        var department = await Add(new Department { CostCenterID = costCenter.CostCenterID, DepartmentName = $"D{tag}" });
        await Add(new Department { CostCenterID = otherCostCenter.CostCenterID, DepartmentName = $"XD{tag}" });
        var location = await Add(new Location { ShortName = $"L{tag}" });
        var buildingId = (await client.PutAsJsonAsync("api/Building", new { BuildingName = $"B{tag}", location.LocationID }).ReadResponse<int>()).Data;
        await Add(new Address { ConnectedNodeType = (int)ConnectedNodeType.Building, ConnectedNodeID = buildingId, Street = "Main St 1" });
        var floor = await Add(new Floor { LocationID = location.LocationID, BuildingID = buildingId, FloorName = $"F{tag}" });
        var roomType = await Add(new RoomType { TypeName = "Office" });
        var room = await Add(new Room { LocationID = location.LocationID, BuildingID = buildingId, FloorID = floor.FloorID, RoomTypeID = roomType.RoomTypeID, RoomName = $"R{tag}" });
        await Add(new Employee { Name = $"Doe{tag}", Prename = "John", CostCenterID = costCenter.CostCenterID, DepartmentID = department.DepartmentID, RoomID = room.RoomID });
        await Add(new Employee { Name = $"Roe{tag}", CostCenterID = otherCostCenter.CostCenterID });
        return (client, location, buildingId);
    }

    [Fact]
    public async Task UsersRolesAndRightsAreListed()
    {
        var code = await Add(new CompanyCode { CompanyCodeCode = $"C{tag}" });
        var (userId, roleId) = await NewUser(code.CompanyCodeID);
        var client = factory.ClientFor(userId, $"u{tag}");
        var group = await Add(new ContractGroup { ShortName = $"G{tag}" });
        await Add(new UserRoleToAbstract { UserRoleID = roleId, AbstractRefType = (int)TypeOfUserRoleToAbstract.ContractGroup, AbstractRefID = group.ContractGroupID, AbstractRight = 2 });

        var users = await client.GetAsync("api/UserAdmin/GetFullInfoList").ReadResponse<JsonElement>();
        var user = Find(users.Data.GetProperty("data").EnumerateArray(), "UserName", $"u{tag}");
        Assert.Equal(($"\"r{tag}\"", $"\"C{tag}\""), (user.GetProperty("AvailableUserRoleRoleNames").GetString(), user.GetProperty("AvailableCompanyCodeCodes").GetString()));
        var roles = await client.GetAsync("api/UserRole/GetFullInfoList").ReadResponse<JsonElement>();
        Assert.Equal($"\"C{tag}\"", Find(roles.Data.GetProperty("data").EnumerateArray(), "UserRoleName", $"r{tag}").GetProperty("AvailableCompanyCodeCodes").GetString());
        var roleRights = await client.GetAsync($"api/UserRoleToAbstract/GetAbstrRightToUserRole/{(int)TypeOfUserRoleToAbstract.ContractGroup}/{group.ContractGroupID}").ReadResponse<List<JsonElement>>();
        Assert.Equal(2, Find(roleRights.Data, "userRoleName", $"r{tag}").GetProperty("abstractRight").GetInt32());
        var contractTree = await client.GetAsync($"api/UserRoleToAbstract/GetContractRightByRole/{roleId}").ReadResponse<List<JsonElement>>();
        Assert.Equal(2, Find(contractTree.Data, "caption", $"G{tag}").GetProperty("abstractRight").GetInt32());

        // A role's right on a device group holds for its types unless the type has its own.
        var readable = await NewDeviceType($"Read{tag}");
        var closedGroup = await NewDeviceGroup(900, "Closed");
        var closed = await Add(new DeviceType { DeviceGroupID = closedGroup.DeviceGroupID, TypeName = $"Closed{tag}" });
        await Add(new UserRoleToDeviceGroup { UserRoleID = roleId, DeviceGroupID = closedGroup.DeviceGroupID, ObjectRight = 0 });
        await Add(new UserRoleToDeviceType { UserRoleID = roleId, DeviceTypeID = readable.DeviceTypeID, ObjectRight = 2 });
        await Add(new Device { DeviceTypeID = readable.DeviceTypeID, HostName = $"PC{tag}" });
        await Add(new Device { DeviceTypeID = closed.DeviceTypeID, HostName = $"Box{tag}" });

        var types = await client.GetAsync("api/DeviceType/GetSelectList").ReadResponse<List<JsonElement>>();
        Assert.Contains(types.Data, x => x.GetProperty("assetTypeID").GetInt32() == readable.DeviceTypeID);
        Assert.DoesNotContain(types.Data, x => x.GetProperty("assetTypeID").GetInt32() == closed.DeviceTypeID);
        var typeReport = await client.GetAsync("api/DeviceType/GetFullInfoList").ReadResponse<JsonElement>();
        Assert.Equal(2, Find(typeReport.Data.GetProperty("data").EnumerateArray(), "TypeName", $"Read{tag}").GetProperty("ObjectRight").GetInt32());
        var devices = await client.GetAsync("api/Device/GetSelectList").ReadResponse<List<JsonElement>>();
        Assert.Equal($"Read{tag}", Find(devices.Data, "assetName", $"PC{tag}").GetProperty("assetTypeName").GetString());
        Assert.DoesNotContain(devices.Data, x => x.GetProperty("assetName").GetString() == $"Box{tag}");

        await Add(new ServiceType { ServiceTypeName = $"S{tag}", Costs = 100m, TaxRate = 19 });
        var services = await client.GetAsync("api/ServiceType/GetFullInfoList").ReadResponse<JsonElement>();
        Assert.Equal(119m, Find(services.Data.GetProperty("data").EnumerateArray(), "ServiceTypeName", $"S{tag}").GetProperty("CostsWithTax").GetDecimal());
    }

    [Fact]
    public async Task TheTreeShowsTheGroupsOfTheUsersRoles()
    {
        var (userId, roleId) = await NewUser();
        var client = factory.ClientFor(userId, $"u{tag}");
        var root = await Add(new LogGroup { GroupName = $"Root{tag}", HasChild = true });
        var child = await Add(new LogGroup { ParentLogGroupID = root.LogGroupID, GroupName = $"Sub{tag}", HasChild = true });
        var other = await Add(new LogGroup { GroupName = $"Other{tag}" });
        var type = await NewDeviceType($"T{tag}");
        var device = await Add(new Device { DeviceTypeID = type.DeviceTypeID, HostName = $"PC{tag}" });
        var deviceNode = await Add(new LogGroup { ParentLogGroupID = child.LogGroupID, GroupName = $"PC{tag}", RefType = (int)TreeNodeRef.Device, RefID = device.DeviceID, RefSubtype = type.DeviceTypeID });

        var rights = new { UserRoleID = roleId, LstTreeNodeIDDirectRight = Array.Empty<long>(), LstTreeNodeIDWithChildRight = new long[] { root.LogGroupID } };
        Assert.True((await client.PutAsJsonAsync("api/UserRoleToLogGroup/UpdateUserRoleToLogGroupByRoleID", rights).ReadResponse<object>()).IsSuccess);

        var found = await client.PostAsJsonAsync("api/SearchContent/search-tree", new { SearchText = tag }).ReadResponse<List<JsonElement>>();
        Assert.Equal(new[] { $"PC{tag}", $"Root{tag}", $"Sub{tag}" }, found.Data.Select(x => x.GetProperty("displayName").GetString()).Order());
        var node = Find(found.Data, "displayName", $"PC{tag}");
        Assert.Equal((type.DeviceTypeID, 3, device.DeviceID), (node.GetProperty("assetTypeID").GetInt32(), node.GetProperty("objectRight").GetInt32(), node.GetProperty("connectedNodeID").GetInt32()));
        var parents = await client.GetAsync($"api/SearchContent/getParentsById/{deviceNode.LogGroupID}").ReadResponse<List<JsonElement>>();
        Assert.Equal(new long[] { deviceNode.LogGroupID }, parents.Data.Select(x => x.GetProperty("treeNodeID").GetInt64()));
        Assert.DoesNotContain(found.Data, x => x.GetProperty("treeNodeID").GetInt64() == other.LogGroupID);

        var roots = await client.GetAsync("api/LogGroup/GetRootNode").ReadResponse<JsonElement>();
        Assert.Contains($"Root{tag}", roots.Data.GetRawText());
        Assert.DoesNotContain($"Other{tag}", roots.Data.GetRawText());
        var children = await client.GetAsync($"api/LogGroup/{root.LogGroupID}/Children").ReadResponse<JsonElement>();
        Assert.Contains($"Sub{tag}", children.Data.GetRawText());
    }

    [Fact]
    public async Task GeneratingTheTreeHangsEachPlaceAndMarkedEmployeeUnderItsParent()
    {
        var location = await Add(new Location { ShortName = $"Loc{tag}" });
        var building = await Add(new Building { LocationID = location.LocationID, BuildingName = $"Bld{tag}", LastUpdate = DateTime.Now });
        var department = await Add(new Department { DepartmentName = $"Dep{tag}", LastUpdate = DateTime.Now });
        // A place goes before the department; without either the employee's node sits at the top.
        var placed = await Add(new Employee { Name = $"Doe{tag}", BuildingID = building.BuildingID, DepartmentID = department.DepartmentID, IsCreateEmployeeInTree = true, LastUpdate = DateTime.Now });
        var free = await Add(new Employee { Name = $"Roe{tag}", IsCreateEmployeeInTree = true, LastUpdate = DateTime.Now });

        Assert.True((await factory.ClientFor(1, "tester").GetAsync("api/LogGroup/GenerateTree").ReadResponse<object>()).IsSuccess);

        using var context = TestDatabase.NewContext();
        LogGroup Node(int type, int id) => context.Set<LogGroup>().Single(g => g.RefType == type && g.RefID == id);
        Assert.Equal((Node(9, location.LocationID).LogGroupID, Node(7, building.BuildingID).LogGroupID, null, $"Doe{tag}"),
            (Node(7, building.BuildingID).ParentLogGroupID, Node(6, placed.EmployeeID).ParentLogGroupID, Node(6, free.EmployeeID).ParentLogGroupID, Node(6, placed.EmployeeID).GroupName));
    }

    [Fact]
    public async Task DeletesRemoveWhatIsFreeAndKeepWhatIsInUse()
    {
        var (userId, roleId) = await NewUser();
        var client = factory.ClientFor(userId, $"u{tag}");
        var free = await Add(new Building { BuildingName = $"Free{tag}" });
        var used = await Add(new Building { BuildingName = $"Used{tag}" });
        await Add(new Floor { BuildingID = used.BuildingID, FloorName = $"F{tag}" });
        Assert.True((await client.DeleteAsync($"api/Building/{free.BuildingID}").ReadResponse<object>()).IsSuccess);
        var refused = await client.DeleteAsync($"api/Building/{used.BuildingID}").ReadResponse<string>();
        Assert.Equal((ErrorCodes.STORELOCATION_OCCUPANYSTORAGELOCATION, $"Used{tag}"), ((ErrorCodes)(int)refused.ErrorCode, refused.Data));

        var employee = await Add(new Employee { Name = $"E{tag}" });
        var named = await Add(new Employee { Name = $"N{tag}" });
        await Add(new PurchaseOffer { EmployeeID = named.EmployeeID });
        var references = await client.GetAsync($"api/Employee/{named.EmployeeID}/GetReferences").ReadResponse<List<JsonElement>>();
        Assert.Equal(2, Assert.Single(references.Data).GetProperty("refType").GetInt32());
        Assert.Equal(ErrorCodes.EmployeeCouldNotBeDeleted, (ErrorCodes)(int)(await client.DeleteAsync($"api/Employee/{named.EmployeeID}").ReadResponse<object>()).ErrorCode);
        Assert.True((await client.DeleteAsync($"api/Employee/{employee.EmployeeID}").ReadResponse<object>()).IsSuccess);

        var type = await NewDeviceType($"T{tag}");
        var service = await Add(new ServiceType { ServiceTypeName = $"S{tag}" });
        await client.DeleteAsync($"api/DeviceType/{type.DeviceTypeID}").ReadResponse<object>();
        await client.DeleteAsync($"api/ServiceType/{service.ServiceTypeID}").ReadResponse<object>();
        var role = await Add(new UserRole { UserRoleName = $"Gone{tag}" });
        await client.DeleteAsync($"api/UserRole/{role.UserRoleID}").ReadResponse<object>();
        var user = await Add(new UserAdmin { UserName = $"Gone{tag}" });
        await Add(new UserAdminToUserRole { UserAdminID = user.UserAdminID, UserRoleID = roleId });
        Assert.True((await client.DeleteAsync($"api/UserAdmin/{user.UserAdminID}").ReadResponse<object>()).IsSuccess);

        // Disposing the objects of a group removes their nodes and data and records them as disposed.
        var disposable = await NewDeviceType($"D{tag}");
        var group = await Add(new LogGroup { GroupName = $"G{tag}", HasChild = true });
        var device = await Add(new Device { DeviceTypeID = disposable.DeviceTypeID, HostName = $"PC{tag}" });
        var node = await Add(new LogGroup { ParentLogGroupID = group.LogGroupID, GroupName = $"PC{tag}", RefType = (int)TreeNodeRef.Device, RefID = device.DeviceID, RefSubtype = disposable.DeviceTypeID });
        await Add(new UserRoleToLogGroup { UserRoleID = roleId, LogGroupID = group.LogGroupID });
        var dispose = new { Models = new[] { new { AssetID = device.DeviceID, DisposalReason = "broken", DisposalDate = DateTime.Now } },
            LogGroupIds = $"{group.LogGroupID}|{node.LogGroupID}", DeleteOnlyUnderGroup = 1 };
        Assert.True((await client.PostAsJsonAsync("api/AssetDisposedData/DisposeObjects", dispose).ReadResponse<object>()).IsSuccess);

        using var db = TestDatabase.NewContext();
        Assert.Equal((false, true, false, false, false, false, false, true),
            (await db.Set<Building>().AnyAsync(x => x.BuildingID == free.BuildingID), await db.Set<Building>().AnyAsync(x => x.BuildingID == used.BuildingID),
             await db.Set<Employee>().AnyAsync(x => x.EmployeeID == employee.EmployeeID), await db.Set<DeviceType>().AnyAsync(x => x.DeviceTypeID == type.DeviceTypeID),
             await db.Set<ServiceType>().AnyAsync(x => x.ServiceTypeID == service.ServiceTypeID), await db.Set<UserRole>().AnyAsync(x => x.UserRoleID == role.UserRoleID),
             await db.Set<UserAdmin>().AnyAsync(x => x.UserAdminID == user.UserAdminID), await db.Set<LogGroup>().AnyAsync(x => x.LogGroupID == group.LogGroupID)));
        Assert.False(await db.Set<Device>().AnyAsync(x => x.DeviceID == device.DeviceID));
        Assert.Equal("broken", (await db.Set<DisposedObjects>().SingleAsync(x => x.ObjectName == $"PC{tag}")).DisposalReason);
    }

    private static async Task<T> Add<T>(T entity) where T : class
    {
        using var db = TestDatabase.NewContext();
        db.Add(entity);
        await db.SaveChangesAsync();
        return entity;
    }

    /// <summary>A user with one role that sees the given company codes.</summary>
    private async Task<(int UserId, int RoleId)> NewUser(params int[] companyCodeIds)
    {
        var user = await Add(new UserAdmin { UserName = $"u{tag}" });
        var role = await Add(new UserRole { UserRoleName = $"r{tag}" });
        await Add(new UserAdminToUserRole { UserAdminID = user.UserAdminID, UserRoleID = role.UserRoleID });
        foreach (var id in companyCodeIds)
            await Add(new UserRoleToCompanyCode { UserRoleID = role.UserRoleID, CompanyCodeID = id });
        return (user.UserAdminID, role.UserRoleID);
    }

    private static async Task<DeviceGroup> NewDeviceGroup(int id, string name)
    {
        using var db = TestDatabase.NewContext();
        return await db.Set<DeviceGroup>().FindAsync(id) ?? await Add(new DeviceGroup { DeviceGroupID = id, DeviceGroupName = name });
    }

    /// <summary>A device type in group 2, one of the groups that the device select list offers.</summary>
    private static async Task<DeviceType> NewDeviceType(string name)
        => await Add(new DeviceType { DeviceGroupID = (await NewDeviceGroup((int)TypeOfAssetGroup.Desktops, "Desktops")).DeviceGroupID, TypeName = name });

    private static JsonElement Find(IEnumerable<JsonElement> rows, string field, string value)
        => rows.Single(x => x.TryGetProperty(field, out var v) && v.ValueKind == JsonValueKind.String && v.GetString() == value);
}
