/*
 * Renders a software detail view for one asset node as a large DevExpress tab strip with three
 * pages: BIOS, operating system and installed software. BuildRenderTree opens the DxTabs component
 * and adds each page through AddTabPage. AddTabPage receives the localized caption, an icon path
 * and a content method that builds that page's body. Each content method wraps a child detail
 * component in styled containers and passes it the NodeDetailInfo parameter, so all three pages
 * show the same node.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;

using DevExpress.Blazor;

using Blazored.LocalStorage;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Localization;

namespace AssetManagerUI.Shared.Components.Details.Asset.Software
{
    public class AssetSoftware : ComponentBase
    {
        /// <summary>
        /// The one data input for every tab. Each render hands its current value to whichever child
        /// detail component the page hosts.
        /// </summary>
        [Parameter]
        public NodeDetailData NodeDetailInfo { get; set; }
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private DictionaryHelper DBDictionary { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        private ILocalStorageService LocalStorage { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTabs>(0);
            builder.AddAttribute(1, "SizeMode", (SizeMode?)SizeMode.Large);
            // The lambda gets the builder DxTabs uses for its child content, so the tab pages are
            // written inside the tab strip and not beside it.
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(tabs =>
            {
                // The outer sequence numbers 0, 10 and 20 only need to differ per tab. The frames
                // inside each page are numbered inside their own region.
                AddTabPage(tabs, 0, AssetManagerUI.Resources.LocalizationRESX.TabSoftwareBios,
                    "./Images/Icons/DetailTabs/BIOS.png", BuildBiosContent);
                AddTabPage(tabs, 10, AssetManagerUI.Resources.LocalizationRESX.TabSoftwareOperatingSystem,
                    "./Images/Icons/DetailTabs/OperatingSystem.png", BuildOperatingSystemContent);
                AddTabPage(tabs, 20, AssetManagerUI.Resources.LocalizationRESX.TabSoftware,
                    "./Images/Icons/DetailTabs/Software.png", BuildSoftwareContent);
            }));
            // Closes the DxTabs opened above. Open and close calls on a RenderTreeBuilder must
            // balance or the render tree is invalid.
            builder.CloseComponent();
        }

        /// <summary>
        /// Shared helper so every tab page gets the same CSS classes and icon styling. Only the
        /// caption, icon and body change from tab to tab.
        /// </summary>
        private static void AddTabPage(RenderTreeBuilder builder, int sequence, string text, string iconUrl, RenderFragment content)
        {
            // The region gives each call its own sequence-number scope, so the fixed numbers 0 to
            // 5 below can repeat for every tab without clashing.
            builder.OpenRegion(sequence);
            builder.OpenComponent<DxTabPage>(0);
            builder.AddAttribute(1, "Text", text);
            builder.AddAttribute(2, "TabIconUrl", iconUrl);
            builder.AddAttribute(3, "CssClass", "tabPage");
            builder.AddAttribute(4, "TabIconCssClass", "tabPageIcon");
            // The content method group is converted to a RenderFragment, which DxTabPage calls
            // with its own builder when the page renders.
            builder.AddAttribute(5, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void BuildBiosContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-assetDetailHeight pt-4");
            builder.AddAttribute(2, "style", "overflow:auto");
            builder.OpenElement(3, "div");
            // Fixed 13rem label column and flexible value column, inside a scrolling container of
            // detail height.
            builder.AddAttribute(4, "class", "grid grid-cols-[13rem_1fr] gap-y-4 gap-x-12 py-4 px-12 w-full ronded-xl text-xl align-content-start");
            builder.OpenComponent<SW_Bios_Detail>(5);
            // Converted to FormDetailBaseData for this child. The operating-system tab passes
            // NodeDetailInfo unchanged.
            builder.AddAttribute(6, "DetailDataInfo", (FormDetailBaseData)NodeDetailInfo);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildOperatingSystemContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // Unlike the BIOS tab, this wraps the same scrolling two-column layout in an extra
            // two-row grid.
            builder.AddAttribute(1, "class", "grid grid-rows-2 gap-2 ronded-xl text-xl align-content-start h-assetDetailHeight");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "h-assetDetailHeight pt-4");
            builder.AddAttribute(4, "style", "overflow:auto");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "grid grid grid-cols-[13rem_1fr] gap-y-4 gap-x-12 py-4 px-12 w-full ronded-xl text-xl align-content-start");
            builder.OpenComponent<SW_OS_Detail>(7);
            builder.AddAttribute(8, "NodeDetailInfo", NodeDetailInfo);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildSoftwareContent(RenderTreeBuilder builder)
        {
            // No fixed-height scroll wrapper here. The child is only capped at the viewport height
            // by the inline max-height.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pt-4 px-7");
            builder.AddAttribute(2, "style", "max-height: 100vh !important;");
            builder.OpenComponent<SW_Software_Detail>(3);
            builder.AddAttribute(4, "DetailDataInfo", (FormDetailBaseData)NodeDetailInfo);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
