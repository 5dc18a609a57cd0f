// Stands in for the commercial DevExpress report designer and parameters panel internals that part 025's
// DxReportDesigner and DxReportParametersPanel build on: their bases, settings models and the services they inject.
// Nothing in the product opens them; the members only feed the vendor's client-side designer and panel, so they let
// the code compile and run and do nothing more (the designer's model is empty, the panel lists the report's visible
// parameters).
using System.Text;
using DevExpress.Blazor.Reporting.Base;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor.Reporting.Base
{
    public abstract class DxReportParametersPanelBase : DxReportingComponentBase
    {
        [Parameter] public bool RightToLeft { get; set; }
        [Parameter] public bool AccessibilityCompliant { get; set; }
        protected DevExpress.XtraReports.Web.ParametersPanel.ParametersPanelCallbacksModel CallbacksModel { get; set; }

        public override void AssignSettingsModel(SettingsModel settingsModel)
        {
            if (settingsModel is DevExpress.XtraReports.Web.ParametersPanel.ParametersPanelCallbacksModel callbacks)
                CallbacksModel = callbacks;
        }
    }
}

namespace DevExpress.Blazor.Reporting
{
    using DevExpress.XtraReports.Web.ReportDesigner;

    public abstract class DxReportDesignerBase : DxReportingComponentBase
    {
        protected DevExpress.XtraReports.Web.ReportDesigner.ReportDesignerCallbacksModel CallbacksModel { get; set; }

        public override void AssignSettingsModel(SettingsModel settingsModel)
        {
            if (settingsModel is DevExpress.XtraReports.Web.ReportDesigner.ReportDesignerCallbacksModel callbacks)
                CallbacksModel = callbacks;
        }
    }


    public class ReportDesignerWizardSettingsModel : SettingsModel { public WizardSettings WizardSettings { get; set; } }
    public class ReportPreviewSettingsModel : SettingsModel { public ReportPreviewSettings ReportPreviewSettings { get; set; } }
    public class ReportDesignerDataSourceSettingsModel : SettingsModel { public DevExpress.XtraReports.Configuration.DataSourceSettings DataSourceSettings { get; set; } }
    public class ReportDesignerParameterEditingSettingsModel : SettingsModel { public ReportDesignerParameterEditingSettings ParameterEditingSettings { get; set; } }
}

namespace DevExpress.XtraReports.Configuration
{
    public class DataSourceSettings { }
}

namespace DevExpress.XtraReports.Web.Extensions.Options
{
    public class DevelopmentModeOptions
    {
        public bool Enabled { get; set; }
        public bool EnableClientSideDevelopmentMode { get; set; }
    }
}

namespace DevExpress.XtraReports.Web.ReportDesigner
{
    /// <summary>Settings that the designer copies into its model.</summary>
    public class DesignerSettings<T> where T : DesignerSettings<T>
    {
        public void Assign(T source) { }
    }

    public class WizardSettings : DesignerSettings<WizardSettings> { }
    public class ReportPreviewSettings : DesignerSettings<ReportPreviewSettings> { }
    public class ReportDesignerParameterEditingSettings : DesignerSettings<ReportDesignerParameterEditingSettings> { }
    public class DataSourceSettingsHolder { public void Assign(DevExpress.XtraReports.Configuration.DataSourceSettings source) { } }
    public class ReportDesignerClientSideEvents { }
    public class ReportDesignerCallbacksModel : SettingsModel { public ReportDesignerClientSideEvents Events { get; } = new(); }

    public class ReportDesignerModel
    {
        public string ReportUrl { get; set; }
        public string ReportDesignerHandlerUri { get; set; }
        public string ReportPreviewHandlerUri { get; set; }
        public string QueryBuilderHandlerUri { get; set; }
        public bool AllowMDI { get; set; }
        public bool RightToLeft { get; set; }
        public WizardSettings WizardSettings { get; } = new();
        public ReportPreviewSettings ReportPreviewSettings { get; } = new();
        public DataSourceSettingsHolder DataSourceSettings { get; } = new();
        public ReportDesignerParameterEditingSettings ParameterEditingSettings { get; } = new();
        public Native.CustomControls.ControlContract[] CustomControlTypesInfo { get; set; }
    }
}

namespace DevExpress.XtraReports.Web.ReportDesigner.Native
{
    public class ReportDesignerModelSettings(bool isBlazor) { }

    public static class ReportDesignerJSContentGeneratorNetCore
    {
        public static void GenerateInitializedModel(StringBuilder stb, Services.IEncodingService encodingService, string designerModelJson,
            ReportDesignerClientSideEvents events, bool writeToLog) => stb.Append(designerModelJson);
    }
}

namespace DevExpress.XtraReports.Web.ReportDesigner.Native.CustomControls
{
    public record ControlContract(string TypeName);

    public static class ControlContractExtractor
    {
        public static IEnumerable<ControlContract> Extract(Type[] types) => types.Select(t => new ControlContract(t.FullName));
    }
}

namespace DevExpress.XtraReports.Web.ReportDesigner.Native.Services
{
    public interface IEncodingService { }
    public interface IReportDesignerModelGeneratorAsync
    {
        Task<ReportDesignerModel> GenerateAsync(XtraReport report, Dictionary<string, object> dataSources, object settings, object customControls, Native.ReportDesignerModelSettings modelSettings);
    }
    public interface IReportDesignerReportResolverInternalAsync { Task<XtraReport> ResolveAsync(string reportUrl, bool throwIfNotFound); }
    public interface IReportDesignerReportResolverInternal { XtraReport Resolve(string reportUrl, bool throwIfNotFound); }
    public interface IReportDesignerRequestManagerAsync : IRequestManagerAsync { }
}

namespace DevExpress.XtraReports.Web.QueryBuilder.Native.Services
{
    public interface IQueryBuilderRequestManagerAsync : IRequestManagerAsync { }
}

namespace DevExpress.XtraReports.Web.ParametersPanel
{
    public class ParametersPanelClientSideEvents { }
    public class ParametersPanelCallbacksModel : SettingsModel { public ParametersPanelClientSideEvents Events { get; } = new(); }

    public class ReportParametersPanelModel
    {
        public string HandlerUri { get; set; }
        public bool RightToLeft { get; set; }
        public bool AccessibilityCompliant { get; set; }
        internal XtraReport Report { get; set; }
    }

    public class ParametersPanelClientSideModel(ReportParametersPanelModel model) : ClientSideModel<ReportParametersPanelModel>(model)
    {
        public ParametersPanelClientSideEvents ClientSideEvents { get; set; }
    }
}

namespace DevExpress.XtraReports.Web.ParametersPanel.Native
{
    public interface IParametersPanelModelGeneratorAsync { Task<ReportParametersPanelModel> GenerateAsync(IReportModelInfo reportModelInfo); }
}
