using System.Net.Http.Json;
using System.Text.Json;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace AssetDesk.API.Tests;

/// <summary>
/// The report, KPI and reminder routes answer from rows that each test stores: a user with a role, an employee
/// node in the tree with a PC and a chattel under it, the PC's commercial data and software.
/// </summary>
[Collection("Database")]
public class ReportProcedureTests(ApiFactory factory)
{
    private record Scene(HttpClient Client, string Tag, int EmployeeNode, int OtherNode, int Pc, int Desk, int Employee,
        int CostCenter, int CompanyCode);

    [Fact]
    public async Task AssetReportsListTheDevicesUnderTheNode()
    {
        var s = NewScene();
        var pc = Assert.Single(await Rows(s, $"ReportDeviceOverview/{s.EmployeeNode}"));
        Assert.Equal(($"{s.Tag}-PC", "Doe, Jane", "R101", $"{s.Tag}-HQ", "4100"), (Text(pc, "AssetName"), Text(pc, "Employee"),
            Text(pc, "Room"), Text(pc, "Location"), Text(pc, "CostCenterName")));
        Assert.Equal((119m, 14, 3), (Get(pc, "PurchasePriceWithTax").GetDecimal(), Get(pc, "AgeInMonth").GetInt32(),
            Get(pc, "ObjectRight").GetInt32()));
        Assert.Equal($"{s.Tag}-DESK", Text(Assert.Single(await Rows(s, $"ReportChattelOverview/{s.EmployeeNode}")), "AssetName"));
        Assert.Equal(2, (await Rows(s, $"ReportEnterpriseOverview/{s.EmployeeNode}")).Count);
        var software = Assert.Single(await Rows(s, $"ReportInstalledSoftware/{s.EmployeeNode}"));
        Assert.Equal(("Office", "16"), (Text(software, "ProdName"), Text(software, "ProdVersion")));
        var os = Assert.Single(await Rows(s, $"ReportOSOverview/{s.EmployeeNode}"));
        Assert.Equal(("Windows", "64-bit"), (Text(os, "ProdName"), Text(os, "OSArchitecture")));

        var disposable = Get((await s.Client.GetAsync($"api/AssetDisposedData/{s.EmployeeNode}/GetDisposableObjs")
            .ReadResponse<JsonElement>()).Data, "DisposableObjects").EnumerateArray().ToList();
        Assert.Equal(new[] { s.Pc, s.Desk }.Order(), disposable.Select(x => Get(x, "DeviceID").GetInt32()).Order());
        Assert.Equal(100m, Get(disposable.Single(x => Get(x, "DeviceID").GetInt32() == s.Pc), "AssetValue").GetDecimal());

        var stored = await s.Client.PutAsJsonAsync("api/AssetDisposedData", new { AssetID = s.Pc, DisposalReason = "broken",
            DisposalDate = DateTime.Today, CostCenter = "4100", CompanyCodeID = s.CompanyCode, AssetValue = 50m }).ReadResponse<long>();
        var disposed = Assert.Single(await Rows(s, "ReportAssetDisposedData"), x => Get(x, "AssetDisposedDataID").GetInt64() == stored.Data);
        Assert.Equal(("broken", 50m), (Text(disposed, "DisposalReason"), Get(disposed, "AssetValue").GetDecimal()));
    }

    [Fact]
    public async Task KpiIsComputedFromTheDeviceAndItsHistory()
    {
        var s = NewScene();
        var kpi = (await s.Client.GetAsync($"api/KPI/GetAssetKPI/{s.Pc}").ReadResponse<JsonElement>()).Data;
        Assert.Equal((14, 1, 1, 0, $"{s.Tag}-HQ"), (Get(kpi, "KPI_AgeInMonth").GetInt32(), Get(kpi, "KPI_StateActive").GetInt32(),
            Get(kpi, "KPI_StateWarranty").GetInt32(), Get(kpi, "KPI_StateMaintenance").GetInt32(), Text(kpi, "Location")));
        var all = (await s.Client.GetAsync("api/KPI/GetReportAssetKPI").ReadResponse<List<JsonElement>>()).Data;
        Assert.Equal(-1, Get(all.Single(x => Get(x, "AssetID").GetInt32() == s.Desk), "KPI_StateAudit").GetInt32());

        Store(new KPIHistory { DeviceID = s.Pc, ObjectTypeID = DeviceTypeOf(s.Pc), CostCenterID = s.CostCenter, Age = 7, AuditState = 2,
            CreateDate = DateTime.Today.AddMonths(-1) });
        var history = (await s.Client.GetAsync("api/KPI/GetReportAssetKPIHistory").ReadResponse<List<JsonElement>>()).Data;
        var row = Assert.Single(history, x => Get(x, "AssetID").GetInt32() == s.Pc);
        Assert.Equal((7, 2, "4100"), (Get(row, "KPI_AgeInMonth").GetInt32(), Get(row, "KPI_StateAudit").GetInt32(),
            Text(row, "CostCenterName")));
    }

