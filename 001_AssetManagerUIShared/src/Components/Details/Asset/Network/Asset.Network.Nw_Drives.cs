/*
 * Shows an asset's network drive connections in a report grid. It does not fetch rows itself.
 * Instead it builds a GridSetting holding the request path NWConnection/GetByAssetId/{PKID} and a
 * column callback, and the grid component consumes both. Building is gated by the shared
 * DetailDataInfo.LstNotReload list: initialization removes this type's name, and the first
 * parameter set adds it and builds the settings. Until then, only the style block renders.
 */
namespace AssetManagerUI.Shared.Components.Details.Asset.Network;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;

public class Nw_Drives : ComponentBase
{
	[Parameter]
	public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; }
	/// <summary>
	/// Stays null until the first gated parameter set, and BuildRenderTree draws the grid only once
	/// it is assigned.
	/// </summary>
	GridSetting gridSetting;

	/// <summary>
	/// Emitted after the grid on every render. It forces visible overflow on the grid's
	/// scroll-viewer classes and lets the large grid stretch to the available width and height.
	/// </summary>
	const string GridScrollStyle = "<style>\r\n    /* Scrollbar Anpassung */\r\n    .dxbl-scroll-viewer > .dxbl-scroll-viewer-content,\r\n    .dxbl-scroll-viewer,\r\n    .dxbl-scroll-viewer-content {\r\n        overflow: visible !important;\r\n    }\r\n\r\n    .dxbl-scroll-viewer {\r\n        width: fit-content !important;\r\n    }\r\n\r\n    .dxbl-grid.dxbl-lg {\r\n        overflow: unset !important;\r\n        min-width: -webkit-fill-available !important;\r\n        min-width: -moz-available !important;\r\n        min-width: fill-available !important;\r\n        min-height: -webkit-fill-available !important;\r\n        min-height: -moz-available !important;\r\n        min-height: fill-available !important;\r\n    }\r\n</style>";

	protected override async Task OnInitializedAsync()
	{
		// Clearing the marker here means a new instance builds its settings once, even when an
		// older instance left its name behind.
		if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
		{
			DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
		}
		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		if (DetailDataInfo == null)
		{
			return;
		}
		if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
		{
			return;
		}
		// Set before the work, so later parameter sets keep the settings built for the first PKID
		// seen until a new instance is initialized.
		DetailDataInfo.LstNotReload.Add(this.GetType().Name);
		try
		{
			// The settings are assigned inside a thread-pool task. The render that follows
			// completion of OnParametersSetAsync sees the new value.
			await Task.Run(() =>
			{
				if (DetailDataInfo == null)
				{
					return;
				}
				// For example, with PKID 42 the grid is pointed at NWConnection/GetByAssetId/42.
				gridSetting = new GridSetting()
				{
					Name = "NWDrivesReport",
					Caption = LocalizationRESX.TabNetworkkNetDrives,
					GridUISettingID = 150,
					RequestUri = $"NWConnection/GetByAssetId/{DetailDataInfo.PKID}",
					OnCreateColumnSetting = CreateColumnSetting,
					OpenTreeBtn = false
				};
			});
		}
		catch (Exception ex)
		{
			AssetManagerUI.Logging.LogToFileManager.LOGFILE._LogToFile(ex);
		}
	}

	/// <summary>
	/// The grid calls this with its row dictionaries and optional column type codes. It returns the
	/// column list after mapping four row keys to localized headers.
	/// </summary>
	List<GridColumnSetting>? CreateColumnSetting(List<Dictionary<string, dynamic?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
	{
		GridColumnSettingList gridColumnList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
		// Each Add pairs a key from the row data with the caption shown for it.
		gridColumnList.Add("LocalName", LocalizationDetailRESX.DriveLetter);
		gridColumnList.Add("RemoteName", LocalizationDetailRESX.UNCPath);
		gridColumnList.Add("ProviderName", LocalizationDetailRESX.Network);
		gridColumnList.Add("UserName", LocalizationDetailRESX.User);
		return gridColumnList.LstGridColumnSetting;
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// With DetailDataInfo null or the gate not yet passed, nothing but the style markup is
		// produced.
		if (gridSetting != null)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "max-h-assetDetailMax grid grid-rows-[5rem_1fr_5rem] p-2 pt-8 py-4 px-10 gap-x-12 gap-y-3 w-full ronded-xl text-xl align-content-start");
			builder.AddAttribute(4, "style", "overflow:overlay !important;");
			// NWConnectionIOModel is the row type the grid works with.
			builder.OpenComponent<DRARIRADxReportGridTValue<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.NWConnectionIOModel>>(5);
			builder.AddComponentParameter(6, "GridSet", gridSetting);
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
		}
		// The sequence number stays fixed outside the branch, so the diff matches this markup
		// whether or not the grid was rendered.
		builder.AddMarkupContent(7, GridScrollStyle);
	}

	#region Inject
	[Inject]
	DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
	[Inject]
	DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
	[Inject]
	DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
	[Inject]
	NavigationManager Navigation { get; set; }
	[Inject]
	private IJSRuntime JsRuntime { get; set; }
	[Inject]
	DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
	[Inject]
	Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
	[Inject]
	HttpClient httpClient { get; set; }

	[Inject]
	Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
	[Inject]
	Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
	#endregion Inject
}
