// Stands in for the commercial DevExpress web document viewer internals that the document viewer (part 025) builds
// on: its settings components and models, the services it injects and their registration. The viewer resolves its
// report through the registered IReportProvider, builds the document and shows its pages as plain HTML; the members
// that only feed the vendor's client-side engine (request managers, URI providers, page build engines, licence
// registration) let the code run and do nothing more.
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using DevExpress.Blazor.Reporting.Base;
using DevExpress.Blazor.Viewer.Internal.Services;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Services;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.DataContracts;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services.Models.BuildReport;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace DevExpress.Blazor.Reporting.Base
{
    public class SettingsModel { }

    /// <summary>A settings component hands its model to the viewer it sits in.</summary>
    public class SettingsComponent<TModel> : ComponentBase where TModel : SettingsModel, new()
    {
        [CascadingParameter] public DxReportingComponentBase Owner { get; set; }
        protected TModel Model { get; } = new();

        protected override void OnParametersSet() => Owner?.AssignSettingsModel(Model);
    }

    /// <summary>
    /// The base of the reporting components (document viewer, designer, parameters panel): their settings, and their
    /// content, which the derived component generates (GetJsonAsync) after the first render and again when another
    /// report is opened.
    /// </summary>
    public abstract class DxReportingComponentBase : ComponentBase, IDisposable
    {
        protected bool isInitialized;
        private string content;

        [Inject] protected IJSRuntime JsRuntime { get; set; }
        [Parameter] public string Height { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public string Id { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected string CurrentReportId { get; set; }
        protected string CurrentDocumentId { get; set; }
        protected virtual bool ShouldEnableLocalRequests => true;

        public virtual void AssignSettingsModel(SettingsModel settingsModel) { }
        protected abstract void CloseFromServices();
        protected abstract Task<object> GetJsonAsync();

        protected async Task OpenReport(string reportName)
        {
            CloseFromServices();
            content = (await GetJsonAsync())?.ToString();
            StateHasChanged();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
                await OpenReport(null);
        }

        public void Dispose() => CloseFromServices();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<DxReportingComponentBase>>(0);
            builder.AddComponentParameter(1, "Value", this);
            builder.AddComponentParameter(2, "IsFixed", true);
            builder.AddComponentParameter(3, "ChildContent", ChildContent);
            builder.CloseComponent();
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "id", Id);
            builder.AddAttribute(6, "class", "dxrd-reporting");
            builder.AddAttribute(7, "style", $"width:{Width};height:{Height};overflow:auto");
            builder.AddMarkupContent(8, content);
            builder.CloseElement();
        }
    }

    public abstract class DxDocumentViewerBase : DxReportingComponentBase
    {
        [Parameter] public bool RightToLeft { get; set; }
        [Parameter] public bool MobileMode { get; set; }
        [Parameter] public bool AccessibilityCompliant { get; set; }

        protected DxDocumentViewerMobileModeSettingsModel MobileModeSettingsModel { get; set; }
        protected DxDocumentViewerTabPanelSettingsModel TabPanelSettingsModel { get; set; }
        protected DxDocumentViewerProgressBarSettingsModel ProgressBarSettingsModel { get; set; }
        protected DxDocumentViewerExportSettingsModel ExportSettingsModel { get; set; }
        protected DxDocumentViewerRemoteSettingsModel RemoteSettingsModel { get; set; }
        protected DxDocumentViewerSearchSettingsModel SearchSettingsModel { get; set; }
        protected DxDocumentViewerCallbacksModel CallbacksModel { get; set; }

        public override void AssignSettingsModel(SettingsModel settingsModel)
        {
            switch (settingsModel)
            {
                case DxDocumentViewerMobileModeSettingsModel m: MobileModeSettingsModel = m; break;
                case DxDocumentViewerTabPanelSettingsModel m: TabPanelSettingsModel = m; break;
                case DxDocumentViewerProgressBarSettingsModel m: ProgressBarSettingsModel = m; break;
                case DxDocumentViewerExportSettingsModel m: ExportSettingsModel = m; break;
                case DxDocumentViewerRemoteSettingsModel m: RemoteSettingsModel = m; break;
                case DxDocumentViewerSearchSettingsModel m: SearchSettingsModel = m; break;
                case DxDocumentViewerCallbacksModel m: CallbacksModel = m; break;
            }
        }
    }

    public class DxDocumentViewerMobileModeSettingsModel : SettingsModel { public object MobileViewerSettings { get; set; } }
    public class DxDocumentViewerTabPanelSettingsModel : SettingsModel { public object TabPanelSettings { get; set; } }
    public class DxDocumentViewerProgressBarSettingsModel : SettingsModel { public object ProgressBarSettings { get; set; } }
    public class DxDocumentViewerRemoteSettingsModel : SettingsModel { public object RemoteSourceSettings { get; set; } }
    public class DxDocumentViewerExportSettingsModel : SettingsModel { public DocumentViewerExportSettings ExportSettings { get; } = new(); }
    public class DxDocumentViewerSearchSettingsModel : SettingsModel { public DocumentViewerSearchSettings SearchSettings { get; } = new(); }
    public class DxDocumentViewerCallbacksModel : SettingsModel { public DocumentViewerClientSideEvents Events { get; } = new(); }
    public class DocumentViewerExportSettings { public bool UseSameTab { get; set; } }
    public class DocumentViewerSearchSettings { public bool SearchEnabled { get; set; } = true; }
    public class DocumentViewerClientSideEvents { public string BeforeRender { get; set; } }
}

