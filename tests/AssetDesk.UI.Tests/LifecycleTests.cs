using AssetManagerUI.Pages;
using Bunit;
using Bunit.TestDoubles;
using DevExpress.Blazor.Reporting;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Services;
using DRARIRA.AssetDesk.Lifecycle.Disposal;
using DRARIRA.AssetDesk.Lifecycle.KPI;
using DRARIRA.AssetDesk.Lifecycle.KPI.PerformanceView;
using DRARIRA.AssetDesk.Lifecycle.ObjectNewAddClone;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Blazor.KPIView.Interfaces;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// Lifecycle (016) against the real API: disposal of a tree node's assets and the disposed-assets report (2007), new
/// objects and chattels under a node, an asset's KPI panel and the performance view (030's dashboard).
/// </summary>
public class LifecycleTests : UiTestContext
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
    private readonly string tag = "l" + Guid.NewGuid().ToString("N")[..8];
    private readonly IRenderedComponent<DRARIRAPopupMessageBox> messageBox;
    private readonly int role;

    /// <summary>
    /// A role of its own gives the user his object rights on every asset type; with the rights of the en-bloc tabs and 148,
    /// master data without a company code.
    /// </summary>
    private static readonly int[] Rights = [23, 196, 197, 87, 201, 148];

    public LifecycleTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(Rights)}\"");
        using (var scope = api.Services.CreateScope())
            role = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<UserRole>().Max(x => x.UserRoleID);
        Services.AddScoped<IKPIDataService, KPIDataService>();
        Services.AddDevExpressBlazorReporting();
        AddAuthorization().SetAuthorized("admin");
        messageBox = Render<DRARIRAPopupMessageBox>();
    }

    private async Task<T> Db<T>(Func<ApplicationDbContext, Task<T>> read)
    {
        using var scope = api.Services.CreateScope();
        return await read(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }

    private IRenderedComponent<T> Rendered<T>(Action<ComponentParameterCollectionBuilder<T>> parameters = null) where T : IComponent =>
        Render<T>(p => { p.AddCascadingValue(messageBox.Instance); parameters?.Invoke(p); });

    /// <summary>
    /// An employee's node, granted to the user's role, with devices of a type of the group under it; each device's node
    /// and the devices.
    /// </summary>
    private (LogGroup node, Device[] devices, LogGroup[] deviceNodes) NodeWithDevices(int group, params string[] names)
    {
        var type = Stored(new DeviceType { TypeName = tag + "-type", DeviceGroupID = Group(group), LastUpdate = DateTime.Now })[0];
        var parent = Stored(new LogGroup { GroupName = tag + "-root", RefType = 9, HasChild = true, LastUpdate = DateTime.Now })[0];
        var node = Stored(new LogGroup { GroupName = tag, ParentLogGroupID = parent.LogGroupID, RefType = 6, HasChild = true, LastUpdate = DateTime.Now })[0];
        Stored(new UserRoleToLogGroup { UserRoleID = role, LogGroupID = parent.LogGroupID }, new UserRoleToLogGroup { UserRoleID = role, LogGroupID = node.LogGroupID });
        var devices = Stored(names.Select(n => new Device { HostName = $"{tag}-{n}", DeviceTypeID = type.DeviceTypeID, AssetLifeStatus = 1, LastUpdate = DateTime.Now }).ToArray());
        var nodes = Stored(devices.Select(d => new LogGroup { GroupName = d.HostName, ParentLogGroupID = node.LogGroupID, RefType = 3, RefID = d.DeviceID, RefSubtype = type.DeviceTypeID, RefSubGrouptype = group, LastUpdate = DateTime.Now }).ToArray());
        return (node, devices, nodes);
    }

    /// <summary>The asset group of the id (1 PC and server, 10 chattels ...), stored once; the ids drawn later follow it.</summary>
    private int Group(int id)
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        if (db.Set<DeviceGroup>().Find(id) == null)
            Stored(new DeviceGroup { DeviceGroupID = id, DeviceGroupName = "Group " + id });
        db.Database.ExecuteSqlRaw("SELECT setval(pg_get_serial_sequence('\"DeviceGroup\"', 'DeviceGroupID'), (SELECT max(\"DeviceGroupID\") FROM \"DeviceGroup\"))");
        return id;
    }

    private static TreeNodeData TreeNode(LogGroup node) => new(node.GroupName, node.LogGroupID, node.ParentLogGroupID, null, node.RefType ?? 0, true, null);

    private void Press(string button) =>
        messageBox.WaitForAssertion(() => messageBox.FindAll("button").Single(b => b.TextContent == button).Click(), Wait);

    [Fact]
    public async Task DisposingANodeStoresADisposalOfEachAssetTakesThemFromTheTreeAndRefreshesIt()
    {
        var (node, devices, deviceNodes) = NodeWithDevices(1, "a", "b");
        SearchTreeResponseModel refreshed = null;
        Services.GetRequiredService<SearchEventService>().Subscribe(m => refreshed = m);
        var cut = Rendered<DisposeModal>(p => p.AddCascadingValue("LoginUser", new UserIOModel { EmployeeFullName = "Eve Disposer" }));

        var closed = cut.InvokeAsync(() => cut.Instance.ShowPopup(TreeNode(node)));
        cut.WaitForAssertion(() => cut.Find("#DisposeEditForm"), Wait);
        // The layout's loading panel renders the dialog again with its title.
        cut.Render();
        cut.WaitForAssertion(() => Assert.Contains(ADLifecycleRESX.DisposeMultiObjectModal_Title.Replace("XXX", "2"), cut.Markup), Wait);
        Assert.Equal("Eve Disposer", cut.Find("input.drarira-combobox").GetAttribute("value"));
        cut.Find("#DisposalReason").Change("broken");
        cut.FindAll("input.drarira-combobox")[1].Change("Scrap Ltd");
        cut.Find("#DisposeEditForm").Submit();
        messageBox.WaitForAssertion(() => Assert.Contains(string.Format(ADLifecycleRESX.DisposeModal_ConfirmationMessage_Group, tag), messageBox.Markup), Wait);
        Press(DRARIRAPopupMessageBox.ButtonYes);
        await closed.WaitAsync(Wait);

        var disposed = await Db(db => db.Set<AssetDisposedData>().Where(x => devices.Select(d => (long)d.DeviceID).Contains(x.AssetID)).ToListAsync());
        Assert.Equal(2, disposed.Count);
        Assert.All(disposed, x => Assert.Equal(("broken", "Scrap Ltd", "Eve Disposer"), (x.DisposalReason, x.Consumer, x.EmployeeDisposed)));
        // The devices go with their nodes and data; the node stays.
        Assert.Equal([node.LogGroupID], await Db(db => db.Set<LogGroup>().Where(x => x.LogGroupID == node.LogGroupID || deviceNodes.Select(n => n.LogGroupID).Contains(x.LogGroupID)).Select(x => x.LogGroupID).ToListAsync()));
        Assert.False(await Db(db => db.Set<Device>().AnyAsync(x => devices.Select(d => d.DeviceID).Contains(x.DeviceID))));
        Assert.Equal(2, await Db(db => db.Set<DisposedObjects>().CountAsync(x => x.ObjectName.StartsWith(tag) && x.DisposalReason == "broken")));
        cut.WaitForAssertion(() => Assert.True(refreshed?.DoExpandNode), Wait);
    }

    [Fact]
    public async Task AnEmptyReasonIsRefusedAndANodeWithoutAssetsIsNotOpened()
    {
        var (node, devices, _) = NodeWithDevices(1, "a");
        var cut = Rendered<DisposeModal>();
        var closed = cut.InvokeAsync(() => cut.Instance.ShowPopup(TreeNode(node)));
        cut.WaitForAssertion(() => cut.Find("#DisposeEditForm"), Wait);
        cut.FindAll("input.drarira-combobox")[0].Change("Eve");
        cut.FindAll("input.drarira-combobox")[1].Change("Scrap Ltd");
        cut.Find("#DisposeEditForm").Submit();
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".validation-message, .validation-errors li")), Wait);
        Assert.Empty(messageBox.FindAll("button"));
        cut.FindAll("button").Single(b => b.TextContent.Trim() == ADLifecycleRESX.Cancel).Click();
        await closed.WaitAsync(Wait);
        Assert.False(await Db(db => db.Set<AssetDisposedData>().AnyAsync(x => x.AssetID == devices[0].DeviceID)));

        var empty = Stored(new LogGroup { GroupName = tag + "-empty", RefType = 6, LastUpdate = DateTime.Now })[0];
        var pending = cut.InvokeAsync(() => cut.Instance.ShowPopup(TreeNode(empty)));
        messageBox.WaitForAssertion(() => Assert.Contains(ADLifecycleRESX.Dispose_NoObjects, messageBox.Markup), Wait);
        Press(DRARIRAPopupMessageBox.ButtonOk);
        Assert.Empty(cut.FindAll(".dxbl-modal"));
        Assert.Null(await pending.WaitAsync(Wait));
    }

    [Fact]
    public async Task TheDisposalDocumentAndTheDisposedAssetsReportShowTheAssetsAsTheyWereAtDisposal()
    {
        var (node, devices, _) = NodeWithDevices(1, "a", "b");
        await Db(db => db.Set<Device>().Where(x => x.DeviceTypeID == devices[0].DeviceTypeID).ExecuteUpdateAsync(x => x.SetProperty(d => d.SerialNo, d => d.HostName + "-SN").SetProperty(d => d.Model, "M-1").SetProperty(d => d.Manufacturer, "Maker")));
        Stored(new CommercialDevData { DeviceID = devices[0].DeviceID, InventoryNo = tag + "-inv", PurchasePrice = 100, TaxRate = 19, Vendor = new Vendor { VendorName1 = tag + "-vendor", LastUpdate = DateTime.Now }, LastUpdate = DateTime.Now });
        var templates = Path.Combine(AppContext.BaseDirectory, "Templates") + Path.DirectorySeparatorChar;
        Db(db => db.Database.ExecuteSqlRaw(File.ReadAllText(templates + "FormFiles.sql").Replace(":'dir'", "@dir"), new Npgsql.NpgsqlParameter("dir", templates)));

        // Disposed from the tree with the document ticked: the document shows the deleted devices' data.
        var cut = Rendered<DisposeModal>();
        var closed = cut.InvokeAsync(() => cut.Instance.ShowPopup(TreeNode(node)));
        cut.WaitForAssertion(() => cut.Find("#DisposeEditForm"), Wait);
        cut.FindAll("input.drarira-combobox")[0].Change("Eve");
        cut.FindAll("input.drarira-combobox")[1].Change("Scrap");
        cut.Find("#DisposalReason").Change("broken");
        cut.Find("#PrintDisposalDoc").Change(true);
        cut.Find("#DisposeEditForm").Submit();
        Press(DRARIRAPopupMessageBox.ButtonYes);
        await closed.WaitAsync(Wait);
        cut.WaitForAssertion(() => Assert.Contains($"{tag}-inv {tag}-a ({tag}-type), serial no. {tag}-a-SN", cut.Find(".dxrv-page").TextContent), Wait);
        Assert.Contains($"{tag}-b ({tag}-type), serial no. {tag}-b-SN", cut.Find(".dxrv-page").TextContent);
        cut.FindAll(".dxbl-modal-header button").Last().Click();

        var report = Render<ReportPage>(p => p.Add(x => x.Id, 2007).AddCascadingValue(new List<int>()).AddCascadingValue(new LicenseDataManagerAssetDesk()));
        report.WaitForAssertion(() => Assert.NotEmpty(report.FindAll("table.dxbl-grid-table thead th")), Wait);
        report.Find("input.dxbl-grid-search-box").Input(tag);
        report.WaitForAssertion(() => Assert.Equal(2, report.FindAll("table.dxbl-grid-table tbody tr").Count), Wait);
        var rows = report.FindAll("table.dxbl-grid-table tbody tr").Select(r => r.Children.Select(c => c.TextContent.Trim()).ToList()).OrderBy(r => r.Contains($"{tag}-b")).ToList();
        Assert.Subset(rows[0].ToHashSet(), new HashSet<string> { $"{tag}-a", $"{tag}-type", "M-1", "Maker", $"{tag}-a-SN", "broken", tag + "-inv", tag + "-vendor", "119.00" });
        Assert.Subset(rows[1].ToHashSet(), new HashSet<string> { $"{tag}-b", $"{tag}-type", "M-1", "Maker", $"{tag}-b-SN", "broken" });
    }

    [Fact]
    public async Task NewObjectsAndChattelsUnderANodeTakeTheirNamesFromTheNumberGenerator()
    {
        var (node, _, _) = NodeWithDevices(10, "desk");
        var pcType = Stored(new DeviceType { TypeName = tag + "-pc", DeviceGroupID = Group(1), LastUpdate = DateTime.Now })[0];
        Stored(new AssetNumber { AssetNumberType = 1, DeviceGroupID = 10, NumberFrom = 100, NumberTo = 999, NumberStep = 1, Digits = 4, Prefix = tag + "-", IsActive = true },
            new AssetNumber { AssetNumberType = 1, DeviceGroupID = 1, NumberFrom = 500, NumberTo = 999, NumberStep = 1, Digits = 4, Prefix = tag + "-PC", IsActive = true });

        var chattel = Rendered<NewChattelPopupUp>();
        var closed = chattel.InvokeAsync(() => chattel.Instance.ShowPopup(node.LogGroupID));
        chattel.WaitForAssertion(() => Assert.Contains(tag + "-type", chattel.Find("select").TextContent), Wait);
        chattel.Find("#namebynumgen").Change(true);
        chattel.Find("select").Change(chattel.FindAll("select option").First(o => o.TextContent == tag + "-type").GetAttribute("value"));
        chattel.Find("#Commercial-invoicingValue").Change("2");
        chattel.Find("#NewEditForm").Submit();
        await closed.WaitAsync(Wait);

        var pc = Rendered<NewObjectPopupUp>();
        closed = pc.InvokeAsync(() => pc.Instance.ShowPopup(node.LogGroupID));
        pc.WaitForAssertion(() => Assert.Contains(tag + "-pc", pc.Find("select").TextContent), Wait);
        pc.Find("input[type=checkbox]").Change(true);
        pc.Find("select").Change(pc.FindAll("select option").First(o => o.TextContent == tag + "-pc").GetAttribute("value"));
        pc.Find("#NewEditForm").Submit();
        await closed.WaitAsync(Wait);

        var made = await Db(db => db.Set<LogGroup>().Where(x => x.ParentLogGroupID == node.LogGroupID).Join(db.Set<Device>(), g => g.RefID, d => d.DeviceID, (g, d) => new { g.GroupName, d.DeviceTypeID }).ToListAsync());
        var type = made.Single(x => x.GroupName == $"{tag}-desk").DeviceTypeID;
        Assert.Equal([($"{tag}-0100", type), ($"{tag}-0101", type), ($"{tag}-PC0500", pcType.DeviceTypeID), ($"{tag}-desk", type)],
            made.Select(x => (x.GroupName, x.DeviceTypeID)).OrderBy(x => x.GroupName, StringComparer.Ordinal));
    }

    [Fact]
    public async Task ANewObjectNeedsANameAndOneThatNoActivePcHasAlready()
    {
        var (node, devices, _) = NodeWithDevices(1, "taken");
        var cut = Rendered<NewObjectPopupUp>();
        var closed = cut.InvokeAsync(() => cut.Instance.ShowPopup(node.LogGroupID));
        cut.WaitForAssertion(() => Assert.Contains(tag + "-type", cut.Find("select").TextContent), Wait);
        cut.Find("select").Change(cut.FindAll("select option").First(o => o.TextContent == tag + "-type").GetAttribute("value"));
        cut.Find("#NewEditForm").Submit();
        messageBox.WaitForAssertion(() => Assert.Contains(ADLifecycleRESX.NewObject_ObjectName, messageBox.Find(".drarira-modal-body").TextContent), Wait);
        Press(DRARIRAPopupMessageBox.ButtonOk);

        cut.Find("#ObjectName").Change(devices[0].HostName);
        cut.Find("#NewEditForm").Submit();
        cut.WaitForAssertion(() => Assert.Contains(devices[0].HostName, cut.Find(".border-red-500").TextContent), Wait);
        Assert.Equal(1, await Db(db => db.Set<Device>().CountAsync(x => x.HostName == devices[0].HostName)));
        cut.Find("#ObjectName").MouseDown();
        Assert.Empty(cut.FindAll(".border-red-500"));
        Assert.Equal("", cut.Find("#ObjectName").GetAttribute("value"));
        Assert.False(closed.IsCompleted);
    }

    [Fact]
    public void AnAssetsKpiPanelShowsTheStateOfEachFigure()
    {
        var (_, devices, _) = NodeWithDevices(1, "pc");
        Stored(new CommercialDevData { DeviceID = devices[0].DeviceID, WarrantyEnd = DateTime.Now.AddYears(1), MaintenanceEnd = DateTime.Now.AddDays(-1), PurchaseDate = DateTime.Now.AddMonths(-7), LastUpdate = DateTime.Now });
        var cut = Rendered<KPI_Detail>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = devices[0].DeviceID }));
        cut.WaitForAssertion(() => Assert.Equal(6, cut.FindAll("label").Count), Wait);
        var icons = cut.FindAll("img").Select(x => x.GetAttribute("src").Split('/').Last()).ToList();
        // Active ok; audit and inventory without data; warranty ok; maintenance expired; age 7 months, the type's average.
        Assert.Equal(["Ok.png", "Question.png", "Question.png", "Ok.png", "Exclamation.png"], icons);
        Assert.Contains("7 / Ø 7", cut.Markup);

        // A chattel is never scanned: its audit is not relevant (-1).
        var chattel = NodeWithDevices(10, "desk").devices[0];
        cut = Rendered<KPI_Detail>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = chattel.DeviceID }));
        cut.WaitForAssertion(() => Assert.Equal("Cancel.png", cut.FindAll("img")[1].GetAttribute("src").Split('/').Last()), Wait);
    }

    [Fact]
    public void ThePerformanceViewShowsTheLiveKpisByGroupingAndTheirHistory()
    {
        var (_, devices, _) = NodeWithDevices(1, "a", "b");
        Stored(new CommercialDevData { DeviceID = devices[0].DeviceID, WarrantyEnd = DateTime.Now.AddYears(1), PurchaseDate = DateTime.Now.AddMonths(-7), LastUpdate = DateTime.Now });
        long type = devices[0].DeviceTypeID.Value;
        Stored(new KPIHistory { DeviceID = devices[0].DeviceID, ObjectTypeID = type, WarrantyState = 1, AuditState = 0, InventoryState = 0, MaintenanceState = 2, CreateDate = new DateTime(2020, 3, 1) },
            new KPIHistory { DeviceID = devices[1].DeviceID, ObjectTypeID = type, WarrantyState = 2, AuditState = 0, InventoryState = 0, MaintenanceState = 2, CreateDate = new DateTime(2020, 3, 1) });
        var cut = Render<PerformanceViewPage>();
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("table.kpi-history tbody tr"), r => r.Children[0].TextContent == "2020-03"), Wait);
        cut.Find("#kpi-grouping").Change("Object type");
        var row = cut.FindAll("table.kpi-current tbody tr").Single(r => r.Children[0].TextContent == tag + "-type");
        // Two assets; warranty: one ok, none expired, one without data; the age of the one that has one (7 months).
        Assert.Equal("2", row.Children[1].TextContent);
        Assert.Equal("1 / 0 / 1", row.Children[4].TextContent.Trim());
        Assert.Equal("7", row.Children.Last().TextContent);
        var month = cut.FindAll("table.kpi-history tbody tr").Single(r => r.Children[0].TextContent == "2020-03");
        Assert.Equal(("2", "1"), (month.Children[1].TextContent, month.Children[4].TextContent));
    }

    private static readonly LicenseDataManagerAssetDesk Licence = new()
    {
        ModuleData = { new LicenseModuleData { Module = TypeOfLicenseModuleAssetDesk.LifecycleCommercial, IsActive = true },
            new LicenseModuleData { Module = TypeOfLicenseModuleAssetDesk.LifecycleLocalization, IsActive = true },
            new LicenseModuleData { Module = TypeOfLicenseModuleAssetDesk.IRPersonal10000, IsActive = true } }
    };

    /// <summary>The report's en-bloc list (the menu's /report/{id}/EditEnBloc) with the rows of this test's assets; the picked rows' Edit.</summary>
    private IRenderedComponent<ReportPage> EnBloc(int report, int rows, params string[] picked)
    {
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo($"/report/{report}/EditEnBloc");
        var cut = Render<ReportPage>(p => p.Add(x => x.Id, report).AddCascadingValue(Rights.ToList()).AddCascadingValue(Licence).AddCascadingValue(messageBox.Instance));
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll("table.dxbl-grid-table thead th")), Wait);
        cut.Find("input.dxbl-grid-search-box").Input(tag);
        cut.WaitForAssertion(() => Assert.Equal(rows, cut.FindAll("table.dxbl-grid-table tbody tr").Count), Wait);
        foreach (var name in picked)
            cut.FindAll("table.dxbl-grid-table tbody td").First(x => x.TextContent == $"{tag}-{name}").Click();
        cut.FindAll("button").First(x => x.TextContent.Trim() == ADLifecycleReportRESX.Edit).Click();
        return cut;
    }

    /// <summary>Places the devices (DeviceMDLogGroup) as the tree does; an employee with a node of his own.</summary>
    private (Employee employee, LogGroup node) Placed(LogGroup[] deviceNodes)
    {
        using (var scope = api.Services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            foreach (var n in deviceNodes)
            {
                var place = new DeviceMDLogGroup { DeviceID = n.RefID.Value, LastUpdate = DateTime.Now };
                db.Add(place);
                db.SaveChanges();
                db.Set<LogGroup>().Where(x => x.LogGroupID == n.LogGroupID).ExecuteUpdate(x => x.SetProperty(g => g.DeviceMDLogGroupID, place.DeviceMDLogGroupID));
            }
        }
        var employee = Stored(new Employee { Name = tag + "-Smith", Prename = "Ann", LastUpdate = DateTime.Now })[0];
        var node = Stored(new LogGroup { GroupName = employee.Name, RefType = 6, RefID = employee.EmployeeID, LastUpdate = DateTime.Now })[0];
        Stored(new UserRoleToLogGroup { UserRoleID = role, LogGroupID = node.LogGroupID });
        return (employee, node);
    }

    private static void Choose(IRenderedComponent<ReportPage> cut, string selectFor, string text)
    {
        var select = () => cut.Find($"label[for='{selectFor}'] + select, label[for='{selectFor}'] ~ select");
        cut.WaitForAssertion(() => Assert.Contains(select().QuerySelectorAll("option"), o => o.TextContent.Contains(text)), Wait);
        select().Change(select().QuerySelectorAll("option").First(o => o.TextContent.Contains(text)).GetAttribute("value"));
    }

    [Fact]
    public async Task EnBlocEditOfPickedDevicesChangesTheirGroupsFieldsResponsibleVirtualSystemCommercialDataAndPlace()
    {
        var (_, devices, deviceNodes) = NodeWithDevices(1, "a", "b");
        var other = NodeWithDevices(3, "c");
        var (employee, employeeNode) = Placed(deviceNodes);
        Stored(devices.Select(d => new CommercialDevData { DeviceID = d.DeviceID, Description = "old", LastUpdate = DateTime.Now }).ToArray());
        var ids = devices.Select(d => d.DeviceID).ToList();
        await Db(db => db.Set<Device>().Where(x => ids.Contains(x.DeviceID)).ExecuteUpdateAsync(x => x.SetProperty(d => d.Model, "M-old").SetProperty(d => d.IsVirtual, true)));
        Stored(devices.Select(d => new DeviceVirtual { DeviceID = d.DeviceID, ConnectedDeviceID = other.devices[0].DeviceID }).ToArray());
        var cut = EnBloc(100, 3, "a", "b", "c");

        // Assets of two groups: the warning first; Yes keeps the first row's group.
        cut.WaitForAssertion(() => Assert.Contains(ADLifecycleReportRESX.MsgWarningEnBlocDiffentObjectGroup.Split('\n')[0], cut.Find(".enblocwarning").TextContent), Wait);
        cut.FindAll("button").First(x => x.TextContent.Trim() == ADLifecycleRESX.Yes).Click();
        cut.WaitForAssertion(() => Assert.Contains(ADLifecycleRESX.EnBlocDevices.Replace("XXX", "2"), cut.Find(".EnBlocModal").TextContent), Wait);

        // The tabs show what the picked assets share once they have loaded it.
        cut.WaitForAssertion(() => Assert.Equal(("M-old", "old", true), (cut.Find("#PcAndServer-model").GetAttribute("value"),
            cut.Find("#Commercial-description").GetAttribute("value"), cut.Find("#virtual_select").HasAttribute("checked"))), Wait);
        cut.Find("#PcAndServer-model").Change("M-bulk");
        cut.Find("#virtual_select").Change(false);
        cut.FindAll(".ant-tree-node-content-wrapper").First(x => x.TextContent.Contains(ADLifecycleRESX.InfoResponsible)).Click();
        Choose(cut, "info_responsible", employee.Name);
        cut.Find("#Commercial-description").Change("bulk buy");
        Choose(cut, "asset-employee", employee.Name);
        cut.FindAll(".EnBlocModal button").First(x => x.TextContent.Trim() == ADLifecycleRESX.Save).Click();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".EnBlocModal")), Wait);

        Assert.All(await Db(db => db.Set<Device>().Where(x => ids.Contains(x.DeviceID)).ToListAsync()), d => Assert.Equal(("M-bulk", false), (d.Model, d.IsVirtual == true)));
        Assert.Null((await Db(db => db.Set<Device>().SingleAsync(x => x.DeviceID == other.devices[0].DeviceID))).Model);
        Assert.Equal(["bulk buy", "bulk buy"], await Db(db => db.Set<CommercialDevData>().Where(x => ids.Contains(x.DeviceID.Value)).Select(x => x.Description).ToListAsync()));
        var places = await Db(db => db.Set<DeviceMDLogGroup>().Where(x => ids.Contains(x.DeviceID)).ToListAsync());
        Assert.All(places, x => Assert.Equal((employee.EmployeeID, employee.EmployeeID), (x.EmployeeID, x.ResponsibleEmployeeID)));
        var nodeIds = deviceNodes.Select(n => n.LogGroupID).ToList();
        Assert.All(await Db(db => db.Set<LogGroup>().Where(x => nodeIds.Contains(x.LogGroupID)).ToListAsync()), n => Assert.Equal(employeeNode.LogGroupID, n.ParentLogGroupID));
    }

    [Fact]
    public async Task AnArticleAloneChosenInTheEnBlocEditIsStoredForEachAsset()
    {
        var (_, devices, _) = NodeWithDevices(1, "a", "b");
        Stored(devices.Select(d => new CommercialDevData { DeviceID = d.DeviceID, Description = "old", LastUpdate = DateTime.Now }).ToArray());
        var article = Stored(new Article { ArticleNo = tag + "-art", ArticleName = "Desk", IsDeactivated = false, LastUpdate = DateTime.Now,
            ArticleGroup = new ArticleGroup { ArticleGroupName = tag, LastUpdate = DateTime.Now } })[0];
        var cut = EnBloc(100, 2, "a", "b");
        cut.WaitForAssertion(() => Assert.Equal("old", cut.Find("#Commercial-description").GetAttribute("value")), Wait);
        cut.WaitForAssertion(() => Assert.Contains(tag + "-art", cut.Find("label[for='Commercial-articleno'] + input + datalist").InnerHtml), Wait);
        cut.Find("label[for='Commercial-articleno'] + input").Change(tag + "-art");
        cut.FindAll(".EnBlocModal button").First(x => x.TextContent.Trim() == ADLifecycleRESX.Save).Click();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".EnBlocModal")), Wait);
        var ids = devices.Select(d => (int?)d.DeviceID).ToList();
        Assert.Equal([article.ArticleID, article.ArticleID], await Db(db => db.Set<CommercialDevData>().Where(x => ids.Contains(x.DeviceID)).Select(x => x.ArticleID).ToListAsync()));
    }

    [Fact]
    public async Task AnsweringNoToTheWarningEditsTheAssetsOfEveryGroupWithoutAGroupOverview()
    {
        var (_, _, nodesA) = NodeWithDevices(1, "a");
        var (_, _, nodesC) = NodeWithDevices(3, "c");
        var (employee, employeeNode) = Placed([nodesA[0], nodesC[0]]);
        var location = Stored(new Location { ShortName = tag + "-L", Name1 = tag + "-L", LastUpdate = DateTime.Now })[0];
        Db(db => db.Set<DeviceMDLogGroup>().Where(x => x.DeviceID == nodesA[0].RefID || x.DeviceID == nodesC[0].RefID).ExecuteUpdate(x => x.SetProperty(p => p.LocationID, location.LocationID)));
        var cut = EnBloc(100, 2, "a", "c");
        cut.WaitForAssertion(() => cut.Find(".enblocwarning"), Wait);
        cut.FindAll("button").First(x => x.TextContent.Trim() == ADLifecycleRESX.No).Click();

        cut.WaitForAssertion(() => Assert.Contains(ADLifecycleRESX.EnBlocDevices.Replace("XXX", "2"), cut.Find(".EnBlocModal").TextContent), Wait);
        // The shared place shows once the assets' places have loaded (a pick made before would be loaded over).
        cut.WaitForAssertion(() => Assert.Contains(tag + "-L", cut.Find("label[for='asset-location'] ~ select option[selected]").TextContent), Wait);
        // Mixed groups (group 0): no overview of a group; the place comes first.
        Assert.Equal([ADLifecycleRESX.TabAssetLocalization, ADLifecycleRESX.TabAssetInfo, ADLifecycleRESX.TabAssetCommercial], cut.Find(".EnBlocModal .dxbl-tabs-tablist").Children.Select(x => x.TextContent.Trim()));
        Choose(cut, "asset-employee", employee.Name);
        cut.FindAll(".EnBlocModal button").First(x => x.TextContent.Trim() == ADLifecycleRESX.Save).Click();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".EnBlocModal")), Wait);
        var ids = new[] { nodesA[0].LogGroupID, nodesC[0].LogGroupID };
        Assert.All(await Db(db => db.Set<LogGroup>().Where(x => ids.Contains(x.LogGroupID)).ToListAsync()), n => Assert.Equal((int?)employeeNode.LogGroupID, n.ParentLogGroupID));
    }
}
