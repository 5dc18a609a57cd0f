/*
 * Blazor report designer component that resolves the named report, builds a designer model from
 * its parameters and settings models, and serializes it into the script object the client designer
 * starts from. At run time the client calls back through JS interop with an operation id and a
 * handler URI; the URI picks one of three request managers, and the shared processor reads the
 * request in and returns the reply. A change to ReportName after the first parameter set reopens
 * the report. CloseFromServices passes the current report and document ids to the viewer
 * controller. Companion classes expose the three handler URIs as settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Options;
using Microsoft.JSInterop;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.Extensions.Options;
using DevExpress.XtraReports.Web.Native.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.ReportDesigner;
using DevExpress.XtraReports.Web.ReportDesigner.Native;
using DevExpress.XtraReports.Web.ReportDesigner.Native.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.DataContracts;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using DevExpress.XtraReports.Web.QueryBuilder.Native.Services;

namespace DevExpress.Blazor.Reporting
{
    public class DxReportDesigner : DxReportDesignerBase
    {
        [Parameter] public string ReportName { get; set; }
        [Parameter] public Dictionary<string, object> DataSources { get; set; }
        [Parameter] public bool RightToLeft { get; set; }
        [Parameter] public bool AllowMDI { get; set; } = true;
        [Parameter] public List<Type> CustomControlTypes { get; set; } = new List<Type>();
        /// <summary>
        /// Each settings model starts with a default instance and is replaced when a child settings
        /// component hands one in through AssignSettingsModel.
        /// </summary>
        public ReportDesignerRequestOptionsModel ReportDesignerRequestOptionsModel { get; set; } = new ReportDesignerRequestOptionsModel();
        public ReportDesignerWizardSettingsModel WizardSettingsModel { get; set; } = new ReportDesignerWizardSettingsModel();
        public ReportPreviewSettingsModel ReportPreviewSettingsModel { get; set; } = new ReportPreviewSettingsModel();
        public ReportDesignerDataSourceSettingsModel DataSourceSettingsModel { get; set; } = new ReportDesignerDataSourceSettingsModel();
        public ReportDesignerParameterEditingSettingsModel ParameterEditingSettingsModel { get; set; } = new ReportDesignerParameterEditingSettingsModel();
        /// <summary>
        /// Has no default, so JSON generation falls back to a new ClientSideModelSettings while it
        /// is null.
        /// </summary>
        public ClientSideModelSettingsModelBase ClientSideModelSettings { get; set; }

        [Inject] IReportDesignerModelGeneratorAsync ModelGeneratorAsync { get; set; }
        [Inject] IJSContentGenerator<ReportDesignerModel> JsContentGenerator { get; set; }
        [Inject] IEncodingService EncodingService { get; set; }
        [Inject] IReportDesignerReportResolverInternalAsync ReportDesignerReportResolverInternalAsync { get; set; }
        [Inject] IReportDesignerReportResolverInternal ReportDesignerReportResolverInternal { get; set; }
        [Inject] AsyncModeSettings AsyncModeSettings { get; set; }
        [Inject] IOptions<DevelopmentModeOptions> DevelopmentModeOptions { get; set; }
        [Inject] protected IWebDocumentViewerRequestController RequestController { get; set; }
        [Inject] IReportDesignerRequestManagerAsync ReportDesignerRequestManagerAsync { get; set; }
        [Inject] IWebDocumentViewerRequestManagerAsync WebDocumentViewerRequestManager { get; set; }
        [Inject] IQueryBuilderRequestManagerAsync QueryBuilderRequestManager { get; set; }
        [Inject] IOptions<AspNetCoreControllersOptions> AspNetCoreControllersOptions { get; set; }

        /// <summary>
        /// Local requests are turned on only when the ASP.NET Core controllers option is disabled.
        /// </summary>
        protected override bool ShouldEnableLocalRequests => !AspNetCoreControllersOptions.Value.Enabled;

        /// <summary>
        /// Called from script for each designer request; the url must exactly equal one of the
        /// configured handler URIs (case-sensitive string equality).
        /// </summary>
        [JSInvokable]
        public virtual Task<object> ProcessClientSideRequestAsync(string operationId, string url)
        {
            IRequestManagerAsync reportDesignerRequestManager;

            // With the defaults, "DXXRDV" goes to the viewer manager and "DXXQB" to the query
            // builder; if two URIs are set to the same value, the first matching branch wins.
            if (url == ReportDesignerRequestOptionsModel.ReportDesignerHandlerUri)
            {
                reportDesignerRequestManager = ReportDesignerRequestManagerAsync;
            }
            else if (url == ReportDesignerRequestOptionsModel.ReportPreviewHandlerUri)
            {
                reportDesignerRequestManager = WebDocumentViewerRequestManager;
            }
            else if (url == ReportDesignerRequestOptionsModel.QueryBuilderHandlerUri)
            {
                reportDesignerRequestManager = QueryBuilderRequestManager;
            }
            else
            {
                // An unknown URI fails the interop call instead of reaching any manager.
                throw new Exception($"Cannot resolve a request manager for this handler uri: {url}");
            }

            return Base.ClientSideRequestProcessor.ProcessRequestAsync(JsRuntime, operationId, reportDesignerRequestManager);
        }

        /// <summary>
        /// Hard cast: an injected controller of another type throws InvalidCastException on first
        /// use.
        /// </summary>
        private WebDocumentViewerRequestController WebDocumentViewerRequestController =>
            (WebDocumentViewerRequestController)RequestController;
        /// <summary>
        /// The base class sees every model first; after that, only the first matching type branch
        /// stores it, and unmatched types are kept by the base only.
        /// </summary>
        public override void AssignSettingsModel(Base.SettingsModel settingsModel)
        {
            base.AssignSettingsModel(settingsModel);
            if (settingsModel is ClientSideModelSettingsModelBase clientSideModelSettings)
                ClientSideModelSettings = clientSideModelSettings;
            else if (settingsModel is ReportDesignerRequestOptionsModel reportDesignerRequestOptions)
                ReportDesignerRequestOptionsModel = reportDesignerRequestOptions;
            else if (settingsModel is ReportDesignerWizardSettingsModel wizardSettings)
                WizardSettingsModel = wizardSettings;
            else if (settingsModel is ReportPreviewSettingsModel reportPreviewSettings)
                ReportPreviewSettingsModel = reportPreviewSettings;
            else if (settingsModel is ReportDesignerDataSourceSettingsModel dataSourceSettings)
                DataSourceSettingsModel = dataSourceSettings;
            else if (settingsModel is ReportDesignerParameterEditingSettingsModel parameterEditingSettings)
                ParameterEditingSettingsModel = parameterEditingSettings;
        }
        protected override async Task<object> GetJsonAsync()
        {
            var output = await CreateJsObjectAsync().ConfigureAwait(false);
            return output;
        }
        /// <summary>
        /// Two passes: the designer model is turned into JSON, then that JSON and the client events
        /// are wrapped into the initialized model string the client loads.
        /// </summary>
        private async Task<string> CreateJsObjectAsync()
        {
            var resultModelStb = new StringBuilder();
            var reportDesignerModel = await GenerateDesignerModelAsync().ConfigureAwait(false);

            StringBuilder designerModelStb = new StringBuilder();
            JsContentGenerator.GenerateJson(designerModelStb, reportDesignerModel, ClientSideModelSettings?.ModelSettings ?? new ClientSideModelSettings());
            // Logging on the client side requires both development mode flags to be on.
            bool writeToLog = DevelopmentModeOptions.Value.Enabled && DevelopmentModeOptions.Value.EnableClientSideDevelopmentMode;
            ReportDesignerJSContentGeneratorNetCore.GenerateInitializedModel(resultModelStb, EncodingService, designerModelStb.ToString(), CallbacksModel?.Events ?? new ReportDesignerClientSideEvents(), writeToLog);

            return resultModelStb.ToString();
        }
        /// <summary>
        /// Everything sent to the client is collected here, and missing settings models are
        /// replaced by fresh default settings.
        /// </summary>
        internal async Task<ReportDesignerModel> GenerateDesignerModelAsync()
        {
            XtraReport report = null;

            // With no ReportName the report stays null and the generator receives no report.
            if (ReportName != null)
            {
                // The async or sync resolver is chosen by AsyncModeSettings, so both must be
                // registered for either mode to work.
                report = AsyncModeSettings.UseReportResolverAsync ? await ReportDesignerReportResolverInternalAsync.ResolveAsync(ReportName, false).ConfigureAwait(false)
                    : ReportDesignerReportResolverInternal.Resolve(ReportName, false);
            }

            var reportDesignerModelSettings = new ReportDesignerModelSettings(true);

            var reportDesignerModel = await ModelGeneratorAsync.GenerateAsync(report, DataSources, null, null, reportDesignerModelSettings).ConfigureAwait(false);

            // The handler URIs copied here are the same values that ProcessClientSideRequestAsync
            // later compares against.
            reportDesignerModel.ReportUrl = ReportName;
            reportDesignerModel.ReportDesignerHandlerUri = ReportDesignerRequestOptionsModel.ReportDesignerHandlerUri;
            reportDesignerModel.ReportPreviewHandlerUri = ReportDesignerRequestOptionsModel.ReportPreviewHandlerUri;
            reportDesignerModel.QueryBuilderHandlerUri = ReportDesignerRequestOptionsModel.QueryBuilderHandlerUri;
            reportDesignerModel.AllowMDI = AllowMDI;
            reportDesignerModel.RightToLeft = RightToLeft;
            reportDesignerModel.WizardSettings.Assign(WizardSettingsModel?.WizardSettings ?? new WizardSettings());
            reportDesignerModel.ReportPreviewSettings.Assign(ReportPreviewSettingsModel?.ReportPreviewSettings ?? new ReportPreviewSettings());
            reportDesignerModel.DataSourceSettings.Assign(DataSourceSettingsModel?.DataSourceSettings ?? new DevExpress.XtraReports.Configuration.DataSourceSettings());
            reportDesignerModel.ParameterEditingSettings.Assign(ParameterEditingSettingsModel?.ParameterEditingSettings ?? new ReportDesignerParameterEditingSettings());
            // Each custom control type is reduced to a contract description for the client.
            reportDesignerModel.CustomControlTypesInfo = DevExpress.XtraReports.Web.ReportDesigner.Native.CustomControls.ControlContractExtractor.Extract(CustomControlTypes.ToArray()).ToArray();

            return reportDesignerModel;
        }

        /// <summary>
        /// The first call only marks the component initialized and applies parameters normally.
        /// </summary>
        public override Task SetParametersAsync(ParameterView parameters)
        {
            if (isInitialized)
            {
                string newReportName;
                // If ReportName is not among the incoming parameters, newReportName is null.
                parameters.TryGetValue(nameof(ReportName), out newReportName);
                if (newReportName != ReportName)
                {
                    ReportName = newReportName;
                    // When the name changes the report is reopened and this update does not reach
                    // base.SetParametersAsync.
                    return OpenReport(newReportName);
                }
            }
            else
            {
                isInitialized = true;
            }
            return base.SetParametersAsync(parameters);
        }
        /// <summary>
        /// Nothing is closed when neither a report id nor a document id is set; otherwise both ids
        /// go to the controller together, even if one is empty.
        /// </summary>
        protected override void CloseFromServices()
        {
            if (string.IsNullOrEmpty(CurrentReportId) && string.IsNullOrEmpty(CurrentDocumentId))
                return;

            var pair = new ReportIdDocumentIdPair
            {
                DocumentId = CurrentDocumentId,
                ReportId = CurrentReportId
            };
            WebDocumentViewerRequestController.Close(pair);
        }
    }
    /// <summary>
    /// Settings component for the designer's client-side model options; it adds nothing to its
    /// base.
    /// </summary>
    public class DxReportDesignerClientSideModelSettings : ClientSideModelSettingsBase
    {
    }
    /// <summary>
    /// Each parameter reads and writes the wrapped model directly, so the model always holds the
    /// current URIs.
    /// </summary>
    public class DxReportDesignerRequestOptions : Base.SettingsComponent<ReportDesignerRequestOptionsModel>
    {
        [Parameter] public string ReportDesignerHandlerUri { get { return Model.ReportDesignerHandlerUri; } set { Model.ReportDesignerHandlerUri = value; } }
        [Parameter] public string ReportPreviewHandlerUri { get { return Model.ReportPreviewHandlerUri; } set { Model.ReportPreviewHandlerUri = value; } }
        [Parameter] public string QueryBuilderHandlerUri { get { return Model.QueryBuilderHandlerUri; } set { Model.QueryBuilderHandlerUri = value; } }
    }
    public class ReportDesignerRequestOptionsModel : Base.SettingsModel
    {
        /// <summary>
        /// Default handler URIs, which the client uses as request targets and which route incoming
        /// calls.
        /// </summary>
        public string ReportDesignerHandlerUri { get; set; } = "DXXRD";
        public string ReportPreviewHandlerUri { get; set; } = "DXXRDV";
        public string QueryBuilderHandlerUri { get; set; } = "DXXQB";
    }
}
