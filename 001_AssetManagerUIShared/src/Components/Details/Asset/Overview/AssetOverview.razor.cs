/*
 * Renders the asset detail screen as a large DevExpress tab strip whose pages depend on the user's
 * rights and on which licence modules are active. BuildRenderTree opens the tabs only when
 * NodeDetailInfo is set, and RenderTabPages decides which pages to add. Each page's content is a
 * separate render method that forwards NodeDetailInfo, and sometimes the change-history writer, to
 * a child component. The render tree is built by hand, so sequence numbers are fixed per call site
 * and spaced to leave room for the helpers that use several consecutive numbers.
 */
using AssetManagerUI.Resources;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Contract.Components.ContractListOnTarget;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;


namespace AssetManagerUI.Shared.Components.Details.Asset.Overview
{
    public partial class AssetOverview : ComponentBase
    {
        [Inject] LocalizationDataHelper DBLocalizationData { set; get; }
        [Inject] DictionaryHelper DBDictionary { set; get; }
        [Inject] ADManagerSetHelper ADManagerSetClassic { set; get; }

        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { set; get; }

        [Inject] Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] System.Net.Http.HttpClient httpClient { set; get; }
        [Inject] ProtectedSessionStorage ProtectedSessionStore { set; get; }
        [Inject] ProtectedLocalStorage ProtectedLocalStore { set; get; }

        /// <summary>
        /// When this is null nothing is rendered; every tab method reads it without a null check,
        /// relying on the guard in BuildRenderTree.
        /// </summary>
        [Parameter]
        public NodeDetailData NodeDetailInfo { get; set; }

        [Parameter]
        public UserChangeHistoryWriter UserChangeHistory_Writer { set; get; }

        /// <summary>
        /// Forwarded only to the form-host designer overview, which is used when
        /// CurrentFormHostDesigner has at least one entry.
        /// </summary>
        [Parameter]
        public Dictionary<TypeOfTableUserDefInfos, List<UserDefInfosIOModel>> DicUserDefInfosInfo { set; get; }

        [Parameter]
        public List<FormHostDesignerIOModel> CurrentFormHostDesigner { get; set; }

