/*
 * A Blazor component that shows a named report in the web document viewer. When the base asks for
 * JSON, it resolves the report and has the generator build a viewer model. It then copies the
 * handler URI, layout flags and any assigned settings models onto it, may start the report build,
 * and writes the result as a JavaScript string. Settings components reach it through
 * AssignSettingsModel, so their values appear only if assigned before generation. A later change
 * of ReportName reopens the report instead of the normal parameter update.
 */
using DevExpress.Blazor.Reporting.Base;
using DevExpress.Blazor.Reporting.Native;
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.Extensions;
using DevExpress.XtraReports.Web.Native.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.QueryBuilder.Native;
using DevExpress.XtraReports.Web.QueryBuilder.Native.Services;
using DevExpress.XtraReports.Web.ReportDesigner;
using DevExpress.XtraReports.Web.ReportDesigner.Native;
using DevExpress.XtraReports.Web.ReportDesigner.Native.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.DataContracts;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services.Models.BuildReport;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Options;
using Microsoft.JSInterop;
using System;
using System.Text;
using System.Threading.Tasks;

namespace DevExpress.Blazor.Reporting {
    public class DxDocumentViewer : DxDocumentViewerBase {
        [Parameter]
        public string ReportName { get; set; }
        /// <summary>
        /// Set only in AssignSettingsModel; while null, CreateJsObjectAsync uses default settings.
        /// </summary>
        ClientSideModelSettingsModelBase ClientSideModelSettings { get; set; }

        [Inject]
        IWebDocumentViewerModelGeneratorAsync ModelGenerator { get; set; }
        [Inject]
        internal IReportManagementServiceAsync ReportManagementService { get; set; }
        [Inject]
        IJSContentGenerator<WebDocumentViewerModel> JsContentGenerator { get; set; }
        [Inject]
        IReportInfoResolverInternalAsync ReportInfoResolver { get; set; }

        [Inject]
        protected IWebDocumentViewerRequestController RequestController { get; set; }

        [Inject]
        IWebDocumentViewerRequestManagerAsync RequestManager { get; set; }
        [Inject]
        IOptions<AspNetCoreControllersOptions> AspNetCoreControllersOptions { get; set; }

        /// <summary>
        /// True only when AspNetCoreControllers is off; StartupExtensions defaults Enabled to false
        /// and UseAspNetCoreControllers turns it on.
        /// </summary>
        protected override bool ShouldEnableLocalRequests => !AspNetCoreControllersOptions.Value.Enabled;

        /// <summary>
        /// Called from JavaScript; passes the operation id and request manager to
        /// ClientSideRequestProcessor and returns its task.
        /// </summary>
        [JSInvokable]
        public virtual Task<object> ProcessClientSideRequestAsync(string operationId, string url) {
            return ClientSideRequestProcessor.ProcessRequestAsync(JsRuntime, operationId, RequestManager);
        }

        protected DocumentViewerRequestOptionsModel RequestOptionsModel { get; set; } = new DocumentViewerRequestOptionsModel();
        /// <summary>
        /// Close is reached through this concrete cast, which throws InvalidCastException if a
        /// different implementation is injected.
        /// </summary>
        WebDocumentViewerRequestController WebDocumentViewerRequestController => (WebDocumentViewerRequestController)RequestController;

        [Parameter]
        public bool AutoStartBuild { get; set; } = true;

        public override void AssignSettingsModel(SettingsModel settingsModel) {
            base.AssignSettingsModel(settingsModel);
            // Runs after the base has seen the model. A ParametersPanelRequestOptionsModel also
            // matches this first branch, since it derives from DocumentViewerRequestOptionsModel.
            if(settingsModel is DocumentViewerRequestOptionsModel requestOptionsModel) {
                RequestOptionsModel = requestOptionsModel;
            } else if(settingsModel is ClientSideModelSettingsModelBase clientSideModel) {
                ClientSideModelSettings = clientSideModel;
            }
        }

