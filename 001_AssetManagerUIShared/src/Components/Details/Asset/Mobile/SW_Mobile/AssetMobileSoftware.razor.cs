/*
 * Renders a mobile asset's software details as a large DevExpress tab strip, building the render
 * tree directly in C# rather than from Razor markup. The operating-system and apps tabs are always
 * shown. A third software-catalog tab is added only when the cascaded license reports that module
 * as active. Each tab hosts a child component and passes it the same DetailDataInfo, so all tabs
 * describe one object.
 */
using AssetManagerUI.Resources;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.LicenseManagement.Detail;
using DRARIRA.Controls.Classes;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.SW_Mobile
{
	public class AssetMobileSoftware : ComponentBase
	{
        /// <summary>
		/// Подробная информация об объекте
		/// </summary>
		[Parameter]
		public FormDetailBaseData DetailDataInfo { get; set; }
        /// <summary>
		/// Содержит сведения о полученной лицензии и ее модулях
		/// </summary>
		[CascadingParameter]
		public LicenseDataManagerAssetDesk LicenseData { get; set; }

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

		/// <summary>
		/// Each tab page is opened and closed on the nested "tabs" builder inside DxTabs'
		/// ChildContent, so every tab must be closed before the next one opens or the tree becomes
		/// malformed.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<DxTabs>(0);
			// The cast to a nullable SizeMode is there so the value's type matches the DxTabs
			// parameter, which is declared as nullable.
			builder.AddComponentParameter(1, nameof(DxTabs.SizeMode), (SizeMode?)SizeMode.Large);
			// The child content is a RenderFragment that Blazor calls while rendering DxTabs, so
			// the tab pages are produced inside that component's own render pass.
			builder.AddAttribute(2, nameof(DxTabs.ChildContent), (RenderFragment)(tabs =>
			{
				// Operating system tab
				tabs.OpenComponent<DxTabPage>(3);
				tabs.AddComponentParameter(4, nameof(DxTabPage.Text), LocalizationRESX.TabSoftwareOperatingSystem);
				tabs.AddComponentParameter(5, nameof(DxTabPage.TabIconUrl), "./Images/Icons/DetailTabs/OperatingSystem.png");
				tabs.AddComponentParameter(6, nameof(DxTabPage.CssClass), "tabPage");
				tabs.AddComponentParameter(7, nameof(DxTabPage.TabIconCssClass), "tabPageIcon");
				tabs.AddAttribute(8, nameof(DxTabPage.ChildContent), (RenderFragment)(content =>
				{
					content.OpenComponent<Mobile_OS.Mobile_OS>(9);
					// The parameter name comes from nameof(DetailDataInfo) on this class, so the
					// child must expose a parameter with the same name.
					content.AddComponentParameter(10, nameof(DetailDataInfo), DetailDataInfo);
					content.CloseComponent();
				}));
				tabs.CloseComponent();
				// Only whitespace text sits between the first and second tab pages; it adds no
				// visible content.
				tabs.AddMarkupContent(11, "\r\n\r\n    ");

				// Apps tab
				tabs.OpenComponent<DxTabPage>(12);
				tabs.AddComponentParameter(13, nameof(DxTabPage.Text), LocalizationRESX.TabSoftwareApps);
				tabs.AddComponentParameter(14, nameof(DxTabPage.TabIconUrl), "./Images/Icons/DetailTabs/App.png");
				tabs.AddComponentParameter(15, nameof(DxTabPage.CssClass), "tabPage");
				tabs.AddComponentParameter(16, nameof(DxTabPage.TabIconCssClass), "tabPageIcon");
				tabs.AddAttribute(17, nameof(DxTabPage.ChildContent), (RenderFragment)(content =>
				{
					content.OpenElement(18, "div");
					// Two nested divs wrap the apps list, setting the grid layout, padding and tab
					// height around the child component.
					content.AddAttribute(19, "class", "grid grid-rows-2 gap-2 p-2 ronded-xl text-xl align-content-start h-indexDetailTab");
					content.OpenElement(20, "div");
					content.AddAttribute(21, "class", "p-8 overflow-hidden");
					content.OpenComponent<Mobile_App>(22);
					content.AddComponentParameter(23, nameof(DetailDataInfo), DetailDataInfo);
					content.CloseComponent();
					content.CloseElement();
					content.CloseElement();
				}));
				tabs.CloseComponent();

				// Software catalog tab, only with an active catalog module
				if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.SoftwareCatalog)?.IsActive ?? false)
				{
					// LicenseData is null-checked, so a missing license or missing module counts
					// as inactive and no tab is rendered. The check is repeated on every render,
					// so the tab can appear or vanish as the cascaded license changes. Its
					// sequence numbers stay fixed whether or not the branch runs, which lets the
					// diff match its frames across renders.
					tabs.OpenComponent<DxTabPage>(24);
					tabs.AddComponentParameter(25, nameof(DxTabPage.Text), LocalizationRESX.TabSoftwareCatalog);
					tabs.AddComponentParameter(26, nameof(DxTabPage.TabIconUrl), "./Images/Icons/DetailTabs/Catalog.png");
					tabs.AddComponentParameter(27, nameof(DxTabPage.CssClass), "tabPage");
					tabs.AddComponentParameter(28, nameof(DxTabPage.TabIconCssClass), "tabPageIcon");
					tabs.AddAttribute(29, nameof(DxTabPage.ChildContent), (RenderFragment)(content =>
					{
						content.OpenElement(30, "div");
						content.AddAttribute(31, "class", "grid grid-rows-2 gap-2 p-2 ronded-xl text-xl align-content-start h-indexDetailTab");
						content.OpenElement(32, "div");
						content.AddAttribute(33, "class", "p-8 overflow-hidden");
						content.OpenComponent<SoftwareCatalogToObjectTreeListWithType>(34);
						// These parameter names are plain strings, so they must match the target
						// component's parameter names exactly or rendering fails.
						content.AddComponentParameter(35, "DetailDataInfo", DetailDataInfo);
						// The Mobile node type is passed so the catalog tree is scoped to mobile
						// objects.
						content.AddComponentParameter(36, "NodeType", ConnectedNodeType.Mobile);
						content.CloseComponent();
						content.CloseElement();
						content.CloseElement();
					}));
					tabs.CloseComponent();
				}
			}));
			builder.CloseComponent();
		}
    }
}
