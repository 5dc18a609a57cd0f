using Bunit;
using Bunit.TestDoubles;
using DevExpress.Blazor.Reporting;
using DevExpress.XtraReports.Services;
using DevExpress.XtraReports.UI;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.PdfViewer.Modals;
using DRARIRA.AssetDesk.Printing.Disposal;
using DRARIRA.AssetDesk.Printing.ExportPrintSetting;
using DRARIRA.AssetDesk.Printing.Label;
using DRARIRA.AssetDesk.Printing.Modals;
using DRARIRA.AssetDesk.Printing.Resources;
using DRARIRA.Controls.Controls.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using UglyToad.PdfPig;

namespace AssetDesk.UI.Tests;

/// <summary>
/// Printing (021) and the PDF viewer (020): labels of a tree node, the disposal document, a stored PDF; with the
/// shipped templates and their form rows (021's Templates/FormFiles.sql), against the real API.
/// </summary>
public class PrintingTests : UiTestContext
{
    private static readonly string Templates = Path.Combine(AppContext.BaseDirectory, "Templates") + Path.DirectorySeparatorChar;
    private readonly string tag = "p" + Guid.NewGuid().ToString("N")[..8];
    private readonly IRenderedComponent<DRARIRAPopupMessageBox> messageBox;

    public PrintingTests(UiApi api) : base(api)
    {
        Services.AddDevExpressServerSideBlazorPdfViewer();
        Services.AddDevExpressBlazorReporting();
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
        using (var scope = api.Services.CreateScope())
        {
            var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            string sql = File.ReadAllText(Templates + "FormFiles.sql").Replace(":'dir'", "@dir");
            context.Database.ExecuteSqlRaw(sql, new NpgsqlParameter("dir", Templates));
        }
        messageBox = Render<DRARIRAPopupMessageBox>();
    }

    private IRenderedComponent<T> Rendered<T>() where T : Microsoft.AspNetCore.Components.IComponent =>
        Render<T>(p => p.AddCascadingValue(messageBox.Instance));