    [Fact]
    public async Task ContractReportsJoinTheAssignedObjectsAndPayments()
    {
        var s = NewScene();
        var contract = NewContract(s);
        var partner = Assert.Single(await Rows(s, "ReportContract/Contract_Partner"), x => Id(x) == contract);
        Assert.Equal(($"{s.Tag}-Vendor", "Doe, Jane", 1428m), (Text(partner, "Partner"), Text(partner, "ResponsibleEmployee"),
            Get(partner, "ContractValueWithTax").GetDecimal()));
        var asset = Assert.Single(await Rows(s, "ReportContract/Contract_Object"), x => Id(x) == contract);
        Assert.Equal(($"{s.Tag}-PC", "R101", 119m), (Text(asset, "HostName"), Text(asset, "Room"), Get(asset, "DevicePurchasePriceWithTax").GetDecimal()));
        var employee = Assert.Single(await Rows(s, "ReportContract/Contract_Employee"), x => Id(x) == contract);
        Assert.Equal(("Doe, Jane", $"{s.Tag}-HQ"), (Text(employee, "Employee"), Text(employee, "Location")));
        var licence = Assert.Single(await Rows(s, "ReportContract/Contract_SWLicenses"), x => Id(x) == contract);
        Assert.Equal(($"{s.Tag}-CON", "Office", 2, 595m), (Text(licence, "ConInventoryNo"), Text(licence, "CatProdName"),
            Get(licence, "AllocatedLicenses").GetInt32(), Get(licence, "SWValueWithTax").GetDecimal()));

        var cashFlow = (await Rows(s, "ReportContract/Contract_CashFlow", Filter(("CompanyCodeIDs", TypeCode.String, $"#{s.CompanyCode}#"),
            ("DateFrom", TypeCode.DateTime, new DateTime(2025, 1, 1)), ("DateTo", TypeCode.DateTime, new DateTime(2025, 12, 31, 23, 59, 59)))))
            .Where(x => Id(x) == contract).ToList();
        Assert.Equal((12, 1200m), (cashFlow.Count, cashFlow.Sum(x => Get(x, "ObjectBook_Costs").GetDecimal())));
    }

    [Fact]
    public async Task RemindersCarryTheDataOfWhatTheyRemindOf()
    {
        var s = NewScene();
        var contract = NewContract(s);
        Store(new Reminder { ReminderType = 1, ReminderSubType = 3, RefID = contract, Content = $"{s.Tag} ends", RemindDate = DateTime.Today });
        Store(new Reminder { ReminderType = 3, ReminderSubType = 1, RefID = s.Pc, Content = $"{s.Tag} warranty", RemindDate = DateTime.Today, IsRead = true });
        var reminders = (await s.Client.PostAsJsonAsync("api/ReportReminder/Reminder", Filter()).ReadResponse<List<JsonElement>>())
            .Data.Where(x => Text(x, "Reason")?.StartsWith(s.Tag) == true).ToList();
        Assert.Equal(2, reminders.Count);
        Assert.Equal(($"{s.Tag}-NO", "Doe, Jane"), (Text(reminders[0], "ContractNo"), Text(reminders[0], "ResponsibleEmployee")));
        Assert.Equal(($"{s.Tag}-PC", "Doe, Jane"), (Text(reminders[1], "Hostname"), Text(reminders[1], "Employee")));
    }

    [Fact]
    public async Task FiltersLeaveOutTheRowsTheyExclude()
    {
        var s = NewScene();
        var contract = NewContract(s);
        Assert.Empty(await Rows(s, $"ReportEnterpriseOverview/{s.OtherNode}"));
        Assert.DoesNotContain(await Rows(s, "ReportContract/Contract_CashFlow", Filter(("CompanyCodeIDs", TypeCode.String, "#-1#"))),
            x => Id(x) == contract);
        Store(new Reminder { ReminderType = 3, RefID = s.Pc, Content = $"{s.Tag} read", RemindDate = DateTime.Today, IsRead = true });
        var unread = (await s.Client.PostAsJsonAsync("api/ReportReminder/Reminder", Filter(("IsRead", TypeCode.Boolean, false)))
            .ReadResponse<List<JsonElement>>()).Data;
        Assert.DoesNotContain(unread, x => Text(x, "Reason") == $"{s.Tag} read");

        Assert.True((await s.Client.PostAsJsonAsync("api/UserChangeHistory/StoreAsList", new[]
        {
            new { RefType = 2, RefID = s.Pc, EventType = 8, Name = "asset", IDValue = "HostName", OldValue = "a", NewValue = "b" },
            new { RefType = 15, RefID = s.Pc, EventType = 8, Name = "contract", IDValue = "ContractNo", OldValue = "c", NewValue = "d" },
        }).ReadResponse<object>()).IsSuccess);
        var history = await Rows(s, "UserChangeHistory/GetByFilter", Filter(("RefID", TypeCode.Int64, s.Pc),
            ("DateFrom", TypeCode.DateTime, DateTime.Today), ("DateTo", TypeCode.DateTime, DateTime.Today.AddDays(1)),
            ("UserChangeHistoryTypes", TypeCode.String, "#2#")));
        Assert.Equal("asset", Text(Assert.Single(history), "Name"));
    }

