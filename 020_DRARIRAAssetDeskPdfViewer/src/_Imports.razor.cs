/*
 * Gathers the namespaces the component markup uses. The class holds no state, and its single
 * method, Execute, has an empty body.
 */
using DRARIRA.AssetDesk.PdfViewer.Modals;
using DRARIRA.AssetDesk.PdfViewer.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using DevExpress.Blazor;

namespace DRARIRA.AssetDesk.PdfViewer
{
    /// <summary>
    /// Imports
    /// </summary>
    public class _Imports
    {
        protected void Execute()
        {
        }
    }
}