    /// <summary>The text of the PDF that the preview's export hands to the browser.</summary>
    private string ExportedPdfText<T>(IRenderedComponent<T> cut) where T : Microsoft.AspNetCore.Components.IComponent
    {
        cut.Find(".dxrv-toolbar-item[data-id='ExportToPdf']").Click();
        cut.WaitForAssertion(() => Assert.NotEmpty(JSInterop.Invocations["DxReporting.download"]));
        var download = JSInterop.Invocations["DxReporting.download"].Last();
        using var pdf = PdfDocument.Open(Convert.FromBase64String((string)download.Arguments[1]));
        return string.Join("\n", pdf.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))));
    }

    private Device[] Devices(params string[] hostNames)
    {
        var type = Stored(new DeviceType { TypeName = tag + "type", DeviceGroup = new DeviceGroup() })[0];
        return Stored(hostNames.Select(h => new Device { HostName = h, SerialNo = h + "-SN", DeviceTypeID = type.DeviceTypeID }).ToArray());
    }

    [Fact]
    public async Task LabelsOfATreeNodeArePreviewedAndExportedWithEachObjectsData()
    {
        var devices = Devices(tag + "-a", tag + "-b");
        var node = Stored(new LogGroup { GroupName = tag, RefType = 9 })[0];
        Stored(devices.Select(d => new LogGroup { ParentLogGroupID = node.LogGroupID, RefType = 3, RefID = d.DeviceID, GroupName = d.HostName }).ToArray());
        Stored(new FormFile { FormTypeID = await LabelFormTypeID(), FileName = "Label.repx", Description = tag + " small", IsNotInUse = false });
        var cut = Rendered<PRINT_Label>();

        var printing = cut.InvokeAsync(() => cut.Instance.DoPrint(new TreeNodeData(tag, node.LogGroupID, null, null, 9, true, null)));
        // Two label templates: the picker opens; the child-objects box is read-only for a node that is no device.
        cut.WaitForAssertion(() => Assert.Contains(tag + " small (Label)", cut.Markup), TimeSpan.FromSeconds(20));
        cut.Find("#label-type").Change(cut.FindAll("#label-type option").First(o => o.TextContent.Contains(tag)).GetAttribute("value"));
        cut.FindAll("button").First(b => b.TextContent.Trim() == "OK").Click();

        // One label per page; the preview shows one page at a time.
        cut.WaitForAssertion(() => Assert.Equal("1 / 2", cut.Find(".dxrv-toolbar-item[data-id='PageOfPages']").TextContent), TimeSpan.FromSeconds(20));
        cut.WaitForAssertion(() => Assert.Contains($"Host name: {tag}-a", cut.Find(".dxrv-page").TextContent));
        cut.Find(".dxrv-toolbar-item[data-id='NextPage']").Click();
        cut.WaitForAssertion(() => Assert.Contains($"Serial no.: {tag}-b-SN", cut.Find(".dxrv-page").TextContent));
        string pdf = ExportedPdfText(cut);
        Assert.Contains($"{tag}-a-SN", pdf);
        Assert.Contains($"{tag}-b-SN", pdf);

        cut.FindAll(".dxbl-modal-header button").Last().Click();
        await printing;
    }

    [Fact]
    public async Task LabelStartPositionLeavesThePlacesBeforeItEmpty()
    {
        var device = Devices(tag + "-c")[0];
        var node = Stored(new LogGroup { GroupName = tag, RefType = 3, RefID = device.DeviceID })[0];
        var cut = Rendered<PRINT_Label>();

        var printing = cut.InvokeAsync(() => cut.Instance.DoPrint(new TreeNodeData(tag, node.LogGroupID, null, null, 3, false, null)));
        cut.WaitForAssertion(() => Assert.Contains("Label (Label)", cut.Markup), TimeSpan.FromSeconds(20));
        cut.FindAll("button").First(b => b.TextContent.Trim() == "OK").Click();
        cut.WaitForAssertion(() => Assert.Equal("1 / 1", cut.Find(".dxrv-toolbar-item[data-id='PageOfPages']").TextContent), TimeSpan.FromSeconds(20));

        cut.Find(".dxrv-parameters input[name='StartPosition']").Change("3");
        cut.Find(".dxrv-parameters-submit").Click();
        cut.WaitForAssertion(() => Assert.Equal("1 / 3", cut.Find(".dxrv-toolbar-item[data-id='PageOfPages']").TextContent));
        Assert.DoesNotContain(tag, cut.Find(".dxrv-page").TextContent);
        cut.Find(".dxrv-toolbar-item[data-id='LastPage']").Click();
        cut.WaitForAssertion(() => Assert.Contains($"Host name: {tag}-c", cut.Find(".dxrv-page").TextContent));

        cut.FindAll(".dxbl-modal-header button").Last().Click();
        await printing;
    }

    private async Task<int> LabelFormTypeID()
    {
        using var scope = api.Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        int language = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en" ? 2 : 1;
        return await context.Set<FormType>().Where(t => t.FormTypeType == 1 && t.CultureCodeID == language).Select(t => t.FormTypeID).FirstAsync();
    }

    [Fact]
    public async Task DisposalDocumentListsTheDisposedAssets()
    {
        var devices = Devices(tag + "-old", tag + "-broken");
        Stored(devices.Select(d => new AssetDisposedData { AssetID = d.DeviceID, DisposalReason = "reason " + d.HostName, EmployeeDisposed = "Clerk",
            DisposalDate = DateTime.Today, LastUpdate = DateTime.Now }).ToArray());
        var cut = Rendered<PRINT_AssetDisposedData>();

        // One disposal template: it is taken without asking.
        var printing = cut.InvokeAsync(() => cut.Instance.DoPrint(devices.Select(d => (long)d.DeviceID).ToList()));
        cut.WaitForAssertion(() => Assert.Contains("Disposal of assets", cut.Markup), TimeSpan.FromSeconds(20));
        cut.WaitForAssertion(() => Assert.Contains($"reason {tag}-old", cut.Markup));
        Assert.Contains($"reason {tag}-broken", cut.Markup);
        Assert.Contains($"reason {tag}-broken", ExportedPdfText(cut));

        cut.FindAll(".dxbl-modal-header button").Last().Click();
        await printing;
    }

    [Fact]
    public void PreviewsThatTwoUsersOpenAtOnceEachKeepTheirOwnReport()
    {
        // The second user works in a circuit of their own, set up as this one.
        using var otherUser = new PrintingTests(api);
        var mine = Render<Printing_JSPreviewModal>();
        var theirs = otherUser.Render<Printing_JSPreviewModal>();
        var report = new XtraReport();
        _ = mine.InvokeAsync(() => mine.Instance.ShowPopup(new PRINT_REPXExportPDFSubSetting { XtraReportPageForExportPDF = report }));
        _ = theirs.InvokeAsync(() => theirs.Instance.ShowPopup(new PRINT_REPXExportPDFSubSetting { XtraReportPageForExportPDF = new XtraReport() }));
        // The browser's viewer asks its circuit's report provider for the report when it loads the document.
        Assert.Same(report, Services.GetRequiredService<IReportProvider>().GetReport(null, new ReportProviderContext()));
    }

    [Fact]
    public async Task EachSignedReceiptGetsThePdfExportedFromItsOwnPreview()
    {
        var cut = Render<Printing_JSPreviewModal>();
        async Task<byte[]> Previewed(byte[] exported)
        {
            var group = new PRINT_REPXExportPDFSubSetting { XtraReportPageForExportPDF = new XtraReport() };
            var showing = cut.InvokeAsync(() => cut.Instance.ShowPopup(group));
            cut.FindAll(".dxbl-modal-header button").Last().Click();
            // The browser's viewer exports on the server a while after closing asked for it; the logger then gets the PDF.
            await Task.WhenAny(showing, Task.Delay(1000));
            new Printing_JSCustomOperationLogger().DocumentExported("document", DevExpress.XtraPrinting.ExportFormat.Pdf, exported);
            await showing;
            return group.PDFFileContentForExport;
        }

        Assert.Equal("first"u8.ToArray(), await Previewed("first"u8.ToArray()));
        Assert.Equal("second"u8.ToArray(), await Previewed("second"u8.ToArray()));
    }

    [Fact]
    public async Task PreviewsThatTwoUsersCloseAtOnceEachGetTheirOwnPdf()
    {
        using var otherUser = new PrintingTests(api);
        var mine = new PRINT_REPXExportPDFSubSetting { XtraReportPageForExportPDF = new XtraReport() };
        var theirs = new PRINT_REPXExportPDFSubSetting { XtraReportPageForExportPDF = new XtraReport() };
        Task Closed(PrintingTests user, PRINT_REPXExportPDFSubSetting group)
        {
            var cut = user.Render<Printing_JSPreviewModal>();
            var showing = cut.InvokeAsync(() => cut.Instance.ShowPopup(group));
            cut.FindAll(".dxbl-modal-header button").Last().Click();
            return showing;
        }
        // The browser's viewer exports once closing has asked it to; the logger then gets that viewer's PDF.
        async Task Exported(PrintingTests user, byte[] pdf)
        {
            while (!user.JSInterop.Invocations["exportToPDF"].Any()) await Task.Delay(10);
            new Printing_JSCustomOperationLogger().DocumentExported("document", DevExpress.XtraPrinting.ExportFormat.Pdf, pdf);
        }

        var myShowing = Closed(this, mine);
        var theirShowing = Closed(otherUser, theirs);
        await Exported(this, "mine"u8.ToArray());
        await myShowing;
        await Exported(otherUser, "theirs"u8.ToArray());
        await theirShowing;
        Assert.Equal("mine"u8.ToArray(), mine.PDFFileContentForExport);
        Assert.Equal("theirs"u8.ToArray(), theirs.PDFFileContentForExport);
    }

    [Fact]
    public async Task StoredPdfIsShownInTheViewer()
    {
        string file = Path.Combine(Path.GetTempPath(), tag + ".pdf");
        byte[] content = "%PDF-1.4 receipt"u8.ToArray();
        File.WriteAllBytes(file, content);
        var cut = Rendered<PdfViewerModal>();

        var showing = cut.InvokeAsync(() => cut.Instance.ShowPopup(file));
        cut.WaitForAssertion(() => Assert.Equal("data:application/pdf;base64," + Convert.ToBase64String(content), cut.Find("iframe.dxrv-pdf").GetAttribute("src")));
        cut.FindAll(".dxbl-modal-header button").Last().Click();
        Assert.Null(await showing);
    }

    [Fact]
    public async Task MissingPdfGetsTheReadErrorAndNoViewer()
    {
        string file = Path.Combine(Path.GetTempPath(), tag, "missing.pdf");
        var cut = Rendered<PdfViewerModal>();

        var showing = cut.InvokeAsync(() => cut.Instance.ShowPopup(file));
        messageBox.WaitForAssertion(() => Assert.Contains($"Could not find a part of the path '{file}'", messageBox.Find(".drarira-messagebox").TextContent));
        Assert.Empty(cut.FindAll("iframe"));
        messageBox.FindAll("button").Last().Click();
        Assert.Null(await showing);
    }

    [Fact]
    public async Task MissingTemplateFileIsReportedAndThePickerStaysOpen()
    {
        var node = Stored(new LogGroup { GroupName = tag, RefType = 3 })[0];
        Stored(new FormFile { FormTypeID = await LabelFormTypeID(), FileName = tag + ".repx", Description = tag, IsNotInUse = false });
        var cut = Rendered<PrintLabel_SelectLabelFileModal>();

        var picking = cut.InvokeAsync(() => cut.Instance.ShowPopup(new TreeNodeData(tag, node.LogGroupID, null, null, 3, false, null)));
        cut.WaitForAssertion(() => Assert.Contains(tag + " (" + tag + ")", cut.Markup), TimeSpan.FromSeconds(20));
        var missing = cut.FindAll("#label-type option").First(o => o.TextContent.Contains(tag)).GetAttribute("value");
        cut.Find("#label-type").Change(missing);
        cut.FindAll("button").First(b => b.TextContent.Trim() == "OK").Click();

        messageBox.WaitForAssertion(() => Assert.Contains(ADPrintingRESX.MsgBoxLabelFileNotFound.Replace("XXX", Templates + tag + ".repx"), messageBox.Markup));
        messageBox.FindAll("button").Last().Click();
        Assert.False(picking.IsCompleted);
        Assert.Contains(tag + " (" + tag + ")", cut.Markup);
        cut.FindAll("button").First(b => b.TextContent.Trim() == ADPrintingRESX.Cancel).Click();
        Assert.Null(await picking);
    }

    [Fact]
    public async Task AMissingSingleTemplateFileIsReportedAndThePickerOpens()
    {
        var cut = Rendered<Printing_SelectFileModal>();

        var picking = cut.InvokeAsync(() => cut.Instance.ShowPopup([new() { FormFileID = 1, Directory = Templates, FileName = tag + ".repx", Description = tag }]));
        messageBox.WaitForAssertion(() => Assert.Contains(ADPrintingRESX.MsgBoxLabelFileNotFound.Replace("XXX", Templates + tag + ".repx"), messageBox.Markup));
        messageBox.FindAll("button").Last().Click();
        cut.WaitForAssertion(() => Assert.Contains(tag + " (" + tag + ")", cut.Markup));
        cut.FindAll("button").First(b => b.TextContent.Trim() == ADPrintingRESX.Cancel).Click();
        Assert.Null(await picking);
    }
}
