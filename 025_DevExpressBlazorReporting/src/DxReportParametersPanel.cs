/*
 * A Blazor component that shows a report's parameters panel. It follows the viewer's path:
 * settings components hand in models through AssignSettingsModel, and GetJsonAsync resolves
 * ReportName, builds a panel model, applies the handler URI and layout flags, and writes it as a
 * JavaScript string. Unlike the viewer, it copies no mobile, export, search or other viewer
 * settings and starts no report build.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.DataContracts;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services.Models;
using System.Text;
using System;
using DevExpress.Blazor.Reporting.Native;
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using Microsoft.JSInterop;
using Microsoft.Extensions.Options;
using DevExpress.Blazor.Reporting.Base;
using DevExpress.XtraReports.Web.Native.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.ParametersPanel;
using DevExpress.XtraReports.Web.ParametersPanel.Native;

namespace DevExpress.Blazor.Reporting {
    public class DxReportParametersPanel : DxReportParametersPanelBase {
        [Parameter]
        public string ReportName { get; set; }
        /// <summary>
        /// Stays null until a client-side settings component assigns it; CreateJsObjectAsync then
        /// falls back to defaults.
        /// </summary>
        ClientSideModelSettingsModelBase ClientSideModelSettings { get; set; }

        [Inject]
        IParametersPanelModelGeneratorAsync ModelGenerator { get; set; }
        [Inject]
        IJSContentGenerator<ReportParametersPanelModel> JsContentGenerator { get; set; }
        [Inject]
        IReportInfoResolverInternalAsync ReportInfoResolver { get; set; }

        [Inject]
        protected IWebDocumentViewerRequestController RequestController { get; set; }

        [Inject]
        IWebDocumentViewerRequestManagerAsync RequestManager { get; set; }
        [Inject]
        IOptions<AspNetCoreControllersOptions> AspNetCoreControllersOptions { get; set; }

        /// <summary>
        /// Local request handling is enabled only while AspNetCoreControllers is off.
        /// </summary>
        protected override bool ShouldEnableLocalRequests => !AspNetCoreControllersOptions.Value.Enabled;

        [JSInvokable]
        public virtual Task<object> ProcessClientSideRequestAsync(string operationId, string url) {
            return ClientSideRequestProcessor.ProcessRequestAsync(JsRuntime, operationId, RequestManager);
        }

        protected DocumentViewerRequestOptionsModel RequestOptionsModel { get; set; } = new DocumentViewerRequestOptionsModel();
        /// <summary>
        /// Throws InvalidCastException if the injected controller is not this concrete type.
        /// </summary>
        WebDocumentViewerRequestController WebDocumentViewerRequestController => (WebDocumentViewerRequestController)RequestController;

        public override void AssignSettingsModel(SettingsModel settingsModel) {
            base.AssignSettingsModel(settingsModel);
            // The panel's own ParametersPanelRequestOptionsModel derives from
            // DocumentViewerRequestOptionsModel, so it lands in this branch too.
            if(settingsModel is DocumentViewerRequestOptionsModel requestOptionsModel) {
                RequestOptionsModel = requestOptionsModel;
            } else if(settingsModel is ClientSideModelSettingsModelBase clientSideModel) {
                ClientSideModelSettings = clientSideModel;
            }
        }

        protected override void CloseFromServices() {
            // Skips closing when neither id is set; one empty id is still sent in the pair.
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
            JsContentGenerator.Generate(stb, null, model, ClientSideModelSettings?.ModelSettings ?? new ClientSideModelSettings());
            return stb.ToString();
        }

        async Task<ParametersPanelClientSideModel> GenerateViewerModelAsync() {
            var reportInfo = await ReportInfoResolver.GetReportInfoAsync(ReportName, true);
            IReportModelInfo reportModelInfo = null;
            // Null reportInfo leaves reportModelInfo null for the generator; otherwise a set
            // CachedReportSource is preferred over reportInfo.Report.
            if(reportInfo != null)
                 reportModelInfo = (reportInfo?.CachedReportSource) == null
                    ?
                    new ReportModelInfo(ReportName, reportInfo?.Report)
                    :
                    new CachedReportSourceModelInfo(ReportName, reportInfo?.CachedReportSource);

            var parametersPanel = await ModelGenerator.GenerateAsync(reportModelInfo);
            parametersPanel.HandlerUri = RequestOptionsModel.HandlerUri;
            parametersPanel.RightToLeft = RightToLeft;
            parametersPanel.AccessibilityCompliant = AccessibilityCompliant;

            // ClientSideEvents falls back to an empty object when no callbacks component was
            // assigned.
            return new ParametersPanelClientSideModel(parametersPanel) { ClientSideEvents = CallbacksModel?.Events ?? new() };
        }
        public override Task SetParametersAsync(ParameterView parameters) {
            // After the first call, a changed ReportName reopens the report and bypasses the base
            // parameter update.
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