namespace DevExpress.Blazor.Reporting
{
    public class DxDocumentViewerExportSettings : SettingsComponent<DxDocumentViewerExportSettingsModel>
    {
        [Parameter] public bool UseSameTab { get => Model.ExportSettings.UseSameTab; set => Model.ExportSettings.UseSameTab = value; }
    }

    public class DxDocumentViewerSearchSettings : SettingsComponent<DxDocumentViewerSearchSettingsModel>
    {
        [Parameter] public bool SearchEnabled { get => Model.SearchSettings.SearchEnabled; set => Model.SearchSettings.SearchEnabled = value; }
    }

    /// <summary>Names client-side handlers; the plain viewer has no client-side engine that calls them.</summary>
    public class DxDocumentViewerCallbacks : SettingsComponent<DxDocumentViewerCallbacksModel>
    {
        [Parameter] public string BeforeRender { get => Model.Events.BeforeRender; set => Model.Events.BeforeRender = value; }
    }
}

namespace DevExpress.XtraReports.Web.ClientControls
{
    public class ClientSideModelSettings
    {
        public bool IncludeLocalization { get; set; } = true;
        public bool IncludeCldrData { get; set; } = true;
        public bool IncludeCldrSupplemental { get; set; } = true;
    }
}

namespace DevExpress.XtraReports.Web.Native.ClientControls
{
    public interface IJsonContentResult { string Stringify(); }
}

namespace DevExpress.XtraReports.Web.Native.ClientControls.Services
{
    public interface IRequestManagerAsync { Task<object> ProcessRequestAsync(NameValueCollection requestParams); }

    public class ClientSideModel<TModel>(TModel model)
    {
        public TModel Model { get; } = model;
    }

    public interface IJSContentGenerator<TModel>
    {
        void Generate(StringBuilder stb, string name, ClientSideModel<TModel> model, ClientSideModelSettings settings);
        void GenerateJson(StringBuilder stb, TModel model, ClientSideModelSettings settings);
    }

    public class AspNetCoreControllersOptions { public bool Enabled { get; set; } }

    public class AsyncModeSettings(bool useAsyncEngine)
    {
        public bool UseAsyncEngine { get; } = useAsyncEngine;
        public bool UseReportResolverAsync => useAsyncEngine;
    }
}

namespace DevExpress.XtraReports.Web.WebDocumentViewer
{
    public class ReportBuildInfo
    {
        public string ReportId { get; set; }
        public string ReportUrl { get; set; }
        internal XtraReport Report { get; set; }
    }

