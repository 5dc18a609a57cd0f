/*
 * Renders a panel that holds only reports: a scrollable, bordered div with one DxTabs strip whose
 * Reports tab nests a second DxTabs strip, and that strip's Standard Reports page hosts
 * GroupReportContainer. BuildRenderTree passes RenderReportsTab as the outer content, and
 * RenderReportsTab passes RenderStandardReportsTab as the inner content. GroupReportMenu travels
 * down unchanged to the container. A style block emitted after the panel defines the grc class
 * that the container's wrapper div uses.
 */
using DevExpress.Blazor;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Forms;
using AntDesign;
using AntDesign.Select;
using AntDesign.Internal;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using System.Text.Json;
using System.Net.Http;
using DRARIRA.AssetDesk.Controls.Controllers;
using System.Data.Common;
using DRARIRA.AssetDesk.API.Core;
using Microsoft.JSInterop;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.API.Core.Enums;
using System.IO.Compression;
using AntDesign.TableModels;
using Newtonsoft.Json;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.GroupReport;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;

namespace AssetManagerUI.Shared.Components.Details
{
    public class Root: ComponentBase
    {
        /// <summary>
        /// Used by both the Reports tab and the nested Standard Reports tab.
        /// </summary>
        private const string ReportIconUrl = "./Images/Icons/DetailTabs/Report.png";

        /// <summary>
        /// Defines grc as a full-width flex row that wraps its items, with small text; the
        /// !important flags let these declarations win over conflicting rules on the same div. It
        /// is emitted as raw markup, so it is not escaped.
        /// </summary>
        private const string GroupReportStyle =
            "<style>\r\n" +
            "    .grc {\r\n" +
            "        width: 100% !important;\r\n" +
            "        display: flex !important;\r\n" +
            "        flex-flow: row wrap !important;\r\n" +
            "        font-size: small;\r\n" +
            "    }\r\n" +
            "</style>";

        /// <summary>
        /// The rendering below never reads NodeInfo, so the panel is drawn even when it is null.
        /// </summary>
        [Parameter]
        public DRARIRA.AssetDesk.Controls.Class.NodeDetailData NodeInfo { get; set; }
        /// <summary>
        /// Passed unchanged to GroupReportContainer without any null check here.
        /// </summary>
        [Parameter]
        public List<GroupReportsMenu> GroupReportMenu { get; set; }

        [Inject] private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
        [Inject] private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic {  get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-full rounded-lg border");
            // Lets the outer div scroll when the nested tab strips grow taller than it.
            builder.AddAttribute(2, "style", "overflow:auto");
            builder.OpenComponent<DxTabs>(3);
            builder.AddComponentParameter(4, "SizeMode", (DevExpress.Blazor.SizeMode?)DevExpress.Blazor.SizeMode.Large);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderReportsTab);
            builder.CloseComponent();
            builder.CloseElement();
            // Added after the div closes, so the style element is a sibling of the panel rather
            // than inside it; sequence 6 follows the 0 to 5 used above. Browsers apply a style
            // element to the whole document, so the rule still reaches the grc div deeper in the
            // tree.
            builder.AddMarkupContent(6, GroupReportStyle);
        }

        private void RenderReportsTab(RenderTreeBuilder builder)
        {
            // The outer DxTabs renders this as its child content, so numbering starts at 0; this
            // is the only page in that strip.
            builder.OpenComponent<DxTabPage>(0);
            builder.AddComponentParameter(1, "Text", LocalizationRESX.TabReports);
            builder.AddComponentParameter(2, "TabIconUrl", ReportIconUrl);
            builder.AddComponentParameter(3, "CssClass", "tabPage");
            builder.AddComponentParameter(4, "TabIconCssClass", "tabPageIcon");
            // The Reports page body is a second tab strip whose single page comes from
            // RenderStandardReportsTab.
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(reports =>
            {
                reports.OpenElement(0, "div");
                reports.AddAttribute(1, "class", "h-full grid");
                reports.OpenComponent<DxTabs>(2);
                reports.AddComponentParameter(3, "SizeMode", (DevExpress.Blazor.SizeMode?)DevExpress.Blazor.SizeMode.Large);
                reports.AddAttribute(4, "ChildContent", (RenderFragment)RenderStandardReportsTab);
                reports.CloseComponent();
                reports.CloseElement();
            }));
            builder.CloseComponent();
        }

        private void RenderStandardReportsTab(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTabPage>(0);
            builder.AddComponentParameter(1, "Text", LocalizationRESX.TabStandardReports);
            builder.AddComponentParameter(2, "TabIconUrl", ReportIconUrl);
            builder.AddComponentParameter(3, "CssClass", "tabPage");
            builder.AddComponentParameter(4, "TabIconCssClass", "tabPageIcon");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(0, "div");
                // The grc class picks up the wrapping flex layout from GroupReportStyle, which is
                // the only difference from the matching standard-reports page in MasterData, where
                // the div is plain h-full.
                content.AddAttribute(1, "class", "grc h-full");
                content.OpenComponent<GroupReportContainer>(2);
                content.AddComponentParameter(3, "GroupReportMenu", GroupReportMenu);
                content.CloseComponent();
                content.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
