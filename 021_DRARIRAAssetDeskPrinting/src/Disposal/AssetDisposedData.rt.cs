/*
 * Builds and previews a printed report of disposed assets in a Blazor component. DoPrint asks the
 * user for a report layout file, then sends the asset IDs to the API to fetch row data. The rows
 * are bound into a DevExpress report loaded from that layout, and the report is shown in a preview
 * modal. The two modals are captured during rendering, so DoPrint does nothing before the first
 * render. The loading panel is driven through a cascading callback and is reset with empty
 * arguments in a finally block. An unauthorized response removes the stored token and forces a
 * full reload to the login route.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Printing.Modals;
using DRARIRA.AssetDesk.Printing.Resources;
using DRARIRA.CommonFunct;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using DevExpress.XtraReports.UI;
using System.Data;
using System.Net.Http.Json;


namespace DRARIRA.AssetDesk.Printing.Disposal
{
    public class PRINT_AssetDisposedData : ComponentBase
    {
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

        [CascadingParameter]
        EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

        [Inject]
        private NavigationManager Navigation { get; set; } = null!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = null!;

        [Inject]
        private HttpClient httpClient { get; set; } = null!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

        /// <summary>
        /// Both fields are set by the reference captures in BuildRenderTree and are null until the
        /// component has rendered once.
        /// </summary>
        private Printing_SelectFileModal PrintingSelectFileModal = null!;
        private Printing_PreviewModal PrintingPreview = null!;

        /// <summary>
        /// The sequence numbers 0 to 4 are constants so that Blazor can match these frames when it
        /// compares renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Printing_SelectFileModal>(0);
            builder.AddComponentReferenceCapture(1, value => PrintingSelectFileModal = (Printing_SelectFileModal)value);
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n");
            builder.OpenComponent<Printing_PreviewModal>(3);
            builder.AddComponentReferenceCapture(4, value => PrintingPreview = (Printing_PreviewModal)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Each step stops the chain quietly. A cancelled file selection means no fetch, and a
        /// failed fetch or an empty result means no preview.
        /// </summary>
        public async Task DoPrint(List<long> lstAssetID)
        {
            if (PrintingSelectFileModal is not null)
            {
                // Only a string result counts as a choice. Any other result ends the print without
                // contacting the API.
                if (await PrintingSelectFileModal.ShowPopup(API.Core.Enums.TypeOfFormType.ReportAssetDisposal) is string Selected)
                {
                    if (await Printing_FillXtraReportWithAssetDisposedData(lstAssetID, Selected) is XtraReport printingObject)
                    {
                        if (PrintingPreview is not null)
                            await PrintingPreview.ShowPopup(printingObject);
                    }
                }
            }
        }

        private async Task<XtraReport?> Printing_FillXtraReportWithAssetDisposedData(List<long> lstAssetID, string fileName)
        {
            XtraReport? RptTmp = null;
            if (fileName is not null)
            {
                try
                {
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true, Caption = ADPrintingRESX.Loading });
                    var httpClient = await apiHttpClient.GetAuthenticatedClient();
                    // The local httpClient hides the injected property. The PUT task is not
                    // awaited here; it is handed to the factory helper, which returns the
                    // deserialized JsonResponse.
                    var responsePut = httpClient.PutAsJsonAsync($"Printing/GetAssetDisposedData", lstAssetID);
                    var req = await apiHttpClient.GetFromJsonAsync<JsonResponse<RtReportExpandoDataResponseModel>>(responsePut);
                    // A null response counts as failure and goes to the else branch. There its
                    // null ErrorCode leads to the error popup.
                    if (req?.IsSuccess ?? false)
                    {
                        if (req?.Data is RtReportExpandoDataResponseModel RtParam)
                        {
                            // No rows means no report is built and no message is shown.
                            if (RtParam is not null && RtParam.Data.Count > 0)
                            {
                                var dt = ListConverter.ToDataTable(RtParam.Data, RtParam.DicColumnTypeCode);
                                if (dt is not null)
                                {
                                    // This default name applies only when the loaded layout has an
                                    // empty DataMember.
                                    dt.TableName = "PRINT_DisposedObjects";
                                    RptTmp = new XtraReport
                                    {
                                        Landscape = true,
                                        Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0),
                                        Margins = new DevExpress.Drawing.DXMargins(5f, 5f, 1f, 1f),
                                        BackColor = System.Drawing.Color.Beige
                                    };
                                    RptTmp.LoadLayout(fileName);
                                    if (RptTmp.DataMember != string.Empty)
                                        dt.TableName = RptTmp.DataMember;

                                    var _DataSet = new DataSet();
                                    _DataSet.Tables.Add(dt);
                                    RptTmp.DataSource = _DataSet;
                                    if (_DataSet is not null)
                                        RptTmp.DataMember = _DataSet.Tables[0].TableName;

                                    // Pages are generated here, before the report is handed to the
                                    // preview modal.
                                    RptTmp.CreateDocument();
                                    RptTmp.PrintingSystem.ShowMarginsWarning = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (req?.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            // forceLoad reloads the whole app, so no in-memory state survives the
                            // redirect.
                            Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                        }
                        else
                        {
                            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                            // The error popup receives the PUT task together with the server
                            // message.
                            await PopupMessageBox.ShowError(responsePut, req?.Message);
                        }
                    }
                }
                finally
                {
                    // This also runs after the unauthorized and error branches, so the panel
                    // callback fires twice on those paths. Exceptions still reach DoPrint's
                    // caller.
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                }
            }

            // Null on every failure path, which DoPrint reads as "skip preview".
            return RptTmp;
        }
    }
}