    public class WebDocumentViewerModel
    {
        public string HandlerUri { get; set; }
        public bool RightToLeft { get; set; }
        public bool MobileMode { get; set; }
        public bool AccessibilityCompliant { get; set; }
        public object MobileModeSettings { get; set; }
        public object TabPanelSettings { get; set; }
        public object ProgressBarSettings { get; set; }
        public object ExportSettings { get; set; }
        public object RemoteSourceSettings { get; set; }
        public object SearchSettings { get; set; }
        /// <summary>Null when no report was found.</summary>
        public ReportBuildInfo ReportInfo { get; set; }
    }

    /// <summary>Told of each PDF the document viewer exports.</summary>
    public class WebDocumentViewerOperationLogger
    {
        public virtual void DocumentExported(string documentId, ExportFormat format, byte[] content) { }
    }
}

namespace DevExpress.XtraReports.Web.WebDocumentViewer.Native.DataContracts
{
    public class ReportIdDocumentIdPair
    {
        public string ReportId { get; set; }
        public string DocumentId { get; set; }
    }
}

namespace DevExpress.XtraReports.Web.WebDocumentViewer.Native
{
    public class WebDocumentViewerClientSideModel(WebDocumentViewerModel model) : ClientSideModel<WebDocumentViewerModel>(model)
    {
        public DocumentViewerClientSideEvents ClientSideEvents { get; set; }
    }
}

namespace DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services.Models.BuildReport
{
    public class ReportBuildProperties { }
}

namespace DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services
{
    public class ReportInfo
    {
        public XtraReport Report { get; set; }
        public object CachedReportSource { get; set; }
    }

    public interface IReportModelInfo
    {
        string ReportName { get; }
        XtraReport Report { get; }
    }

    public record ReportModelInfo(string ReportName, XtraReport Report) : IReportModelInfo;

    public record CachedReportSourceModelInfo(string ReportName, object CachedReportSource) : IReportModelInfo
    {
        public XtraReport Report => null;
    }

    public interface IWebDocumentViewerRequestController { }

    public class WebDocumentViewerRequestController : IWebDocumentViewerRequestController
    {
        public void Close(DataContracts.ReportIdDocumentIdPair pair) { }
    }
    public interface IWebDocumentViewerRequestManagerAsync : IRequestManagerAsync { }
    public interface IReportInfoResolverInternalAsync { Task<ReportInfo> GetReportInfoAsync(string reportName, bool throwIfNotFound); }
    public interface IWebDocumentViewerModelGeneratorAsync { Task<WebDocumentViewerModel> GenerateAsync(IReportModelInfo reportModelInfo); }
    public interface IReportManagementServiceAsync { Task StartBuildAsync(string reportId, string reportUrl, ReportBuildInfo buildModel, ReportBuildProperties properties); }
    public interface IWebDocumentViewerUriProvider { string GetAbsoluteUri(string relativePath); string GetUri(string relativePath); }

    public class WebBackgroundPageBuildEngineStrategy { public virtual Task DoTickAsync() => Task.CompletedTask; }

    public class WebPageBuildEngineAsync(Action callback, XtraPrinting.Native.PrintingDocument document, string documentId) : XtraPrinting.Native.AsyncPageBuildEngine
    {
        protected virtual Task IterateCoreAsync() => Task.CompletedTask;
    }

    public interface IWebPageBuildEngineFactory
    {
        WebBackgroundPageBuildEngineStrategy CreateBackgroundBuildStrategy();
        XtraPrinting.Native.AsyncPageBuildEngine CreatePageBuildEngine(Action callback, XtraPrinting.Native.PrintingDocument document, string documentId);
    }