    private Scene NewScene()
    {
        string tag = Guid.NewGuid().ToString("N")[..8];
        var user = Store(new UserAdmin { UserName = tag, LastUpdate = DateTime.Now });
        var role = Store(new UserRole { UserRoleName = tag, LastUpdate = DateTime.Now });
        Store(new UserAdminToUserRole { UserAdminID = user.UserAdminID, UserRoleID = role.UserRoleID });
        using (var context = TestDatabase.NewContext())
        {
            if (context.Set<DeviceGroup>().Find(10) == null)
            {
                context.Add(new DeviceGroup { DeviceGroupID = 10, DeviceGroupName = "Chattel" });
                context.SaveChanges();
                context.Database.ExecuteSqlRaw("SELECT setval(pg_get_serial_sequence('\"DeviceGroup\"', 'DeviceGroupID'), (SELECT max(\"DeviceGroupID\") FROM \"DeviceGroup\"))");
            }
        }

        var pcGroup = Store(new DeviceGroup { DeviceGroupName = $"{tag}-PCs" });
        var location = Store(new Location { ShortName = $"{tag}-HQ", LastUpdate = DateTime.Now });
        var roomType = Store(new RoomType { TypeName = "Office", LastUpdate = DateTime.Now });
        var room = Store(new Room { RoomName = "R101", RoomTypeID = roomType.RoomTypeID, LocationID = location.LocationID, LastUpdate = DateTime.Now });
        var companyCode = Store(new CompanyCode { CompanyCodeCode = tag, CompanyCodeName = "Company", LastUpdate = DateTime.Now });
        var costCenter = Store(new CostCenter { CostCenterName = "4100", CompanyCodeID = companyCode.CompanyCodeID, LastUpdate = DateTime.Now });
        var employee = Store(new Employee { Name = "Doe", Prename = "Jane", RoomID = room.RoomID, CostCenterID = costCenter.CostCenterID, LastUpdate = DateTime.Now });
        var employeeNode = Store(new LogGroup { GroupName = "Doe", RefType = 6, RefID = employee.EmployeeID, HasChild = true, LastUpdate = DateTime.Now });
        var otherNode = Store(new LogGroup { GroupName = "Other", RefType = 6, LastUpdate = DateTime.Now });

        var pc = NewDevice($"{tag}-PC", pcGroup.DeviceGroupID, employeeNode.LogGroupID);
        var desk = NewDevice($"{tag}-DESK", 10, employeeNode.LogGroupID);
        Store(new CommercialDevData { DeviceID = pc, InventoryNo = $"{tag}-INV", PurchasePrice = 100, TaxRate = 19,
            PurchaseDate = DateTime.Today.AddMonths(-14).AddDays(-1), WarrantyEnd = DateTime.Today.AddYears(1), LastUpdate = DateTime.Now });
        using (var context = TestDatabase.NewContext())
        {
            var md = new DeviceMDLogGroup { DeviceID = pc, EmployeeID = employee.EmployeeID, CostCenterID = costCenter.CostCenterID, CostUnit = "CU" };
            context.Add(md);
            context.SaveChanges();
            context.Set<LogGroup>().Single(x => x.RefType == 3 && x.RefID == pc).DeviceMDLogGroupID = md.DeviceMDLogGroupID;
            context.SaveChanges();
        }

        foreach (var (name, architecture) in new[] { ("Office", null), ("Windows", "64-bit") })
        {
            var catalog = Store(new SWProductCatalog { ProdName = name, ProdVersion = "16", LastUpdate = DateTime.Now });
            Store(new SWProduct { DeviceID = pc, SWProductCatalogID = catalog.SWProductCatalogID, OSArchitecture = architecture, LastUpdate = DateTime.Now });
        }

        return new Scene(factory.ClientFor(user.UserAdminID, tag), tag, employeeNode.LogGroupID, otherNode.LogGroupID, pc, desk,
            employee.EmployeeID, costCenter.CostCenterID, companyCode.CompanyCodeID);
    }

