extern alias api;

using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using AngleSharp.Dom;
using Bunit;
using Bunit.TestDoubles;
using DevExpress.Blazor.Reporting;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Printing.Resources;
using DRARIRA.AssetDesk.Protocol.HandoverReturn;
using DRARIRA.AssetDesk.Protocol.Printing;
using DRARIRA.AssetDesk.Protocol.Report;
using DRARIRA.AssetDesk.Protocol.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Npgsql;
using TokenManagerService = api::DRARIRA.AssetDesk.API.WebAPI.Services.TokenManagerService;
using Index = AssetManagerUI.Pages.Index;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// Handover and return protocols (022): a tree node's objects handed to their employee and taken back, the
/// handover and return reports (/report/502, /report/503) and an employee's receipts, printed through 021 with its
/// shipped templates into a receipt folder of their own, against the real API.
/// </summary>
public class ProtocolTests : UiTestContext
{
    private static readonly string Templates = Path.Combine(AppContext.BaseDirectory, "Templates") + Path.DirectorySeparatorChar;
    private readonly string tag = "h" + Guid.NewGuid().ToString("N")[..8];
    private readonly string folder;
    private IRenderedComponent<DRARIRAPopupMessageBox> messageBox;
    private readonly Employee employee;
    private readonly List<int> rights = [280, 281, 327];

