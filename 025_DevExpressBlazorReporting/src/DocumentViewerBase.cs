/*
 * Lets markup set the document viewer's handler URI as a component parameter, stored on its
 * settings model. DxDocumentViewer and DxReportParametersPanel copy this URI onto the models they
 * generate.
 */
using DevExpress.Blazor.Reporting.Base;
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using Microsoft.AspNetCore.Components;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DevExpress.Blazor.Reporting {
    public class DxDocumentViewerRequestOptions : SettingsComponent<DocumentViewerRequestOptionsModel> {
        [Parameter]
        public string HandlerUri {
            get => Model.HandlerUri;
            set => Model.HandlerUri = value;
        }
    }

    public class DocumentViewerRequestOptionsModel : SettingsModel {
        /// <summary>
        /// Stays in effect when no HandlerUri parameter is given.
        /// </summary>
        public string HandlerUri { get; set; } = "DXXRDV";
    }
}