        protected override void CloseFromServices() {
            // With both ids empty nothing is closed; if only one is set, the pair is still sent
            // with the other empty.
            if(string.IsNullOrEmpty(CurrentReportId) && string.IsNullOrEmpty(CurrentDocumentId))
                return;
            WebDocumentViewerRequestController.Close(new ReportIdDocumentIdPair() { DocumentId = CurrentDocumentId, ReportId = CurrentReportId });
        }
        protected override async Task<object> GetJsonAsync() {
            return await CreateJsObjectAsync();
        }

        async Task<string> CreateJsObjectAsync() {
            StringBuilder stb = new StringBuilder();
            var model = await GenerateViewerModelAsync();
            // The second argument is passed as null.
            JsContentGenerator.Generate(stb, null, model, ClientSideModelSettings?.ModelSettings ?? new ClientSideModelSettings());
            return stb.ToString();
        }

        internal async Task<WebDocumentViewerClientSideModel> GenerateViewerModelAsync() {
            var reportInfo = await ReportInfoResolver.GetReportInfoAsync(ReportName, true);
            IReportModelInfo reportModelInfo = null;
            // A null reportInfo leaves reportModelInfo null, and that is still handed to the
            // generator. Otherwise a cached report source wins: CachedReportSourceModelInfo when
            // CachedReportSource is set, else ReportModelInfo around reportInfo.Report.
            if(reportInfo != null)
                reportModelInfo = (reportInfo?.CachedReportSource) == null
                    ?
                    new ReportModelInfo(ReportName, reportInfo?.Report)
                    :
                    new CachedReportSourceModelInfo(ReportName, reportInfo?.CachedReportSource);

            var documentViewerModel = await ModelGenerator.GenerateAsync(reportModelInfo);
            documentViewerModel.HandlerUri = RequestOptionsModel.HandlerUri;
            documentViewerModel.RightToLeft = RightToLeft;
            documentViewerModel.MobileMode = MobileMode;
            documentViewerModel.AccessibilityCompliant = AccessibilityCompliant;
            // Each settings model overrides the generated value only when assigned; otherwise the
            // generator's setting stays.
            if(MobileModeSettingsModel != null)
                documentViewerModel.MobileModeSettings = MobileModeSettingsModel.MobileViewerSettings;
            if(TabPanelSettingsModel != null)
                documentViewerModel.TabPanelSettings = TabPanelSettingsModel.TabPanelSettings;
            if(ProgressBarSettingsModel != null)
                documentViewerModel.ProgressBarSettings = ProgressBarSettingsModel.ProgressBarSettings;
            if(ExportSettingsModel != null)
                documentViewerModel.ExportSettings = ExportSettingsModel.ExportSettings;
            if(RemoteSettingsModel != null)
                documentViewerModel.RemoteSourceSettings = RemoteSettingsModel.RemoteSourceSettings;
            if(SearchSettingsModel != null)
                documentViewerModel.SearchSettings = SearchSettingsModel.SearchSettings;
            var buildModel = documentViewerModel.ReportInfo;
            // The build starts before the model is returned, and only when the generator produced
            // report info and AutoStartBuild is true.
            if(buildModel != null && AutoStartBuild)
                await ReportManagementService.StartBuildAsync(buildModel.ReportId, buildModel.ReportUrl, buildModel, new ReportBuildProperties());

            // Absent callbacks become an empty events object, so ClientSideEvents is never null.
            return new WebDocumentViewerClientSideModel(documentViewerModel) { ClientSideEvents = CallbacksModel?.Events ?? new() };
        }
        public override Task SetParametersAsync(ParameterView parameters) {
            // The first call only marks the component initialized and lets the base apply every
            // parameter. Later, a ReportName that differs from the current one is stored and
            // OpenReport is returned directly, skipping the base update for that parameter set; an
            // unchanged name goes through the base.
            if(isInitialized) {
                parameters.TryGetValue<String>(nameof(ReportName), out var paramName);
                if(paramName != ReportName) {
                    ReportName = paramName;
                    return OpenReport(paramName);
                }
            }
            else {
                isInitialized = true;
            }
            return base.SetParametersAsync(parameters);
        }
    }
}
