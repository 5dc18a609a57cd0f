/*
 * Gives the parameters panel its own request options component. Its model derives from the
 * viewer's request options model, so it keeps the same HandlerUri default and is accepted wherever
 * DocumentViewerRequestOptionsModel is matched, as in AssignSettingsModel.
 */
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Components;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native;
using System.Linq.Expressions;
using Microsoft.JSInterop;
using Microsoft.Extensions.Options;
using DevExpress.Blazor.Reporting.Base;
using DevExpress.Blazor.Reporting.Native;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.ParametersPanel;
using DevExpress.XtraReports.Web.ParametersPanel.Native;

namespace DevExpress.Blazor.Reporting {
    public class DxReportParametersPanelRequestOptions : SettingsComponent<ParametersPanelRequestOptionsModel> {
        [Parameter]
        public string HandlerUri {
            get => Model.HandlerUri;
            set => Model.HandlerUri = value;
        }
    }

    public class ParametersPanelRequestOptionsModel : DocumentViewerRequestOptionsModel {
    }
}
