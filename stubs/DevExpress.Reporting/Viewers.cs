// Stands in for the commercial DevExpress Blazor report viewer and the viewer internals that the PDF viewer (part 003)
// builds on: a viewer shows the built pages of its report as plain HTML (a page holding a PDF document shows that
// document in the browser's own PDF view), with a toolbar for paging, print and PDF export and a panel for the
// report's visible parameters.
using System.Net;
using DevExpress.Blazor.Reporting.Localization;
using DevExpress.Blazor.Reporting.Models;
using DevExpress.Blazor.Reporting.Viewer.Internal;
using DevExpress.Blazor.Reporting.Viewer.Internal.Services;
using DevExpress.Blazor.Viewer.Internal;
using DevExpress.Blazor.Viewer.Internal.Services;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace DevExpress.Blazor.Reporting.Models
{
    public class ToolbarItem
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public Func<ToolbarItemClickEventArgs, Task> Click { get; set; }
    }

    /// <summary>The viewer's toolbar: the items named by id, with their default actions.</summary>
    public class ToolbarModel
    {
        public List<ToolbarItem> AllItems { get; }
        public IEnumerable<ToolbarItem> VisibleItems => AllItems.Where(x => x.Visible);

        public ToolbarModel(DxViewer viewer, params string[] ids)
        {
            AllItems = ids.Select(id => new ToolbarItem { Id = id, Text = id, Click = id switch
            {
                "FirstPage" => _ => viewer.GoToPageAsync(0),
                "PreviousPage" => _ => viewer.GoToPageAsync(viewer.CurrentPageIndex - 1),
                "NextPage" => _ => viewer.GoToPageAsync(viewer.CurrentPageIndex + 1),
                "LastPage" => _ => viewer.GoToPageAsync(int.MaxValue),
                "Print" => _ => viewer.PrintAsync(),
                "ExportToPdf" or "Download" => _ => viewer.ExportToPdfAsync(null),
                _ => null
            }}).ToList();
        }
    }

    public class QuickActionsModel { }
    public class PageOfPagesModel { public int Count { get; set; } }

    public class TabModel
    {
        public string Id { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class TabPanelModel
    {
        public List<TabModel> Tabs { get; } = new[] { "ReportViewer_Tabs_Parameters", "ReportViewer_Tabs_Search", "ReportViewer_Tabs_ExportOptions", "ReportViewer_Tabs_DocumentMap" }
            .Select(id => new TabModel { Id = id }).ToList();
    }
}

namespace DevExpress.Blazor.Reporting.Localization
{
    public interface IDxReportingLocalizationService { }
}

namespace DevExpress.Blazor.Viewer.Internal.Services
{
    /// <summary>The report that a viewer shows.</summary>
    public interface IViewerPrintingSystem
    {
        XtraReport Report { get; }
    }

    public class PageRenderer
    {
        /// <summary>The pages as HTML; a page holding a PDF document shows it in the browser's PDF view.</summary>
        public static string ToHtml(IEnumerable<Page> pages) => string.Concat(pages.Select(page =>
            "<div class=\"dxrv-page\" style=\"background:#fff;border:1px solid #ccc;margin:8px auto;padding:16px;max-width:900px\">" +
            string.Concat(page.InnerBricks.OfType<VisualBrick>().Where(b => b.IsVisible).Select(b => b switch
            {
                PdfContentBrick pdf => $"<iframe class=\"dxrv-pdf\" title=\"PDF\" style=\"width:100%;height:80vh;border:0\" src=\"data:application/pdf;base64,{Convert.ToBase64String(pdf.Source)}\"></iframe>",
                ImageBrick { Image: not null } image => $"<img alt=\"\" style=\"max-height:80px\" src=\"data:image;base64,{Convert.ToBase64String(image.Image)}\">",
                ImageBrick => "<div class=\"dxrv-image\" style=\"height:40px;border-bottom:1px solid #999\"></div>",
                _ => $"<div class=\"dxrv-brick\">{WebUtility.HtmlEncode(b.Text)}&nbsp;</div>"
            })) + "</div>"));
    }
}

namespace DevExpress.Blazor.Reporting.Viewer.Internal.Services
{
    public interface IReportBuilder { }
    public interface IReportServiceInjector { }
    public class ExportLogicService { }
    internal class ReportingServices : IReportBuilder, IReportServiceInjector, IDxReportingLocalizationService, IPdfSignatureOptionsProviderAsync { }
}

namespace DevExpress.XtraReports.Web.WebDocumentViewer
{
    public interface IPdfSignatureOptionsProviderAsync { }
}

namespace DevExpress.Blazor.Reporting.Viewer.Internal
{
    internal class ViewerPrintingSystem : IViewerPrintingSystem
    {
        public XtraReport Report { get; set; }
    }

    /// <summary>Opens a report in a viewer (builds its document when it has none), exports and prints it.</summary>
    public class DxReportViewerLogic(DxViewer viewer, IReportBuilder reportBuilder, IReportServiceInjector reportServiceInjector,
        IPdfSignatureOptionsProviderAsync signatureOptionsProvider, PageRenderer pageRenderer, ExportLogicService exportService,
        IDxReportingLocalizationService localizationService)
    {
        private readonly ViewerPrintingSystem printingSystem = new();
        public IViewerPrintingSystem PrintingSystem => printingSystem;

        public Task OpenReportAsync(XtraReport report)
        {
            if (report != null && report.Pages.Count == 0)
                report.CreateDocument();
            printingSystem.Report = report;
            return viewer.GoToPageAsync(0);
        }

        public Task ExportToAsync(ExportFormat format, string documentName) => viewer.ExportToPdfAsync(documentName);

        public Task PrintAsync() => viewer.PrintAsync();

        public Task OnDisposeAsync(bool disposeReport)
        {
            if (disposeReport)
                printingSystem.Report?.Dispose();
            return Task.CompletedTask;
        }
    }
}

namespace DevExpress.Blazor.Viewer.Internal
{
    /// <summary>
    /// The viewer: toolbar, the parameter panel (when the report has visible parameters) and the pages. Export and
    /// print hand the PDF to the browser (DxReporting.download / DxReporting.print in wwwroot/dx-reporting.js).
    /// </summary>
    public class DxViewer : ComponentBase, IAsyncDisposable
    {
        private ToolbarModel toolbarModel;

        [Inject] protected IJSRuntime JsRuntime { get; set; }
        [Parameter] public string CssClass { get; set; }
        [Parameter] public string RootCssClasses { get; set; }
        [Parameter] public bool SinglePagePreview { get; set; }
        [Parameter] public SizeMode? SizeMode { get; set; }
        [Parameter] public double Zoom { get; set; } = -1;
        [Parameter] public EventCallback<ToolbarModel> OnCustomizeToolbar { get; set; }

        protected internal virtual IViewerPrintingSystem PrintingSystem => null;
        protected PageRenderer PageRenderer { get; } = new();
        protected QuickActionsModel QuickActionsModel { get; set; }
        public ToolbarModel ToolbarModel => toolbarModel ??= CreateToolbarModel();
        public int CurrentPageIndex { get; private set; }
        public PageOfPagesModel PageOfPagesModel => new() { Count = PrintingSystem?.Report?.Pages.Count ?? 0 };

        protected virtual ToolbarModel CreateToolbarModel() => new(this, "FirstPage", "PreviousPage", "PageOfPages", "NextPage", "LastPage", "Print", "ExportToPdf");
        protected virtual void InitializeQuickActions() { }
        protected virtual bool ShowParameters => false;

        protected override async Task OnInitializedAsync()
        {
            InitializeQuickActions();
            await OnCustomizeToolbar.InvokeAsync(ToolbarModel);
        }

        public Task GoToPageAsync(int index)
        {
            CurrentPageIndex = Math.Max(0, Math.Min(index, PageOfPagesModel.Count - 1));
            return InvokeAsync(StateHasChanged);
        }

        public virtual async Task PrintAsync()
        {
            if (PrintingSystem?.Report is XtraReport report)
                await JsRuntime.InvokeVoidAsync("DxReporting.print", Convert.ToBase64String(report.ExportToPdf()));
        }

        /// <summary>Hands the report's PDF to the browser as a download named after the document.</summary>
        public async Task ExportToPdfAsync(string documentName)
        {
            if (PrintingSystem?.Report is XtraReport report)
                await JsRuntime.InvokeVoidAsync("DxReporting.download", (documentName ?? report.Name ?? "Document") + ".pdf", Convert.ToBase64String(report.ExportToPdf()));
        }

        protected virtual ValueTask OnDisposeAsync() => ValueTask.CompletedTask;
        public ValueTask DisposeAsync() => OnDisposeAsync();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            XtraReport report = PrintingSystem?.Report;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", $"dxrv-viewer {CssClass} {RootCssClasses}");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "dxrv-toolbar");
            foreach (ToolbarItem item in ToolbarModel.VisibleItems)
            {
                builder.OpenElement(4, item.Click == null ? "span" : "button");
                builder.SetKey(item);
                builder.AddAttribute(5, "class", "dxrv-toolbar-item");
                builder.AddAttribute(6, "data-id", item.Id);
                if (item.Click != null)
                    builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, () => item.Click(new ToolbarItemClickEventArgs { Text = item.Text })));
                builder.AddContent(8, item.Id == "PageOfPages" ? $"{CurrentPageIndex + 1} / {PageOfPagesModel.Count}" : item.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            if (ShowParameters && report != null && report.Parameters.Any(p => p.Visible))
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "dxrv-parameters");
                foreach (var parameter in report.Parameters.Where(p => p.Visible))
                {
                    builder.OpenElement(12, "label");
                    builder.SetKey(parameter);
                    builder.AddContent(13, (parameter.Description ?? parameter.Name) + " ");
                    builder.OpenElement(14, "input");
                    builder.AddAttribute(15, "name", parameter.Name);
                    builder.AddAttribute(16, "value", Convert.ToString(parameter.Value));
                    builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => parameter.Value = e.Value?.ToString()));
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.OpenElement(18, "button");
                builder.AddAttribute(19, "class", "dxrv-parameters-submit");
                builder.AddAttribute(20, "onclick", EventCallback.Factory.Create(this, () => { report.SubmitParameters(); return GoToPageAsync(0); }));
                builder.AddContent(21, "Submit");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "dxrv-pages");
            if (report != null)
                builder.AddMarkupContent(24, PageRenderer.ToHtml(SinglePagePreview ? report.Pages.Skip(CurrentPageIndex).Take(1) : report.Pages));
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}