    /// <summary>The plain document viewer's services: the report comes from the registered IReportProvider.</summary>
    internal class DocumentViewerServices(IServiceProvider services) : IReportInfoResolverInternalAsync, IWebDocumentViewerModelGeneratorAsync,
        IReportManagementServiceAsync, IJSContentGenerator<WebDocumentViewerModel>, IWebDocumentViewerRequestManagerAsync
    {
        public Task<ReportInfo> GetReportInfoAsync(string reportName, bool throwIfNotFound) =>
            Task.FromResult(services.GetService<IReportProvider>()?.GetReport(reportName, new ReportProviderContext()) is XtraReport report ? new ReportInfo { Report = report } : null);

        public Task<WebDocumentViewerModel> GenerateAsync(IReportModelInfo info) => Task.FromResult(new WebDocumentViewerModel
        {
            ReportInfo = info?.Report == null ? null : new ReportBuildInfo { ReportId = info.ReportName, ReportUrl = info.ReportName, Report = info.Report }
        });

        public Task StartBuildAsync(string reportId, string reportUrl, ReportBuildInfo buildModel, ReportBuildProperties properties)
        {
            if (buildModel.Report.Pages.Count == 0)
                buildModel.Report.CreateDocument();
            return Task.CompletedTask;
        }

        public void Generate(StringBuilder stb, string name, ClientSideModel<WebDocumentViewerModel> model, ClientSideModelSettings settings) =>
            GenerateJson(stb, model.Model, settings);

        public void GenerateJson(StringBuilder stb, WebDocumentViewerModel model, ClientSideModelSettings settings) =>
            stb.Append(model.ReportInfo?.Report is XtraReport report ? PageRenderer.ToHtml(report.Pages) : string.Empty);

        public Task<object> ProcessRequestAsync(NameValueCollection requestParams) => Task.FromResult<object>(null);
    }
}

namespace DevExpress.XtraPrinting.Native
{
    public class PrintingDocument { }
    public class AsyncPageBuildEngine { }
}

namespace DevExpress.XtraReports.Web.QueryBuilder.Native.Services
{
    public interface IQueryBuilderUriProvider { string GetAbsoluteUri(string relativePath); string GetUri(string relativePath); }
}

namespace DevExpress.XtraReports.Web.ReportDesigner.Native.Services
{
    public interface IReportDesignerUriProvider { string GetAbsoluteUri(string relativePath); string GetUri(string relativePath); }
}

namespace DevExpress.Data.Internal
{
    public static class SafeTypeResolver
    {
        /// <summary>The assembly, or null when it can't be loaded.</summary>
        public static Assembly GetOrLoadAssembly(string name, string fullName, bool throwOnError)
        {
            try { return Assembly.Load(fullName); }
            catch (Exception) when (!throwOnError) { return null; }
        }

        public static Type GetKnownType(Assembly assembly, string typeName) => assembly.GetType(typeName, false);
    }
}

namespace DevExpress.DataAccess.Native.Json
{
    public static class JsonLoaderHelper { public static void ConfigureForWebAssembly() { } }
}

namespace DevExpress.Utils.About
{
    /// <summary>The vendor's licence registration; there is no vendor engine here to license.</summary>
    public static class ReportingLicenseChecker { public static void RegisterType(Type type) { } }

    public class WebReportingLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) => null;
    }
}

namespace DevExpress.XtraReports.Web
{
    public class ReportingConfigurationBuilderBase<TBuilder>(IServiceCollection serviceCollection)
    {
        protected readonly IServiceCollection serviceCollection = serviceCollection;
    }

    /// <summary>Registers the document viewer's services.</summary>
    public static class ReportingConfiguratorBase
    {
        public static void Register(IServiceCollection services)
        {
            services.AddScoped<DocumentViewerServices>();
            services.AddScoped<IReportInfoResolverInternalAsync>(sp => sp.GetRequiredService<DocumentViewerServices>());
            services.AddScoped<IWebDocumentViewerModelGeneratorAsync>(sp => sp.GetRequiredService<DocumentViewerServices>());
            services.AddScoped<IReportManagementServiceAsync>(sp => sp.GetRequiredService<DocumentViewerServices>());
            services.AddScoped<IJSContentGenerator<WebDocumentViewerModel>>(sp => sp.GetRequiredService<DocumentViewerServices>());
            services.AddScoped<IWebDocumentViewerRequestManagerAsync>(sp => sp.GetRequiredService<DocumentViewerServices>());
            services.AddSingleton<IWebDocumentViewerRequestController, WebDocumentViewerRequestController>();
            services.AddSingleton(new AsyncModeSettings(false));
            services.AddOptions<AspNetCoreControllersOptions>();
        }
    }
}
