using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text.Json;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.WebAPI.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Filter = System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<System.TypeCode, object>>;
using Row = System.Collections.Generic.Dictionary<string, object>;

namespace AssetDesk.API.Tests;

/// <summary>
/// The procedures of contracts, licence management, handover and printing, through the routes that call them.
/// Rows of the families under test go in through their routes; the tree, devices and licences through the context.
/// </summary>
[Collection("Database")]
public class ContractProcedureTests(ApiFactory factory)
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    [Fact]
    public async Task ContractGroupsAndContractsAreListedByTheUsersRightsAndDeleted()
    {
        var (client, userRoleId) = UserWithRole();
        int open = await Put(client, "ContractGroup", new ContractGroupIOModel { ShortName = $"{tag}-open", ContractGroupTypeID = 4 });
        int hidden = await Put(client, "ContractGroup", new ContractGroupIOModel { ShortName = $"{tag}-hidden" });
        Stored(new UserRoleToAbstract { UserRoleID = userRoleId, AbstractRefType = 2, AbstractRefID = open, AbstractRight = 2 },
            new UserRoleToAbstract { UserRoleID = userRoleId, AbstractRefType = 2, AbstractRefID = hidden, AbstractRight = 0 });
        int first = await NewContract(client, open, "1"), second = await NewContract(client, open, "2");
        await NewContract(client, hidden, "3");
        var employee = Stored(new Employee { Name = tag, Prename = "Sim" })[0];
        Stored(new ContractMobile { ContractID = first, MobileNo = "0170", EmployeeID = employee.EmployeeID }, new ContractMobile { ContractID = first, MobileNo = "0171" });

        var groups = Mine(await Report(client.GetAsync("api/ContractGroup/GetFullInfoList")), "ShortName");
        Assert.Equal([(open, "4", "2")], groups.Select(g => (Int(g, "ContractGroupID"), Text(g, "ContractGroupTypeName"), Text(g, "AbstractRight"))));
        var select = await client.GetAsync("api/ContractGroup/GetSelectList").ReadResponse<List<ContractGroupSelectListItem>>();
        Assert.Contains(select.Data, g => g.ContractGroupID == open && g.ContractGroupTypeID == 4);
        Assert.DoesNotContain(select.Data, g => g.ContractGroupID == hidden);

        var contracts = Mine(await Report(client.PostAsJsonAsync("api/Contract/GetFullInfoListByFilter", SimFilter(true))), "InventoryNo");
        Assert.Equal(new (int, string, string)[] { (first, $"{tag}-open", null), (second, $"{tag}-open", null) },
            contracts.Select(c => (Int(c, "ContractID"), Text(c, "ContractGroupName"), Text(c, "ContractMobile_MobileNo"))));
        var withSim = Mine(await Report(client.PostAsJsonAsync("api/Contract/GetFullInfoListByFilter", SimFilter(false))), "InventoryNo");
        Assert.Equal([$"0170 {tag}, Sim", "0171 ", " "], withSim.Select(c => $"{Text(c, "ContractMobile_MobileNo")} {Text(c, "ContractMobile_Employee_FullName")}"));

        Assert.True((await client.DeleteAsync($"api/Contract/{second}").ReadResponse<object>()).IsSuccess);
        contracts = Mine(await Report(client.PostAsJsonAsync("api/Contract/GetFullInfoListByFilter", SimFilter(true))), "InventoryNo");
        Assert.Equal([first], contracts.Select(c => Int(c, "ContractID")));
        Assert.True((await client.DeleteAsync($"api/ContractGroup/{open}").ReadResponse<object>()).IsSuccess);
        Assert.Empty(Mine(await Report(client.GetAsync("api/ContractGroup/GetFullInfoList")), "ShortName"));
        Assert.Empty(Mine(await Report(client.PostAsJsonAsync("api/Contract/GetFullInfoListByFilter", SimFilter(false))), "InventoryNo"));
    }

    [Fact]
    public async Task APaymentPlanIsListedInItsOrderWithTaxedValues()
    {
        var (client, _) = UserWithRole();
        int group = await Put(client, "ContractGroup", new ContractGroupIOModel { ShortName = tag });
        int contract = await NewContract(client, group, "1"), other = await NewContract(client, group, "2");
        foreach (var (contractId, sortNo, value) in new[] { (contract, 2, 20m), (contract, 1, 10m), (other, 1, 99m) })
            await Put(client, "ContractPaymentPlan", new ContractPaymentPlanIOModel
                { ContractID = contractId, SortNo = sortNo, Description = $"{tag}-{sortNo}", PaymentValue = value, PaymentTotalValue = 12 * value, TaxRate = 19, PaymentMethod = 2 });

        var plan = (await client.GetAsync($"api/ContractPaymentPlan/GetByContractId/{contract}").ReadResponse<List<ContractPaymentPlanIOModel>>()).Data;

        Assert.Equal([($"{tag}-1", 11.90m, 142.80m, "2"), ($"{tag}-2", 23.80m, 285.60m, "2")],
            plan.Select(p => (p.Description, p.PaymentValueWithTax.Value, p.PaymentTotalValueWithTax.Value, p.PaymentMethodName)));
    }

    [Fact]
    public async Task EachKindOfAssignmentIsListedAndOnlyTheUnassignedAreOffered()
    {
        var (client, _) = UserWithRole();
        int group = await Put(client, "ContractGroup", new ContractGroupIOModel { ShortName = tag, ContractGroupTypeID = 4 });
        int contract = await NewContract(client, group, "1"), target = await NewContract(client, group, "2");
        var employees = Stored(new Employee { Name = tag, Prename = "Assigned" }, new Employee { Name = tag, Prename = "Responsible" });
        var devices = Stored(new Device { HostName = $"{tag}-pc" }, new Device { HostName = $"{tag}-free" });
        var device = devices[0];
        Stored(new CommercialDevData { DeviceID = device.DeviceID, InventoryNo = $"{tag}-inv", PurchasePrice = 100, TaxRate = 19 });
        var employeeNode = Stored(new LogGroup { GroupName = tag, RefType = 6, RefID = employees[0].EmployeeID })[0];
        Stored(devices.Select(d => new LogGroup { ParentLogGroupID = employeeNode.LogGroupID, RefType = 3, RefID = d.DeviceID }).ToArray());
        var licence = Licence(out _, out _);
        Stored(new SWCatalogToObject { SWCatalogID = licence.SWCatalogID, RefType = 1, RefID = device.DeviceID, SWLicensesID = licence.SWLicensesID, LicQuantity = 2, SWLicenseMetricID = licence.SWLicenseMetricID });
        var add = new (int type, long id)[] { (5, employees[0].EmployeeID), (6, employees[1].EmployeeID), (2, device.DeviceID), (1, target), (3, licence.SWLicensesID) }
            .Select(a => new ContractAssignmentIOModel { ContractID = contract, AssignRefType = a.type, AssignRefID = a.id }).ToList();
        Assert.True((await client.PutAsJsonAsync("api/ContractAssignment/PutAsList", new ContractAssignmentUpdateModel { contractAssignmentList_Add = add }).ReadResponse<object>()).IsSuccess);

        Assert.Equal("Assigned", Assert.Single(await Assigned<ContractAssignEmployeeSelectListItem>(client, 5, contract)).Prename);
        Assert.Equal("Responsible", Assert.Single(await Assigned<ContractAssignEmployeeSelectListItem>(client, 6, contract)).Prename);
        var asset = Assert.Single(await Assigned<ContractAssignObjectSelectListItem>(client, 2, contract));
        Assert.Equal(($"{tag}-inv", 119.00m, $"{tag}, Assigned"), (asset.InventoryNo, asset.PurchasePriceWithTax.Value, asset.Employee));
        Assert.Equal(target, Assert.Single(await Assigned<ContractAssignContractSelectListItem>(client, 1, contract)).ContractID);
        var swLicence = Assert.Single(await Assigned<ContractAssignSWLicenseSelectListItem>(client, 3, contract));
        Assert.Equal((licence.SWLicensesID, 2), (swLicence.SWLicensesID, swLicence.AllocatedLicenses.Value));
        Assert.All(await Assigned<ContractAssignEmployeeSelectListItem>(client, 5, contract), e => Assert.NotEqual(0, e.ContractAssignmentID));
        var disposable = await client.GetAsync($"api/AssetDisposedData/{employeeNode.LogGroupID}/GetDisposableObjs").ReadResponse<DisposeDataIOModel>();
        Assert.Single(disposable.Data.DevicesWithContract);

        var offered = (await client.GetAsync($"api/ContractAssignment/GetSelectListByAssignRefTypeAndContractID/5/{contract}")
            .ReadResponse<List<ContractAssignEmployeeSelectListItem>>()).Data.Where(e => e.Name == tag).ToList();
        Assert.Equal(["Responsible"], offered.Select(e => e.Prename));

        var onTarget = await Report(client.PostAsJsonAsync("api/Contract/contract-by-reftype", new ContractSqlParamsIOModel { AssignRefType = 1, AssignRefID = target, ValidContractGroupTypes = "#4#" }));
        Assert.Equal([(contract, $"{tag}, Responsible")], onTarget.Select(c => (Int(c, "ContractID"), Text(c, "ResponsibleEmployee"))));
        Assert.Empty(await Report(client.PostAsJsonAsync("api/Contract/contract-by-reftype", new ContractSqlParamsIOModel { AssignRefType = 1, AssignRefID = target, ValidContractStatus = "#9#" })));
    }

    [Fact]
    public async Task TheLicenceOverviewCountsObjectsAndLicencesPerCatalogAndBundle()
    {
        var client = factory.ClientFor(1, tag);
        var licence = Licence(out var child, out var notRequired);
        var devices = Stored(new Device { HostName = $"{tag}-1" }, new Device { HostName = $"{tag}-2" });
        Stored(devices.Select(d => new LogGroup { RefType = 3, RefID = d.DeviceID }).ToArray());
        var installs = Stored(
            new SWCatalogToObject { SWCatalogID = licence.SWCatalogID, RefType = 1, RefID = devices[0].DeviceID, SWLicensesID = licence.SWLicensesID, LicRequirement = 1, LicQuantity = 1, SWLicenseMetricID = licence.SWLicenseMetricID },
            new SWCatalogToObject { SWCatalogID = child, RefType = 1, RefID = devices[0].DeviceID, IsCoveredByBundle = true, LicRequirement = 1, SWLicenseMetricID = licence.SWLicenseMetricID },
            new SWCatalogToObject { SWCatalogID = licence.SWCatalogID, RefType = 1, RefID = devices[1].DeviceID, LicRequirement = 1, SWLicenseMetricID = licence.SWLicenseMetricID },
            new SWCatalogToObject { SWCatalogID = notRequired, RefType = 1, RefID = devices[1].DeviceID, LicRequirement = 1, SWLicenseMetricID = licence.SWLicenseMetricID });
        var overview = (await client.PostAsJsonAsync("api/ReportLicenseOverview/GetByFilter", new Filter
            { ["CompanyCodeIDs"] = new(TypeCode.String, null), ["IsShowSWCatWithoutLic"] = new(TypeCode.Boolean, false) })
            .ReadResponse<RtReportExpandoDataResponseModel>()).Data;

        var figures = "Affected LicensesRequirement LicensesAllocated LicensesDifference LicensesBought LicensesFree LicensesPlusMinus LicensesValuePotential".Split(' ');
        Assert.Equal([("Suite", "2 2 1 1 5 4 3 300.00"), ("Writer", "1 0 0 0 0 0 0 ")],
            Mine(overview.Data, "ProdName").Select(r => (Text(r, "ProdName")[9..], string.Join(' ', figures.Select(f => Text(r, f))))));
        Assert.Equal([(licence.SWCatalogID, child)], overview.rtReportExpandoDataChild.Data.Where(r => Int(r, "SWCatalogID") == child)
            .Select(r => (Int(r, "BundleSWCatalogID"), Int(r, "SWCatalogID"))));
        var all = await Report(client.PostAsJsonAsync("api/ReportLicenseOverview/GetByFilter", new Filter { ["IsShowSWCatWithoutLic"] = new(TypeCode.Boolean, true) }));
        Assert.Equal(3, Mine(all, "ProdName").Count);

        var tree = await Report(client.GetAsync($"api/SWCatalogToObject/GetSWListExpandoById/36/{devices[0].DeviceID}"));
        Assert.Equal([(installs[0].SWCatalogToObjectID, (long?)null, "True"), (installs[1].SWCatalogToObjectID, installs[0].SWCatalogToObjectID, "False")],
            tree.Select(r => ((long)Int(r, "SWCatalogToObjectID"), r["ParentSWCatalogToObjectID"] is JsonElement { ValueKind: JsonValueKind.Number } p ? p.GetInt64() : (long?)null,
                Text(r, "SWLicensesRule_IsBundleDowngradeLicense"))));
    }

    [Fact]
    public async Task HandoverProtocolsAreMadeForTheEmployeesAssetsReturnedAndMarkedPrinted()
    {
        var employee = Stored(new Employee { Name = tag, Prename = "Receiver" })[0];
        var type = Stored(new DeviceType { TypeName = tag, DeviceGroup = new DeviceGroup() })[0];
        var devices = Stored(new Device { HostName = $"{tag}-1", DeviceTypeID = type.DeviceTypeID }, new Device { HostName = $"{tag}-2", DeviceTypeID = type.DeviceTypeID });
        var node = Stored(new LogGroup { GroupName = tag, RefType = 6, RefID = employee.EmployeeID })[0];
        Stored(devices.Select(d => new LogGroup { ParentLogGroupID = node.LogGroupID, RefType = 3, RefID = d.DeviceID }).ToArray());
        var form = Stored(new FormType { FormTypeType = 1 })[0];
        var file = Stored(new FormFile { FormTypeID = form.FormTypeID, FileName = $"{tag}.repx", Description = tag })[0];
        Stored<object>(new FormFileToDeviceType { FormFileID = file.FormFileID, DeviceGroupID = type.DeviceGroupID }, new FormDir { FormTypeID = form.FormTypeID, Directory = "forms" });
        var client = ClientWithClaims(new Claim("UserAdminID", "1"), new Claim("UserName", tag), new Claim("UserRoleID", ""),
            new Claim("EmployeeID", employee.EmployeeID.ToString()), new Claim("UserFullName", "Issuer"));

        var handedOver = (await client.PutAsJsonAsync("api/ObjectHandoverProtocol", new SaveHandoverProtocolIOModel { LogGroupID = node.LogGroupID }).ReadResponse<List<long>>()).Data;
        var state = (await client.GetAsync($"api/ObjectHandoverProtocol/GetProtocolByRefID/{node.LogGroupID}").ReadResponse<List<GetHandoverProtocolIOModel>>()).Data;
        Assert.Equal(2, handedOver.Count);
        Assert.Equal(devices.Select(d => ((int?)d.DeviceID, (int?)null)), state.Select(p => (p.RefID, p.ParentObjectHandoverProtocolID)));

        var byEmployee = new Filter { ["IsReturnProtocol"] = new(TypeCode.Boolean, false), ["EmployeeID"] = new(TypeCode.Int64, employee.EmployeeID) };
        Assert.True((await client.PostAsJsonAsync("api/ObjectHandoverProtocol/SetIsPrinted", IDs(handedOver[0])).ReadResponse<object>()).IsSuccess);
        var protocols = await Report(client.PostAsJsonAsync("api/ObjectHandoverProtocol/GetByFilter", byEmployee));
        Assert.Equal([($"{tag}, Receiver", "Issuer", "False"), ($"{tag}, Receiver", "Issuer", "True")],
            protocols.Select(p => (Text(p, "Employee"), Text(p, "ByEmployee"), Text(p, "IsPrinted"))));

        var returned = (await client.PutAsJsonAsync("api/ObjectHandoverProtocol", new SaveHandoverProtocolIOModel { LstDeviceIDs = [devices[0].DeviceID], IsReturn = true }).ReadResponse<List<long>>()).Data;
        var withReturns = (await client.PostAsJsonAsync("api/ObjectHandoverProtocol/GetByFilterWithChildData", byEmployee).ReadResponse<RtReportExpandoDataResponseModel>()).Data;
        Assert.Equal([((long)returned.Single(), handedOver[0])], withReturns.rtReportExpandoDataChild.Data
            .Where(r => Text(r, "Employee") == $"{tag}, Receiver").Select(r => ((long)Int(r, "ObjectHandoverProtocolID"), (long)Int(r, "ParentObjectHandoverProtocolID"))));
        var open = await Report(client.PostAsJsonAsync("api/ObjectHandoverProtocol/GetByFilter", new Filter(byEmployee) { ["OnlyOpenHandover"] = new(TypeCode.Boolean, true) }));
        Assert.Equal([handedOver[1]], open.Select(p => (long)Int(p, "ObjectHandoverProtocolID")));

        var forms = await Report(client.PostAsJsonAsync("api/ObjectHandoverProtocol/GetDeviceTypeFormFileByFilter", new Filter
            { ["ValidDeviceTypeIDs"] = new(TypeCode.String, $"#{type.DeviceTypeID}#"), ["FormTypeType"] = new(TypeCode.Int32, 1), ["CultureCodeID"] = new(TypeCode.Int32, 2) }));
        Assert.Equal([(type.DeviceTypeID, $"{tag}.repx", "forms")], forms.Select(f => (Int(f, "DeviceTypeID"), Text(f, "FileName"), Text(f, "Directory"))));
    }

    [Fact]
    public async Task LabelsAndDisposalReceiptsCarryTheAssetsData()
    {
        var client = factory.ClientFor(1, tag);
        var devices = Stored(new Device { HostName = $"{tag}-1", SerialNo = "S1" }, new Device { HostName = $"{tag}-2" }, new Device { HostName = $"{tag}-3" });
        Stored(new CommercialDevData { DeviceID = devices[0].DeviceID, InventoryNo = $"{tag}-inv" });
        var root = Stored(new LogGroup { GroupName = tag })[0];
        var room = Stored(new LogGroup { GroupName = $"{tag}-room", ParentLogGroupID = root.LogGroupID })[0];
        Stored(new LogGroup { ParentLogGroupID = root.LogGroupID, RefType = 3, RefID = devices[0].DeviceID },
            new LogGroup { ParentLogGroupID = room.LogGroupID, RefType = 3, RefID = devices[1].DeviceID });
        Stored(new AssetDisposedData { AssetID = devices[2].DeviceID, DisposalReason = "broken", DisposalDate = DateTime.Today });

        var labels = await Report(client.GetAsync($"api/Printing/GetLabelData/{root.LogGroupID}/false"));
        Assert.Equal([($"{tag}-inv", "S1", tag)], labels.Select(l => (Text(l, "InventoryNo"), Text(l, "SerialNo"), Text(l, "GroupName"))));
        var all = await Report(client.GetAsync($"api/Printing/GetLabelData/{root.LogGroupID}/true"));
        Assert.Equal([$"{tag}-1", $"{tag}-2"], all.Select(l => Text(l, "HostName")).Order());

        var disposed = await Report(client.PutAsJsonAsync("api/Printing/GetAssetDisposedData", devices.Select(d => (long)d.DeviceID).ToList()));
        Assert.Equal(["broken"], disposed.Select(d => Text(d, "DisposalReason")));
    }

    private (HttpClient client, int userRoleId) UserWithRole()
    {
        var user = Stored(new UserAdmin { UserName = tag })[0];
        var role = Stored(new UserRole { UserRoleName = tag })[0];
        Stored(new UserAdminToUserRole { UserAdminID = user.UserAdminID, UserRoleID = role.UserRoleID });
        return (factory.ClientFor(user.UserAdminID, tag), role.UserRoleID);
    }

    private HttpClient ClientWithClaims(params Claim[] claims)
    {
        var client = factory.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer",
            TokenManagerService.CreateToken(factory.Services.GetRequiredService<IOptions<SiteSetting>>().Value.TokenSetting, claims));
        return client;
    }

    private SWLicenses Licence(out int child, out int notRequired)
    {
        var category = Stored(new SWCategory { CategoryName = tag })[0];
        var metric = Stored(new SWLicenseMetric { SWLicenseMetricName = tag })[0];
        var catalogs = Stored(new SWCatalog { SWCategoryID = category.SWCategoryID, ProdName = $"{tag}-Suite", IsLicenseRequired = true },
            new SWCatalog { SWCategoryID = category.SWCategoryID, ProdName = $"{tag}-Writer", IsLicenseRequired = true },
            new SWCatalog { SWCategoryID = category.SWCategoryID, ProdName = $"{tag}-Viewer" });
        var licence = Stored(new SWLicenses { SWCatalogID = catalogs[0].SWCatalogID, SWLicenseMetricID = metric.SWLicenseMetricID, Quantity = 5, SWValue = 500 })[0];
        Stored(new SWLicensesDowngradeCatalog { SWLicensesID = licence.SWLicensesID, SWCatalogID = catalogs[1].SWCatalogID });
        Stored(new SWLicensesToRules { SWLicensesID = licence.SWLicensesID, SWLicenseRuleType = 9 });
        (child, notRequired) = (catalogs[1].SWCatalogID, catalogs[2].SWCatalogID);
        return licence;
    }

    private async Task<int> NewContract(HttpClient client, int group, string number)
        => await Put(client, "Contract", new ContractIOModel { ContractGroupID = group, InventoryNo = $"{tag}-{number}", ContractNo = number, ContractStatus = 2, ValidFrom = DateTime.Today });

    private static async Task<int> Put(HttpClient client, string route, object model)
        => (await client.PutAsJsonAsync($"api/{route}", model).ReadResponse<int>()).Data;

    private static async Task<List<T>> Assigned<T>(HttpClient client, int type, int contract)
        => (await client.GetAsync($"api/ContractAssignment/GetByAssignRefTypeAndContractID/{type}/{contract}").ReadResponse<List<T>>()).Data;

    private static async Task<List<Row>> Report(Task<HttpResponseMessage> request)
        => (await request.ReadResponse<RtReportExpandoDataResponseModel>()).Data.Data;

    private List<Row> Mine(List<Row> rows, string column) => rows.Where(r => Text(r, column)?.StartsWith(tag) == true).ToList();

    private static Filter SimFilter(bool hide) => new() { ["HideSIMCardData"] = new(TypeCode.Boolean, hide) };

    private static Filter IDs(params long[] ids) => new() { ["ObjectHandoverProtocolIDs"] = new(TypeCode.String, $"#{string.Join('#', ids)}#") };

    private static string Text(Row row, string column) => row.TryGetValue(column, out var value) && value is JsonElement { ValueKind: not JsonValueKind.Null } e ? e.ToString() : null;

    private static int Int(Row row, string column) => ((JsonElement)row[column]).GetInt32();

    private static T[] Stored<T>(params T[] rows) where T : class
    {
        using var context = TestDatabase.NewContext();
        context.AddRange(rows);
        context.SaveChanges();
        return rows;
    }
}
