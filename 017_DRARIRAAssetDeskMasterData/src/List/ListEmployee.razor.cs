/*
 * Shows a list of employees by building one GridSetting and handing it to a
 * DRARIRADxReportGridExpando grid component; nothing renders until that setting exists.
 * OnInitializedAsync fills the setting with static options and three delegates:
 * CreateColumnSetting, the detail-form setup from CreateFormTemplateSetting, and
 * DeleteGetConfirmReferencesMessage. The delete callback reads the delete URI back out of
 * gridSetting and asks the API which records still reference the employee. It turns the reply into
 * a localized warning, or clears the stored token and sends the user to the login page on an
 * authentication error.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.MasterData.Logging;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Linq.Expressions;

namespace DRARIRA.AssetDesk.MasterData.List
{
    /// <summary>
    /// The component has no markup; its output comes entirely from the BuildRenderTree override
    /// below.
    /// </summary>
    public class ListEmployee : ComponentBase
    {
        #region variable region

        /// <summary>
        /// Stays null until OnInitializedAsync assigns it; BuildRenderTree and
        /// DeleteGetConfirmReferencesMessage both read it.
        /// </summary>
        private GridSetting gridSetting = null;

        #endregion

        #region inject region

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Used only to remove the stored access token when the API reports an authentication
        /// failure.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Supplies the authenticated HTTP client used for the reference lookup before a delete.
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        #endregion

        #region render region

        /// <summary>
        /// The first render happens before the setting exists and produces an empty tree;
        /// ComponentBase renders again when OnInitializedAsync completes, and that render shows the
        /// grid.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                // Sequence numbers 0 and 1 are fixed literals, as the render tree diffing expects
                // for the same structural position.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }

        #endregion

        #region onInitialized region

        protected override async Task OnInitializedAsync()
        {
            try
            {
                // The setting is built inside a Task.Run delegate, and the assignment lands before
                // the awaited task completes, so the render after initialization sees it.
                await Task.Run(() =>
                {
                    // The numeric IDs and button-right arrays are passed through to the grid
                    // unchanged; nothing here interprets them.
                    gridSetting = new GridSetting()
                    {
                        Name = nameof(ListEmployee),
                        Caption = ADMasterDataRESX.Title_ListEmployee,
                        GridUISettingID = 406,
                        RequestUri = "Employee/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OnDeleteGetConfirmReferencesMessage = DeleteGetConfirmReferencesMessage,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtnCaption = ADMasterDataRESX.CaptionBranchToGroup,
                        NewButtonRight = { 34, 20 },
                        DeleteButtonRight = 31
                    };
                }).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so after a failure gridSetting can stay
                // null and the page renders nothing.
                LogToFileAssetDeskMasterData.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Builds the grid columns from the loaded rows and their type codes. Columns marked
        /// visible: false start hidden but remain selectable by the user. User-defined fields are
        /// appended last.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList gridColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            gridColumnSettingList.Add("IsADDeactivated", ADMasterDataRESX.IsDeactivated, selectable: true);
            gridColumnSettingList.Add("Location", ADMasterDataRESX.Location, selectable: true);
            gridColumnSettingList.Add("Building", ADMasterDataRESX.Building, selectable: true);
            gridColumnSettingList.Add("Floor", ADMasterDataRESX.Floor, selectable: true);
            gridColumnSettingList.Add("Room", ADMasterDataRESX.Room, selectable: true);
            gridColumnSettingList.Add("Department", ADMasterDataRESX.Department, selectable: true);
            gridColumnSettingList.Add("Name", ADMasterDataRESX.LastName, selectable: true);
            gridColumnSettingList.Add("Prename", ADMasterDataRESX.Prename, selectable: true);
            gridColumnSettingList.Add("UserName", ADMasterDataRESX.UserName, selectable: true);
            gridColumnSettingList.Add("Personalnumber", ADMasterDataRESX.Personalnumber, selectable: true);
            gridColumnSettingList.Add("Phone", ADMasterDataRESX.Phone, selectable: true);
            gridColumnSettingList.Add("Email", ADMasterDataRESX.Email, selectable: true);
            gridColumnSettingList.Add("CostCenterName", ADMasterDataRESX.CostCenterNameFull, selectable: true);
            gridColumnSettingList.Add("CostCenterDescription", ADMasterDataRESX.CostCenterDescription, visible: false, selectable: true);
            gridColumnSettingList.Add("CompanyCodeCode", ADMasterDataRESX.CompanyCodeCode, selectable: true);
            gridColumnSettingList.Add("CompanyCodeName", ADMasterDataRESX.CompanyCodeName, visible: false, selectable: true);
            gridColumnSettingList.Add("CompanyCodeDescription", ADMasterDataRESX.CompanyCodeDescription, visible: false, selectable: true);
            gridColumnSettingList.Add("LastUpdateADL", ADMasterDataRESX.ADLUpdateAt, visible: false, selectable: true);
            gridColumnSettingList.Add("DateIn", ADMasterDataRESX.DateIn, selectable: true);
            gridColumnSettingList.Add("DateOut", ADMasterDataRESX.DateOut, selectable: true);
            gridColumnSettingList.Add("Company", ADMasterDataRESX.Company, visible: false, selectable: true);
            gridColumnSettingList.Add("Fax", ADMasterDataRESX.Fax, visible: false, selectable: true);
            gridColumnSettingList.Add("Mobile", ADMasterDataRESX.Mobile, visible: false, selectable: true);
            gridColumnSettingList.Add("Remark", ADMasterDataRESX.Remark, visible: false, selectable: true);
            gridColumnSettingList.Add("ServiceTypeName", ADMasterDataRESX.ServiceType, visible: false, selectable: true);
            gridColumnSettingList.Add("PrenameName", ADMasterDataRESX.FullName, visible: false, selectable: true);
            gridColumnSettingList.Add("LastUpdate", ADMasterDataRESX.UpdatedAt, visible: false, selectable: true);
            // A null third argument, or an object of any other type, is ignored, and only the
            // fixed columns are returned.
            if (lstUserDefInfosSettingIOModel != null)
            {
                if (lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
                {
                    gridColumnSettingList.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel, false);
                }
            }
            return gridColumnSettingList.LstGridColumnSetting;
        }

        /// <summary>
        /// The detail form identifies rows by EmployeeID. RequestDeleteUri also forms the base of
        /// the GetReferences URL built in DeleteGetConfirmReferencesMessage.
        /// </summary>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            return new FormDetailSetting()
            {
                RequestDeleteUri = "Employee",
                PKName = nameof(EmployeeIOModel.EmployeeID),
                FormDetailType = typeof(Detail.DetailEmployee),
                FormDetailCaptionNew = ADMasterDataRESX.New_Employee,
                FormDetailCaptionEdit = ADMasterDataRESX.Edit_Employee
            };
        }

        /// <summary>
        /// Returns an empty string when the call succeeds with no references, returns neither
        /// success nor the handled error code, or yields a null body. Otherwise it returns the
        /// localized warning with the reference names filled in.
        /// </summary>
        private async Task<string> DeleteGetConfirmReferencesMessage(long pkID)
        {
            string errorMsg = string.Empty;
            var client = await apiHttpClient.GetAuthenticatedClient();
            // For pkID 42 the request goes to "Employee/42/GetReferences"; if gridSetting or its
            // form setting were null the prefix would be empty. GetFromJsonAsync throws on a
            // non-success HTTP status, and nothing here catches it.
            JsonResponse<List<EmployeeRefIOModel>> jsonResult = await client.GetFromJsonAsync<JsonResponse<List<EmployeeRefIOModel>>>($"{this.gridSetting?.FormDetailSet?.RequestDeleteUri}/{pkID}/GetReferences");
            // Property patterns never match a null result, so a null body falls through to the
            // empty return.
            switch (jsonResult)
            {
                case { IsSuccess: true }:
                    if (jsonResult?.Data != null && jsonResult.Data.Count > 0)
                    {
                        string usedBy = string.Empty;
                        foreach (var item in jsonResult.Data)
                        {
                            // Adds a separator before every name except the first, e.g. Contract
                            // then PurchaseOrder gives "Contract, PurchaseOrder" in localized
                            // text.
                            if (usedBy != string.Empty)
                                usedBy += ", ";
                            // Contract is handled here because GetRESXByTypeOfConnectedNode has no
                            // case for it.
                            if (item.RefType == (int)DRARIRAEnumModule.KontraktviewConnectedNodesTypes.Contract)
                            {
                                usedBy += ADMasterDataRESX.Contract;
                            }
                            else
                            {
                                // Types that the helper does not map contribute empty text between
                                // the separators.
                                usedBy += GetRESXByTypeOfConnectedNode(item.RefType);
                            }

                        }
                        // The joined names replace every "XXX" in the localized message template.
                        errorMsg = ADMasterDataRESX.DeleteRefNamesMessageEmployee.Replace("XXX", usedBy);
                    }
                    break;
                // Matches only when ErrorCode has a value equal to the no-authentication code;
                // errorMsg stays empty in this branch.
                case { ErrorCode.Value: (int)DRARIRAEnumModule.KontraktviewErrorCode.Action_noAuthentication }:
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    // forceLoad true makes the browser load the route fresh instead of using
                    // client-side navigation.
                    Navigation.NavigateTo("/redirectToLogin", true);
                    break;
            }
            return errorMsg;
        }

        /// <summary>
        /// Maps a connected-node type to its localized caption for the purchase and sale types
        /// listed below.
        /// </summary>
        private string GetRESXByTypeOfConnectedNode(int connectedNodeType)
        {
            string str = "";
            switch (connectedNodeType)
            {
                case (int)DRARIRAEnumModule.KontraktviewConnectedNodesTypes.PurchaseOffer:
                    str = ADMasterDataRESX.Purchase_PurchaseOffer;
                    break;
                case (int)DRARIRAEnumModule.KontraktviewConnectedNodesTypes.PurchaseOrder:
                    str = ADMasterDataRESX.Purchase_PurchaseOrder;
                    break;
                case (int)DRARIRAEnumModule.KontraktviewConnectedNodesTypes.SaleOffer:
                    str = ADMasterDataRESX.Sale_SaleOffer;
                    break;
                case (int)DRARIRAEnumModule.KontraktviewConnectedNodesTypes.SaleOrder:
                    str = ADMasterDataRESX.Sale_SaleOrder;
                    break;
                case (int)DRARIRAEnumModule.KontraktviewConnectedNodesTypes.SaleInvoice:
                    str = ADMasterDataRESX.Sale_SaleInvoice;
                    break;
                case (int)DRARIRAEnumModule.KontraktviewConnectedNodesTypes.SaleInvoiceRevision:
                    str = ADMasterDataRESX.Sale_SaleInvoiceRevision;
                    break;
                case (int)DRARIRAEnumModule.KontraktviewConnectedNodesTypes.SaleCredit:
                    str = ADMasterDataRESX.Sale_SaleCredit;
                    break;

            }
            // Returns an empty string for any type not listed in the switch.
            return str;
        }

        #endregion
    }
}
