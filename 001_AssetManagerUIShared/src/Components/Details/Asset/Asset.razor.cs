/*
 * Shows one asset's details as a tab set. Parameter setting loads the asset's group info once per
 * node, using the node's LstNotReload list as a guard. It then copies the group and type onto
 * NodeDetailInfo, builds the change-history writer, picks the overview layout and loads
 * user-defined field data. Rendering reads those results to decide which tabs appear: an overview
 * tab, software, hardware and network tabs chosen by asset group and by RightsList, and an
 * additional tab holding the user-defined fields. Unauthorized responses at any load step clear
 * the stored access token and force a reload to the login route.
 */
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.UserDefFields.DetailTab;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using AssetManagerUI.Resources;


#region DevExpress files

using System.Diagnostics.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Blazor;

#endregion

#region Popup files

using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;

#endregion

namespace AssetManagerUI.Shared.Components.Details.Asset
{
    public partial class Asset : ComponentBase
    {
        #region Attributes

        /// <summary>
        /// Cache of every form host designer fetched from the API, filled at most once per
        /// component instance by LoadAllHostDesigner. It is not reset when the node changes, so
        /// later nodes reuse it.
        /// </summary>
        List<FormHostDesignerIOModel> LstAllFormHostDesigner;

        /// <summary>
        /// Designers chosen for the current asset, sorted by column then row, and passed to the
        /// overview tab; null while a node is loading.
        /// </summary>
        List<FormHostDesignerIOModel> CurrentFormHostDesigner;

        /// <summary>
        /// Asset group ids that show the software and hardware tabs.
        /// </summary>
        private static readonly int[] SoftwareHardwareAssetGroupIDs = { 1, 2, 4, 5 };

        /// <summary>
        /// Asset group ids that show the network tab.
        /// </summary>
        private static readonly int[] NetworkAssetGroupIDs = { 1, 2, 4 };

        /// <summary>
        /// Asset group id whose software and hardware tabs use the mobile views.
        /// </summary>
        private const int MobileAssetGroupID = 5;

        #endregion

        #region Parameter

        /// <summary>
        /// The NodeDetailInfo variable is of type NodeDetailData.
        /// </summary>
        [Parameter] 
        public NodeDetailData NodeDetailInfo { get; set; }

        #endregion

        #region CascadingParameter

        /// <summary>
        /// Popup Area
        /// </summary>
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Show Loading Panel
        /// </summary>
        [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

        /// <summary>
        /// Permission ids of the current user; when null, none of the permission-gated tabs is
        /// rendered.
        /// </summary>
        [CascadingParameter] 
        public List<int> RightsList { get; set; }

        #endregion

        #region Inject

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Supplies the authenticated HttpClient and the JSON response reading that every load in
        /// this component goes through.
        /// </summary>
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }

        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion

        #region Relations with other controls

        /// <summary>
        /// Here execute resources and join other controls
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            //If the node is used by another control, remove NodeDetailInfo from LstNotReload.
            if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                // Removing this component's name lets the first OnParametersSetAsync of a new
                // instance load data again, even if an earlier instance left the name in the
                // shared list.
                NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
            }