    public ProtocolTests(UiApi api) : base(api)
    {
        Services.AddDevExpressServerSideBlazorPdfViewer();
        Services.AddDevExpressBlazorReporting();
        folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), tag)).FullName + Path.DirectorySeparatorChar;
        employee = Stored(new Employee { Name = "Doe" + tag, Prename = "Jane" })[0];
        var clerk = Stored(new Employee { Name = "Clerk" + tag })[0];
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{Token(clerk.EmployeeID)}\"");
        Db(db =>
        {
            string sql = File.ReadAllText(Templates + "FormFiles.sql").Replace(":'dir'", "@dir");
            db.Database.ExecuteSqlRaw(sql, new NpgsqlParameter("dir", Templates));
            db.Set<ADManagerSet>().Where(x => x.SettingName == "HandoverReturnReceiptPath").ExecuteDelete();
            db.Add(new ADManagerSet { SettingName = "HandoverReturnReceiptPath", SettingValue = folder });
            db.SaveChanges();
        });
        AddAuthorization().SetAuthorized("clerk");
        messageBox = Render<DRARIRAPopupMessageBox>();
    }

    /// <summary>A token of a stored user with the rights, who is the clerk employee, as the login issues it.</summary>
    private string Token(int clerkEmployeeID)
    {
        var setting = api.Services.GetRequiredService<IOptions<SiteSetting>>().Value.TokenSetting;
        var claims = new JwtSecurityTokenHandler().ValidateToken(api.TokenForStoredUser([.. rights]), TokenManagerService.ValidationParameters(setting), out _).Claims
            .Where(c => c.Type is "UserAdminID" or "UserName" or "UserFullName" or "UserRoleID").Append(new Claim("EmployeeID", clerkEmployeeID.ToString()));
        return TokenManagerService.CreateToken(setting, [.. claims]);
    }

    private void Db(Action<ApplicationDbContext> act)
    {
        using var scope = api.Services.CreateScope();
        act(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }

    private T Db<T>(Func<ApplicationDbContext, T> read)
    {
        using var scope = api.Services.CreateScope();
        return read(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }

    /// <summary>The employee's node with devices under it, their type offered the shipped handover and return templates
    /// (or none).</summary>
    private (LogGroup node, Device[] devices) EmployeeWithDevices(bool withTemplates = true, params string[] names)
    {
        var type = Stored(new DeviceType { TypeName = tag + "type", DeviceGroup = new DeviceGroup() })[0];
        var devices = Stored(names.Select(n => new Device { HostName = tag + n, SerialNo = tag + n + "-SN", DeviceTypeID = type.DeviceTypeID }).ToArray());
        var node = Stored(new LogGroup { GroupName = tag, RefType = 6, RefID = employee.EmployeeID })[0];
        Stored(devices.Select(d => new LogGroup { ParentLogGroupID = node.LogGroupID, RefType = 3, RefID = d.DeviceID, GroupName = d.HostName }).ToArray());
        if (withTemplates)
            Db(db =>
            {
                db.AddRange(db.Set<FormFile>().Where(f => f.FileName == "HandoverProtocol.repx" || f.FileName == "ReturnProtocol.repx").ToList()
                    .Select(f => new FormFileToDeviceType { FormFileID = f.FormFileID, DeviceTypeID = type.DeviceTypeID, DeviceGroupID = type.DeviceGroupID, LastUpdate = DateTime.Now }));
                db.SaveChanges();
            });
        return (node, devices);
    }

    private List<ObjectHandoverProtocol> Protocols(Device[] devices) =>
        Db(db => db.Set<ObjectHandoverProtocol>().Where(p => devices.Select(d => d.DeviceID).Contains(p.RefID)).OrderBy(p => p.ObjectHandoverProtocolID).ToList());

    private List<ObjectHandoverProtocolReceipt> Receipts() =>
        Db(db => db.Set<ObjectHandoverProtocolReceipt>().Include(r => r.ObjectHandoverProtocolToReceipts).Where(r => r.EmployeeID == employee.EmployeeID)
            .OrderBy(r => r.ObjectHandoverProtocolReceiptID).ToList());

    private void Answer(string question, string button = DRARIRAPopupMessageBox.ButtonYes)
    {
        messageBox.WaitForAssertion(() => Assert.Contains(question, messageBox.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(20));
        messageBox.FindAll("button").First(b => b.TextContent == button).Click();
    }

    /// <summary>The print preview shows the receipt; closing it asks to save the receipt, which Yes writes and registers.</summary>
    private void PreviewedAndSaved<T>(IRenderedComponent<T> cut, params string[] lines) where T : IComponent
    {
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".dxrv-page")), TimeSpan.FromSeconds(20));
        foreach (var line in lines)
            Assert.Contains(line, cut.Find(".dxrv-page").TextContent);
        cut.FindAll(".dxbl-modal-header button").Last().Click();
        Answer(ADPrintingRESX.MsgBoxSaveHandOverReturnReceipt);
    }

    private IRenderedComponent<T> Rendered<T>(Action<ComponentParameterCollectionBuilder<T>> parameters = null) where T : IComponent =>
        Render<T>(p => { p.AddCascadingValue(messageBox.Instance).AddCascadingValue(rights); parameters?.Invoke(p); });

    private static IElement Button<T>(IRenderedComponent<T> cut, string text) where T : IComponent =>
        cut.FindAll("button").First(b => b.TextContent.Trim() == text);

    /// <summary>Clicks what is found in the latest render (a row's cell or a toolbar button).</summary>
    private static void Click<T>(IRenderedComponent<T> cut, Func<IElement> find) where T : IComponent => cut.WaitForAssertion(() => find().Click());

    private static IElement Row<T>(IRenderedComponent<T> cut, string text) where T : IComponent =>
        cut.FindAll("tbody tr").FirstOrDefault(r => r.TextContent.Contains(text));

    private ObjectHandoverProtocol Protocol(Device device, ObjectHandoverProtocol handover = null, string reason = null) => new()
    {
        RefType = 3, RefID = device.DeviceID, RefSubtype = device.DeviceTypeID ?? 0, RefSubtypeName = tag + "type", RefName = device.HostName,
        SerialNo = device.SerialNo, EmployeeID = employee.EmployeeID, Employee = employee.Name + ", Jane", Reason = reason,
        ParentObjectHandoverProtocolID = handover?.ObjectHandoverProtocolID, CreateDate = DateTime.Now, CreateUser = "clerk",
        LastUpdate = DateTime.Now, LastUpdateUser = "clerk",
    };

    /// <summary>The report opened as its menu address shows it, narrowed to this test's rows by the search box.</summary>
    private IRenderedComponent<T> Report<T>(Action<ComponentParameterCollectionBuilder<T>> parameters = null) where T : IComponent
    {
        var cut = Rendered(parameters);
        cut.WaitForAssertion(() => cut.Find("input.dxbl-grid-search-box"), TimeSpan.FromSeconds(10));
        cut.Find("input.dxbl-grid-search-box").Input(tag);
        return cut;
    }

    /// <summary>The tree page as it opens (or reloads) at the node, the node right-clicked: the handover items that the
    /// node's protocols enable.</summary>
    private async Task<IRenderedComponent<Index>> RightClicked(LogGroup node, params string[] enabled)
    {
        await DisposeComponentsAsync();
        messageBox = Render<DRARIRAPopupMessageBox>();
        var cut = Rendered<Index>(p => p.Add(x => x.TreeNode_ID, node.LogGroupID));
        cut.WaitForAssertion(() => cut.FindAll(".ant-tree-node-content-wrapper").Single(x => x.TextContent.Trim() == node.GroupName).ContextMenu(), TimeSpan.FromSeconds(15));
        cut.WaitForAssertion(() => Assert.Equal(enabled, cut.FindAll(".dxbl-context-menu-item > div").Where(x => x.GetAttribute("style").Contains("pointer"))
            .Select(x => x.TextContent.Trim()).Intersect([UiTexts.ContextMenu_HandoverReturn, UiTexts.ContextMenu_Handover, UiTexts.ContextMenu_Return])));
        return cut;
    }

    /// <summary>The item chosen and its receipt saved; the page then reloads at the node (the step-th time).</summary>
    private void Chosen(IRenderedComponent<Index> cut, int step, string item, string question, params string[] lines)
    {
        Click(cut, () => cut.FindAll(".dxbl-context-menu-item > div").Single(x => x.TextContent.Trim() == item));
        Answer(question);
        PreviewedAndSaved(cut, lines);
        cut.WaitForAssertion(() => Assert.Equal(step, Services.GetRequiredService<BunitNavigationManager>().History.Count(h => h.Uri.EndsWith("/" + cut.Instance.TreeNode_ID))));
    }

    [Fact]
    public async Task FromTheTreesContextMenuTheObjectsOfANodeAreHandedToTheirEmployeeWithAReceiptTakenBackAndHandedOverAgain()
    {
        var (node, devices) = EmployeeWithDevices(true, "-a", "-b");
        var empty = Stored(new LogGroup { GroupName = tag + " empty", RefType = 6, RefID = employee.EmployeeID })[0];
        int role = Db(db => db.Set<UserRole>().Max(x => x.UserRoleID));
        Stored(new UserRoleToLogGroup { LogGroupID = node.LogGroupID, UserRoleID = role }, new UserRoleToLogGroup { LogGroupID = empty.LogGroupID, UserRoleID = role });
        await RightClicked(empty);

        Chosen(await RightClicked(node, UiTexts.ContextMenu_HandoverReturn, UiTexts.ContextMenu_Handover), 1, UiTexts.ContextMenu_Handover,
            ADProtocolRESX.MsgBoxCreateHandOverProtocolForEmployee, $"{tag}-a ({tag}type", $"serial no. {tag}-b-SN");
        var handovers = Protocols(devices);
        Assert.Equal([(devices[0].DeviceID, (int?)null, employee.EmployeeID), (devices[1].DeviceID, null, employee.EmployeeID)],
            handovers.Select(p => (p.RefID, p.ParentObjectHandoverProtocolID, p.EmployeeID)));
        var receipt = Assert.Single(Receipts());
        Assert.StartsWith(folder + ADPrintingRESX.PDFFileNameHandoverProtocol + "_", receipt.FilePathName);
        Assert.StartsWith("%PDF", File.ReadAllText(receipt.FilePathName));
        Assert.Equal(1, receipt.StatusReceipt);
        Assert.Equal(handovers.Select(p => p.ObjectHandoverProtocolID), receipt.ObjectHandoverProtocolToReceipts.Select(x => x.ObjectHandoverProtocolID).Order());

        Chosen(await RightClicked(node, UiTexts.ContextMenu_HandoverReturn, UiTexts.ContextMenu_Return), 2, UiTexts.ContextMenu_Return,
            ADProtocolRESX.MsgBoxCreateReturnProtocol, $"{tag}-a");
        var returns = Protocols(devices).Skip(2).ToList();
        Assert.Equal(handovers.Select(p => (int?)p.ObjectHandoverProtocolID), returns.Select(p => p.ParentObjectHandoverProtocolID));
        Assert.Equal(returns.Select(p => p.ObjectHandoverProtocolID), Receipts().Last().ObjectHandoverProtocolToReceipts.Select(x => x.ObjectHandoverProtocolID).Order());

        Chosen(await RightClicked(node, UiTexts.ContextMenu_HandoverReturn, UiTexts.ContextMenu_Handover), 3, UiTexts.ContextMenu_Handover,
            ADProtocolRESX.MsgBoxCreateHandOverProtocolForEmployee, $"{tag}-b");
        Assert.Equal([null, null], Protocols(devices).Skip(4).Select(p => p.ParentObjectHandoverProtocolID));
        await RightClicked(node, UiTexts.ContextMenu_HandoverReturn, UiTexts.ContextMenu_Return);
    }

    [Fact]
    public async Task TheHandoverReportShowsReturnsAsDetailRowsReturnsAHandoverAndCreatesAndOpensItsReceipt()
    {
        var (_, devices) = EmployeeWithDevices(true, "-a", "-b");
        var handovers = Stored(Protocol(devices[0]), Protocol(devices[1]));
        Stored(Protocol(devices[0], handovers[0], "back " + tag));
        var cut = Report<Report_Protocol_Handover>();

        // Handovers only; the return of the first stands in its detail row.
        cut.WaitForAssertion(() => Assert.NotNull(Row(cut, tag + "-b")), TimeSpan.FromSeconds(10));
        Assert.Equal(2, cut.FindAll("tbody tr").Count(r => r.TextContent.Contains(tag)));
        Assert.DoesNotContain("back " + tag, cut.Markup);
        Click(cut, () => Row(cut, tag + "-a").Children[0]);
        Assert.Contains("back " + tag, Row(cut, tag + "-a").NextElementSibling.TextContent);

        // A returned handover can't be returned again; the second, not yet returned, is taken back from the report.
        Click(cut, () => Row(cut, tag + "-a").Children[1]);
        Assert.True(Button(cut, ADProtocolRESX.CaptionDoReturnProtocol).HasAttribute("disabled"));
        Click(cut, () => Row(cut, tag + "-b").Children[1]);
        Click(cut, () => Button(cut, ADProtocolRESX.CaptionDoReturnProtocol));
        Answer(ADProtocolRESX.MsgBoxCreateReturnProtocol);
        PreviewedAndSaved(cut, tag + "-b");
        WaitForStored(() => Assert.Equal(handovers[1].ObjectHandoverProtocolID, Protocols(devices).Last().ParentObjectHandoverProtocolID));
        WaitForStored(() => Assert.Single(Receipts()));

        // A receipt for the first handover, opened from its row.
        Click(cut, () => Row(cut, tag + "-a").Children[1]);
        Click(cut, () => Button(cut, ADProtocolRESX.CreateReceipt));
        PreviewedAndSaved(cut, tag + "-a");
        WaitForStored(() => Assert.Equal(2, Receipts().Count));
        // The receipt's links are stored by a call after the receipt's.
        WaitForStored(() => Assert.Equal([handovers[0].ObjectHandoverProtocolID], Receipts().Last().ObjectHandoverProtocolToReceipts.Select(x => x.ObjectHandoverProtocolID)));
        var receipt = Receipts().Last();
        cut.WaitForAssertion(() => Assert.NotNull(Row(cut, tag + "-a").QuerySelector("img[src$='Icon_Pdf.png']")));
        Click(cut, () => Row(cut, tag + "-a").Children[1]);
        Click(cut, () => Button(cut, ADProtocolRESX.OpenReceipt));
        cut.WaitForAssertion(() => Assert.Equal("data:application/pdf;base64," + Convert.ToBase64String(File.ReadAllBytes(receipt.FilePathName)),
            cut.Find("iframe.dxrv-pdf").GetAttribute("src")));
    }

    [Fact]
    public async Task AGroupWithoutAnEmployeeNameLeavesTheNextGroupsReceiptToItsOwnEmployeeAndProtocols()
    {
        var (_, devices) = EmployeeWithDevices(true, "-f", "-g");
        var nameless = Stored(new Employee { Name = "Nameless" + tag })[0];
        var first = Protocol(devices[0]);
        (first.EmployeeID, first.Employee) = (nameless.EmployeeID, null);
        var handovers = Stored(first, Protocol(devices[1]));
        var cut = Rendered<HandoverReturnPrintProcess>();

        var printing = cut.InvokeAsync(() => cut.Instance.DoPrint(handovers.ToDataTable(), TypeOfFormType.HandoverProtocol));
        PreviewedAndSaved(cut);
        Assert.True(await printing);
        var receipt = Assert.Single(Receipts());
        Assert.StartsWith("%PDF", File.ReadAllText(receipt.FilePathName));
        Assert.Equal([handovers[1].ObjectHandoverProtocolID], receipt.ObjectHandoverProtocolToReceipts.Select(x => x.ObjectHandoverProtocolID));
        Assert.Empty(Db(db => db.Set<ObjectHandoverProtocolReceipt>().Where(r => r.EmployeeID == nameless.EmployeeID).ToList()));
    }

    [Fact]
    public void TheReturnReportShowsEachReturnWithItsHandoverAndPrintsItsReceipt()
    {
        var (_, devices) = EmployeeWithDevices(true, "-c");
        var handover = Stored(Protocol(devices[0], reason: "out " + tag))[0];
        Stored(Protocol(devices[0], handover, "back " + tag));
        var cut = Report<Report_Protocol_Return>();

        cut.WaitForAssertion(() => Assert.Contains("back " + tag, Row(cut, tag + "-c")?.TextContent), TimeSpan.FromSeconds(10));
        Assert.DoesNotContain("out " + tag, cut.Markup);
        Click(cut, () => Row(cut, tag + "-c").Children[0]);
        Assert.Contains("out " + tag, Row(cut, tag + "-c").NextElementSibling.TextContent);

        Click(cut, () => Row(cut, tag + "-c").Children[1]);
        Click(cut, () => Button(cut, ADProtocolRESX.CreateReceipt));
        PreviewedAndSaved(cut, "Return receipt", tag + "-c");
        WaitForStored(() => Assert.Single(Receipts()));
    }

    private ObjectHandoverProtocolReceipt Receipt(string name, int status, params ObjectHandoverProtocol[] protocols)
    {
        File.WriteAllText(folder + name, "%PDF-1.4 " + name);
        return Stored(new ObjectHandoverProtocolReceipt
        {
            FileName = name, FilePathName = folder + name, StatusReceipt = status, EmployeeID = employee.EmployeeID, CreateDate = DateTime.Now,
            LastUpdate = DateTime.Now, LastUpdateUser = "clerk",
            ObjectHandoverProtocolToReceipts = [.. protocols.Select(p => new ObjectHandoverProtocolToReceipt { ObjectHandoverProtocolID = p.ObjectHandoverProtocolID })],
        })[0];
    }

    [Fact]
    public void AnEmployeesReceiptsAreListedOpenedReplacedBySignedOnesOpenedInTheTreeAndDeleted()
    {
        var (_, devices) = EmployeeWithDevices(true, "-d");
        var handover = Stored(Protocol(devices[0]))[0];
        var printed = Receipt(tag + "-printed.pdf", 1, handover);
        var other = Receipt(tag + "-other.pdf", 0);
        var cut = Report<Report_Protocol_HandoverReceipt>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = employee.EmployeeID }));

        cut.WaitForAssertion(() => Assert.NotNull(Row(cut, other.FileName)), TimeSpan.FromSeconds(10));
        Click(cut, () => Row(cut, printed.FileName).Children[0]);
        Assert.Contains(tag + "-d", Row(cut, printed.FileName).NextElementSibling.TextContent);
        Click(cut, () => Row(cut, printed.FileName).Children[2]);
        Click(cut, () => Button(cut, ADProtocolRESX.Open));
        cut.WaitForAssertion(() => Assert.Equal("data:application/pdf;base64," + Convert.ToBase64String(File.ReadAllBytes(printed.FilePathName)),
            cut.Find("iframe.dxrv-pdf").GetAttribute("src")));
        cut.FindAll(".dxbl-modal-header button").Last().Click();

        // Its object in the tree: the employee's node.
        Click(cut, () => Button(cut, ADProtocolRESX.OpenInTree));
        cut.WaitForAssertion(() => Assert.Equal($"/6/{employee.EmployeeID}", JSInterop.Invocations["open"].Single().Arguments[0]));

        // Add opens the browser's file dialog on the hidden input. The signed copy replaces the printed one and moves it on
        // to signed; a new file becomes a receipt of its own, under the next free name when another employee's file has its
        // name, which keeps its bytes; a text file is skipped.
        File.WriteAllText(folder + tag + "-taken.pdf", "%PDF-1.4 theirs");
        Click(cut, () => Button(cut, ADProtocolRESX.Add));
        cut.WaitForAssertion(() => Assert.Equal(cut.FindComponent<InputFile>().Instance.Element, JSInterop.VerifyInvoke("DxBlazor.click").Arguments[0]));
        cut.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("%PDF-1.4 signed", printed.FileName),
            InputFileContent.CreateFromText("%PDF-1.4 new", tag + "-new.pdf"), InputFileContent.CreateFromText("%PDF-1.4 mine", tag + "-taken.pdf"),
            InputFileContent.CreateFromText("note", tag + "-note.txt"));
        cut.WaitForAssertion(() => Assert.NotNull(Row(cut, tag + "-taken")), TimeSpan.FromSeconds(10));
        Assert.Equal("%PDF-1.4 theirs", File.ReadAllText(folder + tag + "-taken.pdf"));
        Assert.Equal("%PDF-1.4 mine", File.ReadAllText(folder + tag + "-taken_2.pdf"));
        Assert.Equal("%PDF-1.4 signed", File.ReadAllText(printed.FilePathName));
        Assert.Equal([(printed.FileName, 2), (other.FileName, 0), (tag + "-new.pdf", 0), (tag + "-taken_2.pdf", 0)], Receipts().Select(r => (r.FileName, r.StatusReceipt)));
        Assert.Equal([folder + tag + "-new.pdf", folder + tag + "-taken_2.pdf"], Receipts().Skip(2).Select(r => r.FilePathName));

        Click(cut, () => Row(cut, other.FileName).Children[2]);
        Click(cut, () => Button(cut, ADProtocolRESX.Delete));
        Answer(string.Format(ADProtocolRESX.MsgBoxDeleteHandoverReturnReceipt, other.FileName));
        cut.WaitForAssertion(() => Assert.Null(Row(cut, other.FileName)));
        Assert.DoesNotContain(other.ObjectHandoverProtocolReceiptID, Receipts().Select(r => r.ObjectHandoverProtocolReceiptID));
    }

    [Fact]
    public async Task NoStoresNothingAndObjectsWithoutATemplateAreHandedOverWithAWarningAndNoReceipt()
    {
        var (node, devices) = EmployeeWithDevices(false, "-e");
        var cut = Rendered<HandoverReturnProcess>();

        await cut.InvokeAsync(async () =>
        {
            var asking = cut.Instance.HandoverReturn(node.LogGroupID, false);
            Answer(ADProtocolRESX.MsgBoxCreateHandOverProtocolForEmployee, DRARIRAPopupMessageBox.ButtonNo);
            await asking;
        });
        Assert.Empty(Protocols(devices));

        var handing = cut.InvokeAsync(() => cut.Instance.HandoverReturn(node.LogGroupID, false));
        Answer(ADProtocolRESX.MsgBoxCreateHandOverProtocolForEmployee);
        messageBox.WaitForAssertion(() => Assert.Contains(tag + "type", messageBox.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(10));
        Answer(ADProtocolRESX.MsgBoxNoProcolDocumentForDeviceTypes, DRARIRAPopupMessageBox.ButtonOk);
        await handing;
        Assert.Single(Protocols(devices));
        Assert.Empty(Receipts());
        Assert.Empty(cut.FindAll(".dxrv-page"));
    }

    [Fact]
    public void WithoutAReceiptFolderAddingAReceiptWarnsAndOpensNoFileDialog()
    {
        Db(db => db.Set<ADManagerSet>().Where(x => x.SettingName == "HandoverReturnReceiptPath").ExecuteDelete());
        var cut = Report<Report_Protocol_HandoverReceipt>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = employee.EmployeeID }));

        cut.WaitForAssertion(() => Button(cut, ADProtocolRESX.Add), TimeSpan.FromSeconds(10));
        Click(cut, () => Button(cut, ADProtocolRESX.Add));
        Answer(ADPrintingRESX.MsgBoxMissingHandoverReturnReceiptPath, DRARIRAPopupMessageBox.ButtonOk);
        Assert.Empty(JSInterop.Invocations["DxBlazor.click"]);
    }
}