    /// <summary>A device of a new type in the given group, in the tree under the parent node.</summary>
    private static int NewDevice(string name, int groupId, int parentNode)
    {
        var type = Store(new DeviceType { TypeName = name, DeviceGroupID = groupId, LastUpdate = DateTime.Now });
        var device = Store(new Device { HostName = name, DeviceTypeID = type.DeviceTypeID, AssetLifeStatus = 1, LastUpdate = DateTime.Now });
        Store(new LogGroup { GroupName = name, ParentLogGroupID = parentNode, RefType = 3, RefID = device.DeviceID,
            RefSubGrouptype = groupId, DevicePercent = 100, LastUpdate = DateTime.Now });
        return device.DeviceID;
    }

    /// <summary>A contract of a vendor, with the scene's PC, employee (also responsible) and a licence assigned,
    /// paid monthly through 2025.</summary>
    private static int NewContract(Scene s)
    {
        var vendor = Store(new Vendor { VendorName1 = $"{s.Tag}-Vendor", LastUpdate = DateTime.Now });
        var group = Store(new ContractGroup { ShortName = "Leasing", LastUpdate = DateTime.Now });
        var contract = Store(new Contract { ContractGroupID = group.ContractGroupID, PartnerRefType = 1, PartnerRefID = vendor.VendorID,
            CostCenterID = s.CostCenter, InventoryNo = $"{s.Tag}-CON", ContractNo = $"{s.Tag}-NO", ContractType = 1, ContractValue = 1200,
            TaxRate = 19, ValidFrom = new DateTime(2025, 1, 1), ValidTo = new DateTime(2026, 12, 31), LastUpdate = DateTime.Now }).ContractID;
        var category = Store(new SWCategory { CategoryName = "Office apps", LastUpdate = DateTime.Now });
        var catalog = Store(new SWCatalog { SWCategoryID = category.SWCategoryID, ProdName = "Office", LastUpdate = DateTime.Now });
        var metric = Store(new SWLicenseMetric { SWLicenseMetricName = "Device", LastUpdate = DateTime.Now });
        var licence = Store(new SWLicenses { SWCatalogID = catalog.SWCatalogID, SWLicenseMetricID = metric.SWLicenseMetricID, SWValue = 500,
            TaxRate = 19, CostCenterID = s.CostCenter, LastUpdate = DateTime.Now, CreateDate = DateTime.Now });
        Store(new SWCatalogToObject { SWCatalogID = catalog.SWCatalogID, SWLicensesID = licence.SWLicensesID, RefType = 1, RefID = s.Pc,
            SWLicenseMetricID = metric.SWLicenseMetricID, LicQuantity = 2, LastUpdate = DateTime.Now, CreateDate = DateTime.Now });
        foreach (var (type, id) in new[] { (2, s.Pc), (5, s.Employee), (6, s.Employee), (3, licence.SWLicensesID) })
            Store(new ContractAssignment { ContractID = contract, AssignRefType = type, AssignRefID = id, LastUpdate = DateTime.Now });
        Store(new ContractPaymentPlan { ContractID = contract, PaymentMethod = 2, PaymentValue = 100, TaxRate = 19,
            DateFrom = new DateTime(2025, 1, 1), DateTo = new DateTime(2025, 12, 31), LastUpdate = DateTime.Now });
        return contract;
    }

    private static T Store<T>(T entity) where T : class
    {
        using var context = TestDatabase.NewContext();
        context.Add(entity);
        context.SaveChanges();
        return entity;
    }

    private static long DeviceTypeOf(int deviceId)
    {
        using var context = TestDatabase.NewContext();
        return context.Set<Device>().Single(x => x.DeviceID == deviceId).DeviceTypeID.Value;
    }

    private static Dictionary<string, KeyValuePair<TypeCode, object>> Filter(params (string Key, TypeCode Code, object Value)[] entries)
        => entries.ToDictionary(x => x.Key, x => new KeyValuePair<TypeCode, object>(x.Code, x.Value));

    /// <summary>The rows of a report route (GET, or POST with a filter).</summary>
    private static async Task<List<JsonElement>> Rows(Scene s, string route, object filter = null)
    {
        var response = await (filter == null ? s.Client.GetAsync($"api/{route}") : s.Client.PostAsJsonAsync($"api/{route}", filter))
            .ReadResponse<JsonElement>();
        Assert.True(response.IsSuccess, response.Message);
        return response.Data.GetProperty("data").EnumerateArray().ToList();
    }

    private static int Id(JsonElement row) => Get(row, "ContractID").GetInt32();

    private static JsonElement Get(JsonElement row, string name)
        => row.EnumerateObject().First(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)).Value;

    private static string Text(JsonElement row, string name) => Get(row, name).GetString();
}
