/*
 * Renders the detail view of one selected node as tabbed panels: a first tab whose caption and
 * body depend on the node's ConnectedNodeType, then a Reports tab that nests a second tab strip
 * holding a Standard Reports page. BuildRenderTree builds the outer DxTabs and passes its content
 * as a lambda. That lambda adds the node tab, whose body RenderDetail draws by picking one detail
 * component through RenderDetailForm, and then calls RenderReportsTab, whose inner content comes
 * from RenderStandardReportsTab. NodeDetailInfo feeds the caption, icon and detail form, while
 * GroupReportMenu is handed on to GroupReportContainer.
 */
using AntDesign;
using AntDesign.Internal;
using AntDesign.Select;
using AntDesign.TableModels;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.GroupReport;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Models;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.MasterData.Detail;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.IO.Compression;
using System.Net.Http;
using System.Text.Json;

namespace AssetManagerUI.Shared.Components.Details.MasterData
{
    /// <summary>
    /// Built entirely in code: each element and component is emitted through RenderTreeBuilder
    /// calls with explicit sequence numbers, which Blazor uses to match frames between renders.
    /// </summary>
    public class MasterData: ComponentBase
    {
        /// <summary>
        /// Used by both the Reports tab and the nested Standard Reports tab, so both show the same
        /// icon.
        /// </summary>
        private const string ReportIconUrl = "./Images/Icons/DetailTabs/Report.png";

        /// <summary>
        /// The node to show; when it is null the component renders nothing at all, not even the
        /// Reports tab.
        /// </summary>
        [Parameter]
        public DRARIRA.AssetDesk.Controls.Class.NodeDetailData NodeDetailInfo { get; set; }
        /// <summary>
        /// Passed as it is to GroupReportContainer; this class never reads or checks it, so a null
        /// list reaches the container unchanged.
        /// </summary>
        [Parameter]
        public List<GroupReportsMenu> GroupReportMenu { get; set; }

        [Inject] private IConfiguration _config { get; set; }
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
            // Returns early because every later step reads ConnectedNodeType or NodeIcon from the
            // node.
            if (NodeDetailInfo == null)
                return;

            // Stays empty when the node type matches no case below, giving a tab with no caption;
            // RenderDetail then draws an empty grid div for the same value.
            string txt = string.Empty;
            // This switch and the one in RenderDetail must list the same cases, so that, for
            // example, Room gets both the TabRoom caption and the DetailRoom body.
            switch ((ConnectedNodeType)NodeDetailInfo.ConnectedNodeType)
            {
                case ConnectedNodeType.Location:
                    txt = LocalizationRESX.TabLocation;
                    break;
                case ConnectedNodeType.Building:
                    txt = LocalizationRESX.TabBuilding;
                    break;
                case ConnectedNodeType.Floor:
                    txt = LocalizationRESX.TabFloor;
                    break;
                case ConnectedNodeType.Room:
                    txt = LocalizationRESX.TabRoom;
                    break;
                case ConnectedNodeType.Department:
                    txt = LocalizationRESX.TabDepartment;
                    break;
                case ConnectedNodeType.Employee:
                    txt = LocalizationRESX.TabEmployee;
                    break;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "rootDetail rounded-lg border");
            builder.OpenComponent<DxTabs>(2);
            builder.AddComponentParameter(3, "SizeMode", (DevExpress.Blazor.SizeMode?)DevExpress.Blazor.SizeMode.Large);
            // The lambda runs when DxTabs renders its child content, so txt and NodeDetailInfo are
            // captured here and read at that later point.
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<DxTabPage>(0);
                tabs.AddComponentParameter(1, "Text", txt);
                tabs.AddComponentParameter(2, "TabIconUrl", NodeDetailInfo.NodeIcon);
                tabs.AddComponentParameter(3, "CssClass", "tabPage");
                tabs.AddComponentParameter(4, "TabIconCssClass", "tabPageIcon");
                // The tab page invokes this method group to draw the node-specific form inside
                // itself.
                tabs.AddAttribute(5, "ChildContent", (RenderFragment)RenderDetail);
                tabs.CloseComponent();

                // Adds the Reports page to the same tabs builder right after the node page; its
                // sequence numbers start at 100, so they never collide with the 0 to 5 used above
                // in this fragment.
                RenderReportsTab(tabs);
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderDetail(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-full grid");
            // Each case uses its own base sequence (10, 20 and so on up to 60), so the diff never
            // lines up frames of two different detail types.
            switch ((ConnectedNodeType)NodeDetailInfo.ConnectedNodeType)
            {
                case ConnectedNodeType.Location:
                    RenderDetailForm<DetailLocation>(builder, 10);
                    break;
                case ConnectedNodeType.Building:
                    RenderDetailForm<DetailBuilding>(builder, 20);
                    break;
                case ConnectedNodeType.Floor:
                    RenderDetailForm<DetailFloor>(builder, 30);
                    break;
                case ConnectedNodeType.Room:
                    RenderDetailForm<DetailRoom>(builder, 40);
                    break;
                case ConnectedNodeType.Department:
                    RenderDetailForm<DetailDepartment>(builder, 50);
                    break;
                case ConnectedNodeType.Employee:
                    RenderDetailForm<DetailEmployee>(builder, 60);
                    break;
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence, sequence+1 and sequence+2 for the component and its two parameters; for
        /// Employee the base 60 gives 60, 61 and 62, so bases spaced by 10 never overlap. The
        /// parameter names are plain strings and must match [Parameter] properties on TDetail, or
        /// Blazor throws when it sets them.
        /// </summary>
        private void RenderDetailForm<TDetail>(RenderTreeBuilder builder, int sequence) where TDetail : IComponent
        {
            builder.OpenComponent<TDetail>(sequence);
            builder.AddComponentParameter(sequence + 1, "DetailDataInfo", NodeDetailInfo);
            builder.AddComponentParameter(sequence + 2, "DetailFormWithEditBtn", true);
            builder.CloseComponent();
        }

        private void RenderReportsTab(RenderTreeBuilder builder)
        {
            // Numbering starts at 100 because this runs inside the outer tab lambda after the node
            // page has used 0 to 5.
            builder.OpenComponent<DxTabPage>(100);
            builder.AddComponentParameter(101, "Text", LocalizationRESX.TabReports);
            builder.AddComponentParameter(102, "TabIconUrl", ReportIconUrl);
            builder.AddComponentParameter(103, "CssClass", "tabPage index__detail--header");
            builder.AddComponentParameter(104, "TabIconCssClass", "tabPageIcon");
            // The Reports page body is a second DxTabs strip, giving a tab-within-tab layout whose
            // only page comes from RenderStandardReportsTab.
            builder.AddAttribute(105, "ChildContent", (RenderFragment)(reports =>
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

        /// <summary>
        /// The inner DxTabs renders this as its child content, so numbering restarts at 0; the page
        /// body is a full-height div wrapping GroupReportContainer.
        /// </summary>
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
                content.AddAttribute(1, "class", "h-full");
                content.OpenComponent<GroupReportContainer>(2);
                content.AddComponentParameter(3, "GroupReportMenu", GroupReportMenu);
                content.CloseComponent();
                content.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
