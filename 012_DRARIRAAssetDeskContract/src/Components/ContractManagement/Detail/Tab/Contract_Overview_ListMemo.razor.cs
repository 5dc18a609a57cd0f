/*
 * Shows a contract's memos in a grid and, while the contract has no primary key yet, keeps new
 * memos in a local list until Store is called. OnParametersSetAsync builds the grid setting once
 * per instance. It records the component's name in the shared LstNotReload list so that later
 * parameter updates skip the rebuild, and OnInitializedAsync clears that entry so a new instance
 * loads again. BuildRenderTree draws nothing until the setting exists. Store stamps the contract
 * id on each in-memory memo, sends them all in one PUT and maps the outcome to a
 * TypeOfStoreResult.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    public class Contract_Overview_ListMemo : ComponentBase
    {
        /// <summary>
        /// Stays null until OnParametersSetAsync builds it, and while it is null BuildRenderTree
        /// renders nothing.
        /// </summary>
        private GridSetting? gridSetting = null;

        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }

        [Parameter]
        public bool? IsReadOnly { get; set; }

        [Parameter]
        public Action<int>? CountChanged { get; set; }

        [CascadingParameter]
        private DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        /// <summary>
        /// Null when memos come from the server; an empty list when the contract has no PKID, and
        /// it is then passed to the grid as MyDataSource.
        /// </summary>
        List<ContractMemoIOModel> LstContractMemoInfo { get; set; }

        /// <summary>
        /// Set when PKID is null; Store sends memos only when this is true, and no shown code sets
        /// it back to false.
        /// </summary>
        private bool LoadListInMemory = false;

        protected override async Task OnInitializedAsync()
        {
            // Removing the component's own name lets a newly created instance load its grid, even
            // if an earlier instance left the entry behind.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo is null)
            {
                return;
            }
            // Loading waits for IsReadOnly because the grid's read-only flag is copied into the
            // setting only when it is built.
            if (!IsReadOnly.HasValue)
            {
                return;
            }
            // The name is added before loading, so any later parameter update on this instance
            // returns early and keeps the existing grid setting.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            else
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            }
            try
            {
                // Reset first so that a contract with a PKID leaves MyDataSource null rather than
                // keeping a list from an earlier load.
                LstContractMemoInfo = null;
                if (DetailDataInfo.PKID is null)
                {
                    LoadListInMemory = true;
                    LstContractMemoInfo = new List<ContractMemoIOModel>();
                }
                await Task.Run(() =>
                {
                    // When PKID is null the interpolated RequestUri ends in "GetByContractId/"
                    // with no id. The local list is supplied separately in BuildRenderTree,
                    // together with UseMyDataSourceOnlyIfSet.
                    gridSetting = new GridSetting()
                    {
                        Name = "ListContractMemo",
                        SetHeaderInControl = false,
                        GridUISettingID = 1004,
                        RequestUri = $"ContractMemo/GetByContractId/{DetailDataInfo.PKID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = false,
                        NewButtonRight = { 102 },
                        DeleteButtonRight = 103,
                        IsReadOnly = IsReadOnly.GetValueOrDefault(),
                        ShowGroupPanel = false,
                        ShowSearchBox = false,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        DxGridDivStyleContainer = "overflow: overlay !important;"
                    };

                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Exceptions are logged to file and not rethrown; gridSetting can then stay null,
                // which leaves the tab empty.
                Logging.LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject]
        NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// The grid calls this back to get its columns: only Title at 150px and Notice at 500px,
        /// with captions taken from resources.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            Controls.Controls.DRARIRAGrid.GridColumnSettingList gridColumnSettingList = new(lstgridData, dicColumnTypeCode);

            gridColumnSettingList.Add("Title", ADContractRESX.Title, isVisible: true, width: "150px");
            gridColumnSettingList.Add("Notice", ADContractRESX.Notice, isVisible: true, width: "500px");
            return gridColumnSettingList.LstGridColumnSetting;
        }

        /// <summary>
        /// Deletes go to "ContractMemo" keyed by ContractMemoID, and creating or editing a row
        /// opens DetailContractMemo with the new or edit caption.
        /// </summary>
        FormDetailSetting CreateFormTemplateSetting()
        {
            FormDetailSetting formDetailSetting = new FormDetailSetting()
            {
                RequestDeleteUri = "ContractMemo",
                PKName = "ContractMemoID",
                FormDetailType = typeof(DetailContractMemo),
                FormDetailCaptionNew = ADContractRESX.NewContractMemo,
                FormDetailCaptionEdit = ADContractRESX.EditContractMemo
            };
            return formDetailSetting;
        }

        [Inject]
        HttpClient httpClient { get; set; }

        [Inject]
        private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Returns Cancel when there is no in-memory list to send, Nothing when PKID is still null
        /// or the save fails, and Save on success.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            TypeOfStoreResult typeOfResult = TypeOfStoreResult.Cancel;
            if (LoadListInMemory && LstContractMemoInfo != null)
            {
                if (DetailDataInfo?.PKID is null)
                {
                    return TypeOfStoreResult.Nothing;
                }
                foreach (ContractMemoIOModel item in LstContractMemoInfo)
                {
                    // By this point PKID holds the contract's id. For example, a PKID of 42 sets
                    // ContractID to 42 on every memo before the list is sent.
                    item.ContractID = Convert.ToInt32(DetailDataInfo?.PKID);
                }
                // The request task is not awaited here; it is handed to GetFromJsonAsync, which
                // gets the response and reads it as a JsonResponse.
                Task<HttpResponseMessage> httpResponse = (await apiHttpClient.GetAuthenticatedClient()).PutAsJsonAsync("ContractMemo/PutAsList", LstContractMemoInfo);
                var jsonResponse = await apiHttpClient.GetFromJsonAsync<DRARIRA.AssetDesk.API.Core.Response.JsonResponse>(httpResponse);
                if (jsonResponse?.IsSuccess == true)
                {
                    typeOfResult = TypeOfStoreResult.Save;
                }
                else
                {
                    // An Unauthorized error code removes the stored access token and forces a full
                    // page load of the login redirect instead of showing an error.
                    if (jsonResponse is not null && jsonResponse.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(httpResponse, jsonResponse?.Message);
                    }
                    typeOfResult = TypeOfStoreResult.Nothing;
                }
            }
            return typeOfResult;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "grid grid-rows-2 gap-2 p-2 ronded-xl text-xl align-content-start h-indexDetailTab");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "p-8 overflow-hidden");
                builder.OpenComponent<Controls.Controls.DRARIRAGrid.DRARIRADxReportGridTValue<ContractMemoIOModel>>(4);
                builder.AddAttribute(5, "UseMyDataSourceOnlyIfSet", true);
                builder.AddAttribute(6, "MyDataSource", LstContractMemoInfo);
                builder.AddAttribute(7, "GridSet", gridSetting);
                // The Action is wrapped in an EventCallback bound to this component so the grid
                // can report its row count to the parent.
                builder.AddAttribute(9, "CountChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, CountChanged));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
    }
}