            // Whether or not the name was removed, the rest of initialization goes through the
            // base class.
            await base.OnInitializedAsync();
        }

        #endregion

        #region First Run

        /// <summary>
        /// Asset group response of the last successful load; BuildDetailTabPages reads its group id
        /// to decide which tabs appear.
        /// </summary>
        private DRARIRA.AssetDesk.API.BLL.IOModels.Special.AssetGroupedIOModel Asset_AssetGroupInfo { get; set; }


        /// <summary>
        /// Here the ParameterSet function is implemented. Every time any data is changed.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            //Loading page control.
            if (NodeDetailInfo != null && !NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                //Mark the page as loaded so it is not loaded again.
                NodeDetailInfo.LstNotReload.Add(this.GetType().Name);

                // Clearing these means renders that occur while the awaits below are pending don't
                // hand the previous node's layout or field data to the child tabs.
                userDefInfosDataHelperData = null;
                CurrentFormHostDesigner = null;

                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });

                // This local client shadows the injected httpClient and is also passed to the
                // change-history writer below.
                HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient(false);

                // The request task is not awaited here; the helper awaits it, and the same task is
                // handed to ShowError on failure.
                var resultTypeAsset = httpClient.GetAsync($"asset/GetAssetGroupInfo/{NodeDetailInfo.PKID}");

                JsonResponse<AssetGroupedIOModel> responseTypeAsset = await apiHttpClient.GetFromJsonAsync<JsonResponse<AssetGroupedIOModel>>(resultTypeAsset);

                // The loading panel is invoked again with a fresh argument object that leaves
                // Visible unset; this happens before the success check, so it runs on both paths.
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());

                if (responseTypeAsset?.IsSuccess == true)
                {
                    // The Asset table is always requested; one group-specific table is added only
                    // when the group id is known. For example, a Mobile group gives [Asset,
                    // AssetMobile], while any group other than Mobile or Printer gives [Asset,
                    // AssetPC].
                    List<TypeOfTableUserDefInfos> lstTableUserDefInfos = new List<TypeOfTableUserDefInfos>();

                    lstTableUserDefInfos.Add(TypeOfTableUserDefInfos.Asset);

                    if (responseTypeAsset.Data?.AssetBaseInfo?.AssetType_AssetGroupID is int assettypeassetgroup)
                    {
                        switch ((TypeOfAssetGroup)assettypeassetgroup)
                        {
                            case TypeOfAssetGroup.Mobile:
                                lstTableUserDefInfos.Add(TypeOfTableUserDefInfos.AssetMobile);
                                break;
                            case TypeOfAssetGroup.Printer:
                                lstTableUserDefInfos.Add(TypeOfTableUserDefInfos.AssetPrinter);
                                break;

                            default:
                                lstTableUserDefInfos.Add(TypeOfTableUserDefInfos.AssetPC);
                                break;
                        }
                    }

                    Asset_AssetGroupInfo = responseTypeAsset?.Data;

                    // These node fields are shared with other components through NodeDetailInfo.
                    // LoadAllHostDesigner also checks the group id set here, so this assignment
                    // must come before LoadCurrentFormHostDesigner.
                    NodeDetailInfo.AssetType_AssetGroupID = Asset_AssetGroupInfo?.AssetBaseInfo?.AssetType_AssetGroupID;

                    NodeDetailInfo.AssetType_AssetUniqueType = Asset_AssetGroupInfo?.AssetBaseInfo?.AssetType_AssetUniqueType;

                    // Falls back to an empty name when the response has no asset base info.
                    NodeDetailInfo.TreeNodeDisplayName = responseTypeAsset?.Data?.AssetBaseInfo?.AssetName ?? "";

                    // For ChangeHistory
                    TypeOfUserChangeHistory userChangeType = TypeOfUserChangeHistory.Asset;

                    // Change history defaults to Asset. Only the Mobile and Printer groups switch
                    // to their own history types, and a null group id keeps the default.
                    if (NodeDetailInfo?.AssetType_AssetGroupID != null)
                    {
                        switch ((TypeOfAssetGroup)NodeDetailInfo?.AssetType_AssetGroupID)
                        {
                            case TypeOfAssetGroup.Mobile:
                                userChangeType = TypeOfUserChangeHistory.AssetMobile; break;
                            case TypeOfAssetGroup.Printer: userChangeType = TypeOfUserChangeHistory.AssetPrinter; break;
                        }
                    }

                    // A new writer is created for each successful load, bound to this node's
                    // display name and PKID. The overview tab and the user-defined tab both
                    // receive it.
                    UserChangeHistory_Writer = new UserChangeHistoryWriter(
                        httpClient,
                        ADManagerSetClassic,
                        userChangeType,
                        NodeDetailInfo?.TreeNodeDisplayName,
                        NodeDetailInfo?.PKID);

                    // The layout is loaded before the user-defined data. Both loads report their
                    // own errors, and a failure in one does not stop the other.
                    await LoadCurrentFormHostDesigner(Asset_AssetGroupInfo?.AssetBaseInfo?.AssetType_AssetGroupID, Asset_AssetGroupInfo?.AssetBaseInfo?.AssetTypeID);

                    await LoadUserDefInfosData(lstTableUserDefInfos);
                }
                else
                {
                    // On an unauthorized response the stored access token is removed and the
                    // browser is sent to the login redirect with a full page load; any other
                    // failure shows the response message in the popup.
                    if (responseTypeAsset?.ErrorCode == ErrorCodes.UnAuthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                        await PopupMessageBox.ShowError(resultTypeAsset, responseTypeAsset?.Message);
                }
            }
        }

        #endregion


        #region Form Host Start

        /// <summary>
        /// Work in "Main Overview" section. Get CurrentFormHostDesigner based on assetGroupID and assetTypeID.
        /// </summary>
        /// <param name="assetGroupID"></param>
        /// <param name="assetTypeID"></param>
        /// <returns></returns>
        private async Task LoadCurrentFormHostDesigner(int? assetGroupID, int? assetTypeID)
        {
            // If the designer list could not be loaded, LstAllFormHostDesigner stays null and the
            // current list below remains empty.
            await LoadAllHostDesigner();

            CurrentFormHostDesigner = new List<FormHostDesignerIOModel>();

            if (LstAllFormHostDesigner?.Any() == true)
            {
                // Designers for the exact asset type win. Only when none match does the code fall
                // back to group-level designers that have no type. For example, type 7 with no
                // type-7 designers takes the designers of its group whose DeviceTypeID is null.
                CurrentFormHostDesigner = LstAllFormHostDesigner?.Where(x => x.DeviceTypeID == assetTypeID).ToList();

                if (CurrentFormHostDesigner == null || CurrentFormHostDesigner.Count == 0)
                {
                    CurrentFormHostDesigner = LstAllFormHostDesigner?.Where(x => x.DeviceGroupID == assetGroupID && x.DeviceTypeID == null).ToList();
                }

                // Sorting by column first, then row, puts the designers in column-major order for
                // the overview layout.
                if (CurrentFormHostDesigner != null)
                {
                    //PosFactorColumn ve PosFactorRow'a göre küçükten büyüğe sıralama
                    CurrentFormHostDesigner = CurrentFormHostDesigner
                        .OrderBy(x => x.PosFactorColumn)
                        .ThenBy(x => x.PosFactorRow)
                        .ToList();
                }
            }
        }

        private async Task LoadAllHostDesigner()
        {
            // The fetch runs only when the node has a group id and nothing has been cached yet. A
            // failed fetch leaves the cache null so the next call retries, while a successful
            // fetch with null data caches an empty list and is not repeated.
            if (NodeDetailInfo?.AssetType_AssetGroupID != null && LstAllFormHostDesigner == null)
            {
                HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient(false);

                var result = httpClient.GetAsync("FormHostDesigner");

                JsonResponse<List<FormHostDesignerIOModel>> response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<FormHostDesignerIOModel>>>(result);

                if (response?.IsSuccess == true)
                {
                    LstAllFormHostDesigner = response.Data ?? new List<FormHostDesignerIOModel>();
                }
                else
                {
                    if (response?.ErrorCode == ErrorCodes.UnAuthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                        await PopupMessageBox.ShowError(result, response?.Message);
                }
            }
        }


        #endregion


        #region DetailTab Set UserDefInfos
        
        /// <summary>
        /// Result of the user-defined field load; it carries both the field data and any error
        /// code. It is null before loading and during a reload.
        /// </summary>
        private UserDefInfosDataHelperData userDefInfosDataHelperData { get; set; }
        private async Task LoadUserDefInfosData(List<TypeOfTableUserDefInfos> lstTableUserDefInfos)
        {
            HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient(false);

            // A new helper is created per call. It loads the field definitions and values for the
            // requested tables and this node.
            userDefInfosDataHelperData = await new UserDefInfosDataHelper().LoadData(apiHttpClient, httpClient, lstTableUserDefInfos, NodeDetailInfo);

            // Only the UnAuthorized and Exception codes are acted on; any other code, or a null
            // result, is ignored silently.
            switch (userDefInfosDataHelperData?.ErrorCode)
            {
                case ErrorCodes.UnAuthorized:
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    break;
                case ErrorCodes.Exception:
                    await PopupMessageBox.ShowError(userDefInfosDataHelperData.ResponseMessageTask, userDefInfosDataHelperData.ErrorMessage);
                    break;
            }
        }
        #endregion


        /// <summary>
        /// Here we build the Page (control)
        /// </summary>
        /// <param name="__builder"></param>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Nothing is rendered without a node, or when the node's right is at or below
            // QueryThePermission. A null ObjectRight counts as allowed.
            if (NodeDetailInfo != null && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight > (int)ObjectRight.QueryThePermission))
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "rootDetail rounded-lg border w-full");

                // DxTabs gets its pages from BuildDetailTabPages as its child content.
                __builder.OpenComponent<DxTabs>(2);
                __builder.AddComponentParameter(3, "SizeMode", (SizeMode?)SizeMode.Large);
                __builder.AddAttribute(4, "ChildContent", (RenderFragment)BuildDetailTabPages);
                __builder.CloseComponent();

                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Builds the tab pages of the asset detail.
        /// </summary>
        private void BuildDetailTabPages(RenderTreeBuilder builder)
        {
            if (NodeDetailInfo != null)
            {
                // Sequence numbers are fixed per call site because AddTabPage uses six consecutive
                // numbers from its base. Base 5 uses 5–10, so the overview content starts at 11.
                // The same spacing holds for bases 16, 26, 36, 44 and 55.
                AddTabPage(builder, 5, LocalizationRESX.TabAsset, NodeDetailInfo.NodeIcon, "tabPage", overviewBuilder =>
                {
                    overviewBuilder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Overview.AssetOverview>(11);
                    overviewBuilder.AddComponentParameter(12, "CurrentFormHostDesigner", CurrentFormHostDesigner);
                    overviewBuilder.AddComponentParameter(13, "UserChangeHistory_Writer", UserChangeHistory_Writer);
                    overviewBuilder.AddComponentParameter(14, "DicUserDefInfosInfo", userDefInfosDataHelperData?.DicUserDefInfosInfo);
                    overviewBuilder.AddComponentParameter(15, "NodeDetailInfo", NodeDetailInfo);
                    overviewBuilder.CloseComponent();
                });
            }

            // Software, hardware and network tabs need a known group id; with none, only the
            // overview and additional tabs can appear.
            if (Asset_AssetGroupInfo?.AssetBaseInfo?.AssetType_AssetGroupID is int assettypeassetgroup)
            {
                // Groups 1, 2, 4 and 5 get software and hardware tabs. Group 5
                // (MobileAssetGroupID) uses the mobile views. Network is limited to groups 1, 2
                // and 4. For example, group 5 shows mobile software and hardware but no network
                // tab, and group 3 shows none of the three.
                if (SoftwareHardwareAssetGroupIDs.Contains(assettypeassetgroup))
                {
                    if (RightsList != null && RightsList.Contains((int)ModulePermission.TabAssetSoftware))
                    {
                        AddTabPage(builder, 16, LocalizationRESX.TabSoftware, "./Images/Icons/DetailTabs/Software.png", "tabPage", softwareBuilder =>
                        {
                            // This check runs inside the tab content fragment, so it reads
                            // Asset_AssetGroupInfo when that fragment renders.
                            if (Asset_AssetGroupInfo.AssetBaseInfo.AssetType_AssetGroupID.Value == MobileAssetGroupID)
                            {
                                softwareBuilder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Mobile.SW_Mobile.AssetMobileSoftware>(22);
                                // The mobile views and AssetHardware receive the node cast to
                                // FormDetailBaseData as DetailDataInfo, while AssetSoftware takes
                                // NodeDetailInfo directly.
                                softwareBuilder.AddComponentParameter(23, "DetailDataInfo", (FormDetailBaseData)NodeDetailInfo);
                                softwareBuilder.CloseComponent();
                            }
                            else
                            {
                                softwareBuilder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Software.AssetSoftware>(24);
                                softwareBuilder.AddComponentParameter(25, "NodeDetailInfo", NodeDetailInfo);
                                softwareBuilder.CloseComponent();
                            }
                        });
                    }

                    if (RightsList != null && RightsList.Contains((int)ModulePermission.TabAssetHardware))
                    {
                        AddTabPage(builder, 26, LocalizationRESX.TabHardware, "./Images/Icons/DetailTabs/Hardware.png", "tabPage", hardwareBuilder =>
                        {
                            if (Asset_AssetGroupInfo.AssetBaseInfo.AssetType_AssetGroupID.Value == MobileAssetGroupID)
                            {
                                hardwareBuilder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.AssetMobileHardware>(32);
                                hardwareBuilder.AddComponentParameter(33, "DetailDataInfo", (FormDetailBaseData)NodeDetailInfo);
                                hardwareBuilder.CloseComponent();
                            }
                            else
                            {
                                hardwareBuilder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Hardware.AssetHardware>(34);
                                hardwareBuilder.AddComponentParameter(35, "DetailDataInfo", (FormDetailBaseData)NodeDetailInfo);
                                hardwareBuilder.CloseComponent();
                            }
                        });
                    }
                }

                if (NetworkAssetGroupIDs.Contains(Asset_AssetGroupInfo.AssetBaseInfo.AssetType_AssetGroupID.Value))
                {
                    if (RightsList != null && RightsList.Contains((int)ModulePermission.TabAssetNetwork))
                    {
                        AddTabPage(builder, 36, LocalizationRESX.TabNetwork, "./Images/Icons/DetailTabs/Network.png", "tabPage", networkBuilder =>
                        {
                            networkBuilder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Network.AssetNetwork>(42);
                            networkBuilder.AddComponentParameter(43, "NodeDetailInfo", NodeDetailInfo);
                            networkBuilder.CloseComponent();
                        });
                    }
                }
            }

            // The additional tab appears with the TabUserDefined right alone. Its inner
            // user-defined page also needs DicUserDefInfosInfoForPage, so the tab can render with
            // no inner page while data is missing or failed.
            if (RightsList != null && RightsList.Contains((int)ModulePermission.TabUserDefined))
            {
                //SET User Defined Tab
                AddTabPage(builder, 44, LocalizationRESX.TabAdditional, "./Images/Icons/DetailTabs/Additional.png", "tabPage index__detail--header", BuildAdditionalTab);
            }
        }

        /// <summary>
        /// Builds the content of the additional tab, which holds the user defined tab.
        /// </summary>
        private void BuildAdditionalTab(RenderTreeBuilder builder)
        {
            // This content occupies sequences 50–54 and the nested tab page starts at 55, keeping
            // the numbers unique within the parent fragment.
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "h-full grid");

            builder.OpenComponent<DxTabs>(52);
            builder.AddComponentParameter(53, "SizeMode", (SizeMode?)SizeMode.Large);
            builder.AddAttribute(54, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                // The right is checked again here because the fragment is rendered separately from
                // BuildDetailTabPages.
                if (RightsList != null && RightsList.Contains((int)ModulePermission.TabUserDefined))
                {
                    if (userDefInfosDataHelperData?.DicUserDefInfosInfoForPage != null)
                    {
                        AddTabPage(tabsBuilder, 55, LocalizationRESX.TabUserDefined, "./Images/Icons/DetailTabs/Userdefined.png", "tabPage", BuildUserDefinedTab);
                    }
                }
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// User Defined Tab
        /// </summary>
        private void BuildUserDefinedTab(RenderTreeBuilder builder)
        {
            // The edit button is offered only when there is no node, no ObjectRight, or
            // ObjectRight equals All. Any other right value shows the tab read-only.
            bool detailFormWithEditBtn = NodeDetailInfo == null || NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == (int)ObjectRight.All;

            builder.OpenComponent<DRARIRA.AssetDesk.UserDefFields.DetailTab.UserDefinedTab>(61);
            // The whole load result is passed as Data, not just its dictionary.
            builder.AddComponentParameter(62, "Data", userDefInfosDataHelperData);
            builder.AddComponentParameter(63, "UserChangeHistory_Writer", UserChangeHistory_Writer);
            builder.AddComponentParameter(64, "DetailFormWithEditBtn", detailFormWithEditBtn);
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds a detail tab page with the given text, icon, css class and content.
        /// </summary>
        private static void AddTabPage(RenderTreeBuilder builder, int sequence, string text, string tabIconUrl, string cssClass, RenderFragment content)
        {
            // The caller's sequence is the base. Parameters take base+1 to base+4 and the content
            // takes base+5, so callers must space their bases at least six apart.
            builder.OpenComponent<DxTabPage>(sequence);
            builder.AddComponentParameter(sequence + 1, "Text", text);
            builder.AddComponentParameter(sequence + 2, "TabIconUrl", tabIconUrl);
            builder.AddComponentParameter(sequence + 3, "CssClass", cssClass);
            builder.AddComponentParameter(sequence + 4, "TabIconCssClass", "tabPageIcon");
            // The content fragment is rendered by DxTabPage, so any state it reads is evaluated
            // when the page renders, not when this method runs.
            builder.AddAttribute(sequence + 5, "ChildContent", content);
            builder.CloseComponent();
        }

        /// <summary>
        /// Set only after a successful asset group load; until then the overview and user-defined
        /// tabs receive null.
        /// </summary>
        private UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }
    }
}
