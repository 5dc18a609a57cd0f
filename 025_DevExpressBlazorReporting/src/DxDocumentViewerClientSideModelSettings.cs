/*
 * Concrete settings component for the document viewer's client-side data switches; it adds nothing
 * to ClientSideModelSettingsBase.
 */
using DevExpress.Blazor.Reporting.Base;
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DevExpress.Blazor.Reporting {
    public class DxDocumentViewerClientSideModelSettings : ClientSideModelSettingsBase {
    }
}