        /// <summary>
        /// A null list hides every tab, because each rights check first requires the list to be
        /// non-null and then looks for a specific right ID.
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; }

        /// <summary>
        /// A null licence, or a module lookup that returns null, hides that module's tabs, since
        /// the checks compare IsActive with true.
        /// </summary>
        [CascadingParameter]
        public LicenseDataManagerAssetDesk LicenseData { set; get; }

        /// <summary>
        /// Passed to the contract list as its DxGridDivClass.
        /// </summary>
        private String gridDivClass = "h-full";

        /// <summary>
        /// Shared wrapper class for the contract and localization-history tabs, which both add a
        /// wrapper div that hides overflow.
        /// </summary>
        private const string DetailGridDivClass = "max-h-assetDetailMax min-h-assetDetailMin grid grid-rows-[5rem_1fr_5rem] p-2 pt-8 px-10 gap-x-12 gap-y-1 w-full ronded-xl text-xl align-content-start";

        /// <summary>
        /// Hand-written render tree, so sequence numbers must stay constant for each source
        /// position to let Blazor diff renders correctly.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (NodeDetailInfo is not null)
            {
                __builder.OpenComponent<DxTabs>(0);
                __builder.AddComponentParameter(1, "SizeMode", (SizeMode?)SizeMode.Large);
                // DxTabs calls RenderTabPages as its child content, so tab pages are added inside
                // the tab strip.
                __builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderTabPages);
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// The order of the AddTabPage calls sets the order of the tabs on screen.
        /// </summary>
        private void RenderTabPages(RenderTreeBuilder builder)
        {
            //Přehled majetku
            if (RightsList != null && RightsList.Contains(196))
            {
                // This call takes sequence numbers 3 to 8, so the overview content starts at 9;
                // the other tabs leave similar gaps, for example 45 to 50 before 51.
                AddTabPage(builder, 3, LocalizationRESX.TabOverview, "./Images/Icons/DetailTabs/Overview.png", RenderOverviewByAssetGroup);
            }

            //Informace
            if (NodeDetailInfo.AssetType_AssetGroupID != AssetTypeModels._20_Abstract.AssetGroupID)
            {
                // Reached only for non-abstract asset groups, so abstract assets never get the
                // info or commercial tabs.
                if (RightsList != null && RightsList.Contains(197))
                {
                    AddTabPage(builder, 36, LocalizationRESX.TabAssetInfo, "./Images/Icons/DetailTabs/Info.png", RenderAssetInfo);
                }

                // The commercial tab needs both an active commercial licence module and right 87.
                if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Sadm_Commercial)?.IsActive == true)
                {
                    if (RightsList != null && RightsList.Contains(87))
                    {
                        AddTabPage(builder, 45, LocalizationRESX.TabAssetCommercial, "./Images/Icons/DetailTabs/Commercial.png", RenderCommercial);
                    }
                }
            }

            // The contract tab is gated by the contract licence module and right 101, whatever the
            // asset group.
            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Sadm_Contract)?.IsActive == true)
            {
                // Smlouvy
                if (RightsList != null && RightsList.Contains(101))
                {
                    AddTabPage(builder, 54, LocalizationRESX.TabContract, "./Images/Icons/DetailTabs/Contract.png", RenderContracts);
                }
            }

            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Sadm_LocalizationView)?.IsActive == true)
            {
                //Lokalizace
                if (RightsList != null && RightsList.Contains(201))
                {
                    // The localization and localization-history tabs share one licence check and
                    // one right, so they always appear together; 67 to 72 and 75 to 80 are used
                    // here, leaving 73 and 81 free for their content.
                    AddTabPage(builder, 67, LocalizationRESX.TabAssetLocalization, "./Images/Icons/DetailTabs/Localization.png", RenderLocalization);

                    //Skupiny logování historie
                    AddTabPage(builder, 75, LocalizationRESX.TabLogGroupHistory, "./Images/Icons/DetailTabs/Localization_History.png", RenderLocalizationHistory);
                }
            }
        }

        /// <summary>
        /// Uses six consecutive sequence numbers, from sequence to sequence + 5, so callers must
        /// not reuse any number in that range.
        /// </summary>
        private static void AddTabPage(RenderTreeBuilder builder, int sequence, string text, string iconUrl, RenderFragment content)
        {
            builder.OpenComponent<DxTabPage>(sequence);
            builder.AddComponentParameter(sequence + 1, "Text", text);
            builder.AddComponentParameter(sequence + 2, "TabIconUrl", iconUrl);
            builder.AddComponentParameter(sequence + 3, "CssClass", "tabPage");
            builder.AddComponentParameter(sequence + 4, "TabIconCssClass", "tabPageIcon");
            builder.AddAttribute(sequence + 5, "ChildContent", content);
            builder.CloseComponent();
        }

        /// <summary>
        /// Passes only NodeDetailInfo and the change-history writer, using three numbers from
        /// sequence to sequence + 2.
        /// </summary>
        private void AddAssetGroupComponent<TComponent>(RenderTreeBuilder builder, int sequence) where TComponent : IComponent
        {
            builder.OpenComponent<TComponent>(sequence);
            builder.AddComponentParameter(sequence + 1, "NodeDetailInfo", NodeDetailInfo);
            builder.AddComponentParameter(sequence + 2, "UserChangeHistory_Writer", UserChangeHistory_Writer);
            builder.CloseComponent();
        }

        private void RenderOverviewByAssetGroup(RenderTreeBuilder builder)
        {
            // The abstract group is checked first, so it wins even when a form designer is
            // configured.
            if (NodeDetailInfo.AssetType_AssetGroupID == AssetTypeModels._20_Abstract.AssetGroupID)
            {
                AddAssetGroupComponent<_01_TabOverviewByAssetGroup.Asset_20_Abstract>(builder, 9);
                return;
            }

            // When a designer list is present, it takes priority over the built-in overview for
            // each group.
            if (CurrentFormHostDesigner != null && CurrentFormHostDesigner.Count > 0)
            {
                builder.OpenComponent<_01_TabOverviewByAssetGroup.Asset_FormHostDesigner>(12);
                builder.AddComponentParameter(13, "NodeDetailInfo", NodeDetailInfo);
                builder.AddComponentParameter(14, "UserChangeHistory_Writer", UserChangeHistory_Writer);
                builder.AddComponentParameter(15, "DicUserDefInfosInfo", DicUserDefInfosInfo);
                builder.AddComponentParameter(16, "LstFormHostDesigner", CurrentFormHostDesigner);
                builder.CloseComponent();
                return;
            }

            // Each known asset group maps to its own overview component, each block spaced three
            // numbers apart to match AddAssetGroupComponent.
            switch (NodeDetailInfo.AssetType_AssetGroupID)
            {
                case AssetTypeModels._01_PCAndServer.AssetGroupID:
                    AddAssetGroupComponent<_01_TabOverviewByAssetGroup.Asset_01_PCAndServer>(builder, 17);
                    break;
                case AssetTypeModels._02_SNMP.AssetGroupID:
                    AddAssetGroupComponent<_01_TabOverviewByAssetGroup.Asset_02_SNMP>(builder, 20);
                    break;
                case AssetTypeModels._03_Unmanaged.AssetGroupID:
                    AddAssetGroupComponent<_01_TabOverviewByAssetGroup.Asset_03_Unmanaged>(builder, 23);
                    break;
                case AssetTypeModels._04_Managed.AssetGroupID:
                    AddAssetGroupComponent<_01_TabOverviewByAssetGroup.Asset_04_Managed>(builder, 26);
                    break;
                case AssetTypeModels._05_Mobile.AssetGroupID:
                    AddAssetGroupComponent<_01_TabOverviewByAssetGroup.Asset_05_Mobile>(builder, 29);
                    break;
                case AssetTypeModels._10_Chattel.AssetGroupID:
                    AddAssetGroupComponent<_01_TabOverviewByAssetGroup.Asset_10_Chattel>(builder, 32);
                    break;
                default:
                    // An unknown group ID gives an empty div instead of an overview.
                    builder.AddMarkupContent(35, "<div></div>");
                    break;
            }
        }

        private void RenderAssetInfo(RenderTreeBuilder builder)
        {
            // The info component gets the same two parameters as the group overviews.
            AddAssetGroupComponent<_02_TabInfo.AssetInfo>(builder, 42);
        }

        private void RenderCommercial(RenderTreeBuilder builder)
        {
            AddAssetGroupComponent<_03_TabCommercial.AssetCommercialData>(builder, 51);
        }

        /// <summary>
        /// Lists the contracts attached to the current asset, inside the shared grid wrapper.
        /// </summary>
        private void RenderContracts(RenderTreeBuilder builder)
        {
            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", DetailGridDivClass);
            builder.AddAttribute(62, "style", "overflow: hidden !important;");
            builder.OpenComponent<DRARIRA.AssetDesk.Contract.Components.ContractListOnTarget.ContractList>(63);
            // The asset's PKID identifies the target, and AssignRefType is always passed as 2 from
            // here.
            builder.AddComponentParameter(64, "AssignRefID", NodeDetailInfo.PKID);
            builder.AddComponentParameter(65, "AssignRefType", 2);
            builder.AddComponentParameter(66, "DxGridDivClass", gridDivClass);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderLocalization(RenderTreeBuilder builder)
        {
            // Only NodeDetailInfo is passed here; the localization view does not get the
            // change-history writer.
            builder.OpenComponent<_04_TabLocalization.AssetLocalization>(73);
            builder.AddComponentParameter(74, "NodeDetailInfo", NodeDetailInfo);
            builder.CloseComponent();
        }

        private void RenderLocalizationHistory(RenderTreeBuilder builder)
        {
            // Same wrapper as the contract tab, so the history grid is sized by the shared
            // detail-grid class.
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", DetailGridDivClass);
            builder.AddAttribute(83, "style", "overflow: hidden !important;");
            builder.OpenComponent<_05_TabLocalizationHistory.AssetLocalizationHistory>(84);
            builder.AddComponentParameter(85, "NodeDetailInfo", NodeDetailInfo);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