namespace DevExpress.Blazor.Reporting
{
    /// <summary>Shows the report it is given; the parameters tab lists the report's visible parameters.</summary>
    public class DxReportViewer : DxViewer
    {
        private readonly DxReportViewerLogic logic;
        private XtraReport openedReport;

        public DxReportViewer() => logic = new DxReportViewerLogic(this, null, null, null, null, null, null);

        [Parameter] public XtraReport Report { get; set; }
        public bool ShouldDisposeReport { get; set; } = true;
        public TabPanelModel TabPanelModel { get; } = new();

        protected internal override IViewerPrintingSystem PrintingSystem => logic.PrintingSystem;
        protected override bool ShowParameters => TabPanelModel.Tabs.Any(t => t.Id == "ReportViewer_Tabs_Parameters" && t.Visible);

        protected override Task OnParametersSetAsync() => Report == openedReport ? Task.CompletedTask : logic.OpenReportAsync(openedReport = Report);

        protected override ValueTask OnDisposeAsync() => new(logic.OnDisposeAsync(ShouldDisposeReport));
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ReportViewerServiceCollectionExtensions
    {
        /// <summary>The services the viewers inject.</summary>
        public static IServiceCollection AddDevExpressServerSideBlazorReportViewer(this IServiceCollection services)
        {
            ReportingServices shared = new();
            services.AddSingleton<IReportBuilder>(shared).AddSingleton<IReportServiceInjector>(shared).AddSingleton<IDxReportingLocalizationService>(shared)
                .AddSingleton<IPdfSignatureOptionsProviderAsync>(shared).AddSingleton<ExportLogicService>();
            return services;
        }

        public static IServiceCollection AddDevExpressWebAssemblyBlazorReportViewer(this IServiceCollection services) => services.AddDevExpressServerSideBlazorReportViewer();
    }
}
