/*
 * Loads, edits and stores the commercial data of one asset within a Blazor component. When
 * parameters are set, it derives rights from the cascaded list, fetches the commercial model by
 * asset and tree node id, and keeps a deep clone as the baseline. It also looks up warranty and
 * maintenance end dates from contracts assigned to the asset. Edit and cancel switch read-only
 * mode, and cancel restores the baseline. Store writes the separately held article fields back
 * into the model, skips the request when nothing differs from the baseline, and otherwise puts the
 * model, records change history and refreshes the baseline; a 401 clears the access token and
 * forces a login redirect.
 */
using System.Net.Http.Json;
using AssetManagerUI.Resources;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Text.Json;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent;
using DRARIRA.AssetDesk.Contract.Components.ContractListOnTarget;
using Microsoft.AspNetCore.Components.Forms;
using DRARIRA.License;


namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._03_TabCommercial
{
    public partial class AssetCommercialData
    {
        [Parameter] public NodeDetailData NodeDetailInfo { get; set; } = null!;
        [Parameter] public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; } = null!;
        [CascadingParameter] public List<int> RightsList { get; set; } = new List<int>();
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;
        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        /// <summary>
        /// Rights flags start as true and are overwritten by CheckRights on each load pass, so they
        /// hold their defaults until the first load has run.
        /// </summary>
        public bool Right_Readable { get; set; } = true;
        public bool Right_Editable { get; set; } = true;
        public bool Right_DisplayCostCenter { get; set; } = true;
        public bool Right_DisplayDefaultServiceType { get; set; } = true;
        public bool Right_InvNoEditable { get; set; } = true;
        public bool Right_SelectCostCenterAccess { get; set; } = true;

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;
        [Inject] private DictionaryHelper DBDictionary { get; set; } = null!;
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
        [Inject] private NavigationManager Navigation { get; set; } = null!;
        [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
        [Inject] private ILocalStorageService LocalStorage { get; set; } = null!;
        [Inject] private HttpClient httpClient { get; set; } = null!;
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; } = null!;
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; } = null!;

        /// <summary>
        /// Starts read-only; only Edit_Click clears it, and load, cancel and every Store outcome
        /// set it back to true.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;
        private bool ShowBtnEdit { get; set; }
        /// <summary>
        /// Article id and number live outside the model while editing; Store copies them back into
        /// the procurement info, and load and cancel refill them from it.
        /// </summary>
        private int? ArticleID { get; set; }
        private string? Article_ArticleNo { get; set; }
        private AssetCommercialIOModel AssetCommercialInfo { get; set; } = null!;
        /// <summary>
        /// Baseline for change detection in Store, for restoring edits in Cancel_Click and as the
        /// old value for change history; it is replaced only after a load or a successful store.
        /// </summary>
        private AssetCommercialIOModel AssetCommercialOriginalInfo { get; set; } = null!;
        /// <summary>
        /// Filter strings sent with the contract lookup, in the '#'-delimited form built in
        /// OnInitializedAsync.
        /// </summary>
        private string validContractStatus = null!;
        private string validContractGroupTypes = null!;
        [CascadingParameter] public LicenseDataManagerAssetDesk LicenseData { get; set; } = null!;
        private DateTime? contract_MaintenanceEnd;
        private DateTime? contract_WarrantyEnd;

        protected override async Task OnInitializedAsync()
        {
            await Task.Run(() =>
            {
                // Joining 1, 2, 3 gives "1#2#3", and wrapping it gives "#1#2#3#"; the group types
                // give "#4#5#", the same ids that LoadAllocatedContractWarranyMaintenanceEndValues
                // checks for.
                validContractStatus = "#" + string.Join('#', new int[] { 1, 2, 3 }) + "#";
                validContractGroupTypes = "#" + string.Join('#', new int[] { 4, 5 }) + "#";
            });
            // Clears any reload marker left under this type name, so a newly created instance
            // loads its data on its first OnParametersSetAsync.
            if (NodeDetailInfo is not null && NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
                NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
            await base.OnInitializedAsync();
        }


        protected override async Task OnParametersSetAsync()
        {
            if (NodeDetailInfo is null || RightsList is null)
                return;
            // After the first pass adds the marker, later parameter updates skip reloading; only
            // OnInitializedAsync removes it again.
            if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name)) return;
            NodeDetailInfo.LstNotReload.Add(this.GetType().Name);
            // Clears the article fields first so values from a previous asset do not survive a
            // failed load.
            ArticleID = null;
            Article_ArticleNo = null;

            // Demo mode hides the edit button.
            ShowBtnEdit = NodeDetailInfo.DemoMode ? false : true;
            await CheckRights();
            IsReadOnly = true;
            var apiClient = await apiHttpClient.GetAuthenticatedClient();
            // The request task is not awaited here; it is handed to the factory helper and, on
            // failure, to ShowError as well.
            var request = apiClient.GetAsync($"assetcommercialData/GetByAssetId/{NodeDetailInfo.PKID}/{NodeDetailInfo.TreeNodeID}");
            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<AssetCommercialIOModel>>(request);

            if (response?.IsSuccess == true)
            {
                AssetCommercialInfo = response.Data;
                ArticleID = AssetCommercialInfo?.AssetCommercialProcurementInfo?.ArticleID;
                Article_ArticleNo = AssetCommercialInfo?.AssetCommercialProcurementInfo?.Article_ArticleNo;
                // The baseline is a deep clone so that edits bound to AssetCommercialInfo do not
                // change it.
                AssetCommercialOriginalInfo = AssetCommercialInfo.DeepClone();
                // Contract end dates are refreshed only after a successful load and reuse the same
                // authenticated client.
                await LoadAllocatedContractWarranyMaintenanceEndValues(apiClient);
            }
            else if (response?.ErrorCode == 401)
            {
                // On 401 the stored access token is removed, and a forced navigation does a full
                // page load of the login redirect.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
                return;
            }
            else
                await PopupMessageBox.ShowError(request, response?.Message);
        }

        private void Edit_Click()
        {
            IsReadOnly = false;
            ShowBtnEdit = false;
        }

        private void Cancel_Click()
        {
            IsReadOnly = true;
            ShowBtnEdit = NodeDetailInfo is null || !NodeDetailInfo.DemoMode;
            // The baseline is cloned again rather than assigned, so further edits cannot reach it.
            AssetCommercialInfo = AssetCommercialOriginalInfo.DeepClone();
            ArticleID = AssetCommercialInfo?.AssetCommercialProcurementInfo?.ArticleID;
            Article_ArticleNo = AssetCommercialInfo?.AssetCommercialProcurementInfo?.Article_ArticleNo;
        }


        private async Task<TypeOfStoreResult> Store()
        {
            try
            {
                if (AssetCommercialInfo?.AssetCommercialProcurementInfo != null)
                {
                    // An article id of 0 is stored as null; for example, 0 becomes null and 12
                    // stays 12.
                    AssetCommercialInfo.AssetCommercialProcurementInfo.ArticleID = ArticleID == 0 ? null : ArticleID;
                    AssetCommercialInfo.AssetCommercialProcurementInfo.Article_ArticleNo = Article_ArticleNo;
                }
                // When the model equals the baseline, edit mode ends and no request is sent; the
                // result is DataIsSame.
                var dataIsChanged = DataIsChangedHelper.HasPropItemChanged(AssetCommercialInfo, AssetCommercialOriginalInfo);
                if (!dataIsChanged)
                {
                    IsReadOnly = true;
                    ShowBtnEdit = NodeDetailInfo is not null && !NodeDetailInfo.DemoMode;
                    return TypeOfStoreResult.DataIsSame;
                }
                var apiClient = await apiHttpClient.GetAuthenticatedClient();
                var request = apiClient.PutAsJsonAsync("assetcommercialData/StoreAssetCommercialInfo", AssetCommercialInfo);
                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(request);

                // Edit mode ends whatever the result; after a failure the edited values stay in
                // AssetCommercialInfo but are no longer editable.
                IsReadOnly = true;
                ShowBtnEdit = NodeDetailInfo == null || !NodeDetailInfo.DemoMode;
                if (response?.IsSuccess == true)
                {
                    if (UserChangeHistory_Writer is not null)
                        await UserChangeHistory_Writer!.Store(AssetCommercialInfo, AssetCommercialOriginalInfo, TypeOfUserChangeHistoryHistoryEventType.UpdatedByUser);
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });
                    AssetCommercialOriginalInfo = AssetCommercialInfo.DeepClone();
                    return TypeOfStoreResult.Success;
                }
                else if (response?.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                    return TypeOfStoreResult.Fail;
                }
                else
                {
                    ShowBtnEdit = NodeDetailInfo == null || !NodeDetailInfo.DemoMode;
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(request, response?.Message);
                    return TypeOfStoreResult.Fail;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the selected cost center's display names and VAT exemption rate into the model; a
        /// null selection sets all three to null.
        /// </summary>
        private void OnSelectedCostCenterItemChanged(CostCenterSelectListItem costcenter)
        {
            if (AssetCommercialInfo?.TreeNodeToCostCenterInfo != null)
            {
                AssetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterFullName = costcenter?.CostCenterFullName;
                AssetCommercialInfo.TreeNodeToCostCenterInfo.CompanyCodeFullName = costcenter?.CompanyCodeFullName;
                AssetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterVATExemptionRate = costcenter?.VATExemptionRate;
            }
        }

        private void OnPurchaseAtDateChanged(DateTime? value)
        {
            if (AssetCommercialInfo?.AssetCommercialProcurementInfo != null)
            {
                AssetCommercialInfo.AssetCommercialProcurementInfo.PurchaseAt = value;
                // Age in months is recomputed through DataHelper.MonthDiff against the current
                // local time whenever the purchase date changes, including when it is cleared to
                // null.
                AssetCommercialInfo.AssetCommercialProcurementInfo.AgeInMonth = DataHelper.MonthDiff(DateTime.Now, value);
            }
        }

        /// <summary>
        /// Posts the asset id with the status and group type filters and scans the returned rows.
        /// Both end dates are reset only on success, so after a failed call they keep their earlier
        /// values.
        /// </summary>
        private async Task LoadAllocatedContractWarranyMaintenanceEndValues(HttpClient apiClient)
        {
            ContractSqlParamsIOModel contractSqlParams = new ContractSqlParamsIOModel()
            {
                AssignRefID = NodeDetailInfo?.PKID,
                AssignRefType = (int)TypeOfContractAssignRefType.Object,
                ValidContractStatus = validContractStatus,
                ValidContractGroupTypes = validContractGroupTypes,
            };
            JsonResponse<RtReportExpandoDataResponseModel>? response = await apiHttpClient.GetFromJsonAsync<JsonResponse<RtReportExpandoDataResponseModel>>(apiClient.PostAsJsonAsync("Contract/contract-by-reftype", contractSqlParams));
            if (response?.IsSuccess == true)
            {
                var respData = response.Data?.Data;
                contract_WarrantyEnd = null;
                contract_MaintenanceEnd = null;
                if (respData != null)
                {
                    foreach (var row in respData)
                    {
                        if (row.ContainsKey("ContractGroupTypeID"))
                        {
                            // A row with group type 5 sets the maintenance end from ValidTo, and a
                            // row with type 4 sets the warranty end from WarrantyTo; later rows
                            // overwrite earlier ones, so with two type-4 rows the last row's
                            // WarrantyTo is kept.
                            if (Convert.ToInt32(row["ContractGroupTypeID"]) == 5)
                                contract_MaintenanceEnd = (DateTime?)row["ValidTo"];
                            else if (Convert.ToInt32(row["ContractGroupTypeID"]) == 4)
                                contract_WarrantyEnd = (DateTime?)row["WarrantyTo"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derives the component's rights from the cascaded id list and the node's object right. A
        /// null list turns off only editing and reading; the other flags keep their current values.
        /// </summary>
        private async Task CheckRights()
        {
            if (RightsList == null)
            {
                Right_Editable = false;
                Right_Readable = false;
                return;
            }
            // Editing needs the SymbolMD2 right and either no object right on the node or full
            // control.
            Right_Editable = RightsList.Contains((int)FunctRight.SymbolMD2) && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl);
            Right_Readable = RightsList.Contains((int)FunctRight.AssetMD);
            Right_DisplayCostCenter = RightsList.Contains((int)FunctRight.AssetMD_CostCenter_Display);
            Right_DisplayDefaultServiceType = RightsList.Contains((int)FunctRight.AssetMD_ServiceType_Display);
            // True when the list contains the SymbolMD_NoEditAfterCreate right.
            Right_InvNoEditable = RightsList.Contains((int)FunctRight.SymbolMD_NoEditAfterCreate);
            Right_SelectCostCenterAccess = RightsList.Contains((int)FunctRight.AssetMD_CostCenter_CIC_Access);
        }
    }
}
