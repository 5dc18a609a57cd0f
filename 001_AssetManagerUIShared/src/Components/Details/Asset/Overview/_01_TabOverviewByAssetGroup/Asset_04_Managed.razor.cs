/*
 * Shows the managed-asset fields of the node in NodeDetailInfo as a four-column form and lets a
 * user with edit rights change and save them. OnParametersSetAsync loads the record from the API
 * once per entry of the component's type name in NodeDetailInfo.LstNotReload, and keeps a working
 * copy plus a deep-cloned snapshot. BuildRenderTree binds every input to the working copy; the
 * inputs are read-only until Edit_Click turns IsReadOnly off. Store saves only when the two copies
 * differ, then records change history and takes a new snapshot, and Cancel_Click restores the
 * working copy from the snapshot. Both load and save clear the stored access token and force a
 * login redirect when the API answers Unauthorized.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup;

/// <summary>
/// The markup is written by hand in BuildRenderTree, so the helpers below own the sequence numbers
/// and bindings.
/// </summary>
public class Asset_04_Managed : ComponentBase
{
    #region Global Classes

    /// <summary>
    /// Filled by the component reference capture at the end of BuildRenderTree; it stays null until
    /// the first render has finished.
    /// </summary>
    private Report_History_PopUp report_History_PopUp;

    /// <summary>
    /// Shared with sibling detail components; its LstNotReload list decides whether this component
    /// fetches data again.
    /// </summary>
    [Parameter] public NodeDetailData? NodeDetailInfo { get; set; } = null!;

    [Parameter] public UserChangeHistoryWriter? UserChangeHistory_Writer { get; set; }

    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;

    [Inject] private DictionaryHelper DBDictionary { get; set; } = null!;

    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

    [Inject] private NavigationManager Navigation { get; set; } = null!;

    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;

    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

    [Inject] private ILocalStorageService LocalStorage { get; set; } = null!;

    [Inject] private HttpClient httpClient { get; set; } = null!;

    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }

    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    /// <summary>
    /// Working copy that the inputs write into; BuildRenderTree replaces a null value and null
    /// sub-objects with empty instances so that the bindings can dereference them.
    /// </summary>
    private ManagedAssetIOModel ManagedInfo { get; set; }
    /// <summary>
    /// Deep-cloned snapshot of the last loaded or saved state, used both to detect changes in Store
    /// and to restore on Cancel.
    /// </summary>
    private ManagedAssetIOModel ManagedOriginalInfo { get; set; }

    #endregion

    #region Global Filters

    /// <summary>
    /// Cascaded right IDs; CheckRights reads them, and loading waits until this list is non-null.
    /// </summary>
    [CascadingParameter]
    public List<int> RightsList { get; set; }

    #endregion

    #region Components

    #endregion

    #region Variable

    /// <summary>
    /// Both rights default to true, so the form renders before CheckRights has run and narrowed
    /// them.
    /// </summary>
    public bool Right_Readable { get; set; } = true;
    public bool Right_Editable { get; set; } = true;

    #endregion

    #region Boosleans

    /// <summary>
    /// Controls the Edit and history buttons; it is turned off in demo mode and while editing.
    /// </summary>
    private bool ShowBtnEdit { get; set; } = false;
    /// <summary>
    /// Passed to every input as ReadOnly; Save and Cancel render only when this is false.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;

    #endregion

    #region Procedures

    /// <summary>
    /// Removing the type name here means the first OnParametersSetAsync after a new instance is
    /// created always loads, even if an earlier instance left its marker in the shared list.
    /// </summary>
    protected override Task OnInitializedAsync()
    {
        if (NodeDetailInfo != null)
        {
            if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
            }
        }
        return base.OnInitializedAsync();
    }

    /// <summary>
    /// Runs on every parameter update, but the LstNotReload marker limits the fetch to the first
    /// call with both NodeDetailInfo and RightsList present; later calls return without work until
    /// the marker is removed again.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (NodeDetailInfo != null)
        {
            if (RightsList != null)
            {
                if (!NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    // The marker is added before the await so that a second parameter update
                    // arriving during the request does not start another load.
                    NodeDetailInfo.LstNotReload.Add(this.GetType().Name);
					// In demo mode the Edit button stays hidden, so the form can only be viewed.
					ShowBtnEdit = NodeDetailInfo.DemoMode == false;
					await CheckRights();
                    IsReadOnly = true;

                    // The GET is not awaited here; the pending task goes to the factory's
                    // GetFromJsonAsync, and the same task is passed to ShowError on failure.
                    var client = await apiHttpClient.GetAuthenticatedClient(false);

                    //Filling with data
                    var response = client.GetAsync($"asset/GetManagedInfo/{ NodeDetailInfo.PKID}");
					JsonResponse<List<ManagedAssetIOModel>?>? responseObj = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<ManagedAssetIOModel>?>?>(response);
                    if (responseObj?.IsSuccess == true)
                    {
                        // The endpoint returns a list, and only its first element is shown.
                        ManagedInfo = responseObj.Data?.FirstOrDefault();
                        // The snapshot has to be a separate deep copy, or the edits bound to
                        // ManagedInfo would also change it and Store would see no difference.
                        ManagedOriginalInfo = ManagedInfo.DeepClone();
                       
                    }
                    else
                    {
                        // An Unauthorized answer removes accessToken from browser localStorage
                        // through JS interop, then forces a full page load of the login redirect.
                        if (responseObj != null && responseObj.ErrorCode == DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            IsReadOnly = true;
                            await PopupMessageBox.ShowError(response, responseObj?.Message);
                        }
                    }
                }
            }
        }
    }

	/// <summary>
	/// Unlocks the inputs and swaps the Edit/history buttons for Save/Cancel on the next render.
	/// </summary>
	private void Edit_Click()
    {
        IsReadOnly = false;
        ShowBtnEdit = false;
        
    }

    /// <summary>
    /// Restores from a fresh clone rather than the snapshot itself, so that later edits cannot
    /// change the snapshot.
    /// </summary>
    private void Cancel_Click()
    {
        IsReadOnly = true;
        ShowBtnEdit = NodeDetailInfo != null && NodeDetailInfo.DemoMode == false;
        ManagedInfo = ManagedOriginalInfo.DeepClone();
       
    }

    /// <summary>
    /// Cascaded callback used to show the saved-data toast after a successful Store.
    /// </summary>
    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// Returns Success after a saved change, Error when the API call fails, and
    /// ErrorOrNothingToChange when the helper finds no changed property; each path leaves edit
    /// mode.
    /// </summary>
    private async Task<TypeOfStoreResult> Store()
    {
        if (DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper.DataIsChangedHelper.HasPropItemChanged(ManagedInfo, ManagedOriginalInfo))
        {
			//Save data
			var client = await apiHttpClient.GetAuthenticatedClient(false);

			// Sends the whole working copy, not only the changed fields.
			var response = client.PutAsJsonAsync("Asset/StoreManagedInfo", ManagedInfo);

			JsonResponse? responseObj = await apiHttpClient.GetFromJsonAsync<JsonResponse?>(response);

			if (responseObj?.IsSuccess == true)
			{
				// The history writer gets both the new and the old copy, so it must run before the
				// snapshot is replaced below.
				if (UserChangeHistory_Writer != null) await UserChangeHistory_Writer.Store(ManagedInfo, ManagedOriginalInfo, TypeOfUserChangeHistoryHistoryEventType.Edit);
				
				await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
				{
					ShowSavedDataSuccess = true
				});

				// A change of name or type forces a full reload of the tree node's route, for
				// example AssetName "PC-01" changed to "PC-02" with TreeNodeID 5 navigates to
				// "/5"; other fields are only updated in place.
				if (ManagedOriginalInfo?.BaseInfo?.AssetName != ManagedInfo?.BaseInfo?.AssetName ||
					ManagedOriginalInfo?.BaseInfo?.AssetTypeID != ManagedInfo?.BaseInfo?.AssetTypeID)
				{
					if (NodeDetailInfo?.TreeNodeID != null)
					{
						var _Path = $"/{NodeDetailInfo?.TreeNodeID}";
						Navigation.NavigateTo(_Path, true);
					}
				}

				IsReadOnly = true;
                ShowBtnEdit = NodeDetailInfo != null && NodeDetailInfo.DemoMode == false;
				// The saved state becomes the new baseline, so a second Save without edits returns
				// ErrorOrNothingToChange.
				ManagedOriginalInfo = ManagedInfo.DeepClone();
				return TypeOfStoreResult.Success;
			}
			else
			{
				if (responseObj != null && responseObj.ErrorCode == DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.Unauthorized)
				{
					await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
					Navigation.NavigateTo("/redirectToLogin", true);
				}
				else
				{
					// On a failed save the form returns to read-only, but the unsaved values stay
					// in ManagedInfo until Cancel or a reload.
					ShowBtnEdit = NodeDetailInfo != null && NodeDetailInfo.DemoMode == false;
					IsReadOnly = true;
					await PopupMessageBox.ShowError(response, responseObj?.Message);
				}

				return TypeOfStoreResult.Error;
			}
		}
		else
		{
			IsReadOnly = true;
			ShowBtnEdit = NodeDetailInfo != null && NodeDetailInfo.DemoMode == false;
			return TypeOfStoreResult.ErrorOrNothingToChange;
		}

		
	}

	/// <summary>
	/// Keeps the type's display name in step with the ID picked in the combo box; a null selection
	/// clears the name.
	/// </summary>
	private void OnSelectedAssetTypeItemChanged(AssetTypeSelectListItem assettype)
	{
		if (ManagedInfo?.BaseInfo != null)
		{
			ManagedInfo.BaseInfo.AssetType_Name = assettype?.AssetTypeName;
		}
	}

    #endregion

    #region Rights

    /// <summary>
    /// Right 23 grants editing only when the node carries no object right or carries FullControl,
    /// and right 196 alone grants reading. With a null list both rights are off and the form body
    /// is not rendered.
    /// </summary>
    private Task CheckRights()
    {
        if (RightsList == null)
        {
            Right_Editable = false;
            Right_Readable = false;
            return Task.CompletedTask;
        }

        Right_Editable = RightsList.Contains(23) && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo.ObjectRight == ObjectRightOpts.FullControl);

        Right_Readable = RightsList.Contains(196);

        return Task.CompletedTask;
    }

    #endregion

    #region History

    /// <summary>
    /// Opens the change-history popup for this asset, limited to the Managed history type; nothing
    /// happens before data exists or before the popup reference has been captured.
    /// </summary>
    private async Task OpenHistory()
    {
        if (ManagedInfo != null)
        {
            string AssetName = ManagedInfo?.BaseInfo?.AssetName;
            long? AssetID = ManagedInfo?.BaseInfo?.AssetID;

            if (report_History_PopUp != null)
            {
                await report_History_PopUp.ShowPopup(AssetID, new List<TypeOfUserChangeHistory>() { TypeOfUserChangeHistory.Managed }, AssetName);
            }
        }
    }

    #endregion

    #region Razor

    /// <summary>
    /// Runs before the data arrives as well, so the empty placeholder objects created below render
    /// an empty form until the loaded record replaces them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (ManagedInfo == null)
        {
            ManagedInfo = new ManagedAssetIOModel();
        }

        if (ManagedInfo.BaseInfo == null)
        {
            ManagedInfo.BaseInfo = new();
        }

        if (ManagedInfo.AssetScannedInfo == null)
        {
            ManagedInfo.AssetScannedInfo = new();
        }

        if (ManagedInfo.AssetMobileInfo == null)
        {
            ManagedInfo.AssetMobileInfo = new();
        }

        if (ManagedInfo.AssetMonitorInfo == null)
        {
            ManagedInfo.AssetMonitorInfo = new();
        }

        if (ManagedInfo.AssetNetworkInfo == null)
        {
            ManagedInfo.AssetNetworkInfo = new();
        }

        if (ManagedInfo.AssetCommercialInfo == null)
        {
            ManagedInfo.AssetCommercialInfo = new();
        }

        // Without the read right only the history popup below is rendered.
        if (Right_Readable)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");
            __builder.OpenElement(2, "div");
            // Four grid columns hold caption/field pairs, two pairs per row, so each field below
            // fills the next free cell in reading order.
            __builder.AddAttribute(3, "class", "max-h-assetDetailMax min-h-assetDetailMin grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
            __builder.AddAttribute(4, "style", "overflow:auto");

            // Sequence numbers step by 10 per field because the helpers use up to nine offsets,
            // for example AddNumeric at 180 uses 180 to 189; they must stay fixed in the code for
            // the renderer's diffing.
            AddCaption(__builder, 10, "Managed-OutAt", LocalizationDetailRESX.OutAt);
            __builder.OpenComponent<DRARIRADatePicker<DateTime?>>(20);
            __builder.AddComponentParameter(21, "Id", "Managed-OutAt");
            __builder.AddComponentParameter(22, "ReadOnly", IsReadOnly);
            __builder.AddComponentParameter(23, "Value", ManagedInfo.AssetCommercialInfo.OutAt);
            __builder.AddComponentParameter(24, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ManagedInfo.AssetCommercialInfo.OutAt = value));
            __builder.AddComponentParameter(25, "ValueExpression", (Expression<Func<DateTime?>>)(() => ManagedInfo.AssetCommercialInfo.OutAt));
            __builder.CloseComponent();

            // Two empty labels fill the right-hand caption and field cells, so OutAt stands alone
            // on its row.
            __builder.AddMarkupContent(30, "<label class=\"font-medium my-auto\" for=\"Managed-placeholder\"></label>\r\n            <label></label>");

            AddCaption(__builder, 40, "Managed-assetName", LocalizationDetailRESX.AssetName);
            AddTextBox(__builder, 50, "Managed-assetName", ManagedInfo.BaseInfo.AssetName, value => ManagedInfo.BaseInfo.AssetName = value, () => ManagedInfo.BaseInfo.AssetName);

            AddCaption(__builder, 60, "Managed-assetType", LocalizationDetailRESX.AssetType);
            // The combo box binds through MyValue and MyValueChanged, and the chosen item is also
            // passed to OnSelectedAssetTypeItemChanged to copy the type name.
            __builder.OpenComponent<DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization.DRARIRAComboBoxAssetType>(70);
            __builder.AddComponentParameter(71, "ValueExpression", (Expression<Func<int?>>)(() => ManagedInfo.BaseInfo.AssetTypeID));
            // Offers only the types of the asset's current asset group.
            __builder.AddComponentParameter(72, "AssetGroupID", ManagedInfo.BaseInfo.AssetType_AssetGroupID);
            __builder.AddComponentParameter(73, "Id", "Managed-assetType");
            __builder.AddComponentParameter(74, "ReadOnly", IsReadOnly);
            __builder.AddComponentParameter(75, "MySelectedItemChanged", EventCallback.Factory.Create<AssetTypeSelectListItem>(this, OnSelectedAssetTypeItemChanged));
            __builder.AddComponentParameter(76, "MyValue", ManagedInfo.BaseInfo.AssetTypeID);
            __builder.AddComponentParameter(77, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => ManagedInfo.BaseInfo.AssetTypeID = value));
            __builder.CloseComponent();

            AddCaption(__builder, 80, "Managed-model", LocalizationDetailRESX.Model);
            AddTextBox(__builder, 90, "Managed-model", ManagedInfo.BaseInfo.Model, value => ManagedInfo.BaseInfo.Model = value, () => ManagedInfo.BaseInfo.Model);

            __builder.AddMarkupContent(100, "<label class=\"font-medium my-auto\" for=\"Managed-placeholder\"></label>\r\n            <label></label>");

            AddCaption(__builder, 110, "Managed-manufacturer", LocalizationDetailRESX.Manufacturer);
            AddTextBox(__builder, 120, "Managed-manufacturer", ManagedInfo.BaseInfo.Manufacturer, value => ManagedInfo.BaseInfo.Manufacturer = value, () => ManagedInfo.BaseInfo.Manufacturer);

            AddCaption(__builder, 130, "Managed-os", LocalizationDetailRESX.OS);
            AddTextBox(__builder, 140, "Managed-os", ManagedInfo.AssetScannedInfo.OS, value => ManagedInfo.AssetScannedInfo.OS = value, () => ManagedInfo.AssetScannedInfo.OS);

            AddCaption(__builder, 150, "Managed-dimension", LocalizationDetailRESX.Dimension);
            AddTextBox(__builder, 160, "Managed-dimension", ManagedInfo.AssetMonitorInfo.Dimension, value => ManagedInfo.AssetMonitorInfo.Dimension = value, () => ManagedInfo.AssetMonitorInfo.Dimension);

            AddCaption(__builder, 170, "Managed-physmem", LocalizationDetailRESX.PhysMem);
            AddNumeric(__builder, 180, "Managed-physmem", ManagedInfo.AssetScannedInfo.PhysMem, value => ManagedInfo.AssetScannedInfo.PhysMem = value, () => ManagedInfo.AssetScannedInfo.PhysMem);

            AddCaption(__builder, 190, "Managed-resolution", LocalizationDetailRESX.Resolution);
            AddTextBox(__builder, 200, "Managed-resolution", ManagedInfo.AssetMonitorInfo.Resolution, value => ManagedInfo.AssetMonitorInfo.Resolution = value, () => ManagedInfo.AssetMonitorInfo.Resolution);

            AddCaption(__builder, 210, "Managed-description", LocalizationDetailRESX.Description);
            AddTextBox(__builder, 220, "Managed-description", ManagedInfo.BaseInfo.Description, value => ManagedInfo.BaseInfo.Description = value, () => ManagedInfo.BaseInfo.Description);

            AddCaption(__builder, 230, "Managed-IPAddress", LocalizationDetailRESX.IPAddress);
            AddTextBox(__builder, 240, "Managed-ipAddress", ManagedInfo.AssetNetworkInfo.IPAddress, value => ManagedInfo.AssetNetworkInfo.IPAddress = value, () => ManagedInfo.AssetNetworkInfo.IPAddress);

            AddCaption(__builder, 250, "Managed-serialNo", LocalizationDetailRESX.SerialNo);
            AddTextBox(__builder, 260, "Managed-serialNo", ManagedInfo.BaseInfo.SerialNo, value => ManagedInfo.BaseInfo.SerialNo = value, () => ManagedInfo.BaseInfo.SerialNo);

            // Reuses the PhysMem caption with a different suffix, giving a caption such as PhysMem
            // followed by " internal:".
            AddCaption(__builder, 270, "Managed-internalmemory", LocalizationDetailRESX.PhysMem, " internal:");
            AddNumeric(__builder, 280, "Managed-internalmemory", ManagedInfo.AssetMobileInfo.InternalMemory, value => ManagedInfo.AssetMobileInfo.InternalMemory = value, () => ManagedInfo.AssetMobileInfo.InternalMemory);

            AddCaption(__builder, 290, "Managed-bios", LocalizationDetailRESX.PROM);
            AddTextBox(__builder, 300, "Managed-bios", ManagedInfo.AssetScannedInfo.PROM, value => ManagedInfo.AssetScannedInfo.PROM = value, () => ManagedInfo.AssetScannedInfo.PROM);

            AddCaption(__builder, 310, "Managed-externalmemory", LocalizationDetailRESX.PhysMem, " external:");
            AddNumeric(__builder, 320, "Managed-externalmemory", ManagedInfo.AssetMobileInfo.ExternalMemory, value => ManagedInfo.AssetMobileInfo.ExternalMemory = value, () => ManagedInfo.AssetMobileInfo.ExternalMemory);

            AddCaption(__builder, 330, "Managed-cpuname", LocalizationDetailRESX.CPUName);
            AddTextBox(__builder, 340, "Managed-cpuname", ManagedInfo.AssetScannedInfo.CPUName, value => ManagedInfo.AssetScannedInfo.CPUName = value, () => ManagedInfo.AssetScannedInfo.CPUName);

            // The caption gets a top margin instead of vertical centering because the memo beside
            // it spans two grid rows.
            AddCaption(__builder, 350, "Managed-configuration", LocalizationDetailRESX.Configuration, ":", "font-medium mt-4");
            __builder.OpenElement(360, "div");
            __builder.AddAttribute(361, "class", "row-span-2");
            __builder.OpenComponent<DRARIRAMemoEdit>(362);
            __builder.AddComponentParameter(363, "Rows", 3);
            __builder.AddComponentParameter(364, "Id", "Managed-configuration");
            __builder.AddComponentParameter(365, "ReadOnly", IsReadOnly);
            __builder.AddComponentParameter(366, "Text", ManagedInfo.AssetMonitorInfo.Configuration);
            __builder.AddComponentParameter(367, "TextChanged", EventCallback.Factory.Create<string>(this, value => ManagedInfo.AssetMonitorInfo.Configuration = value));
            __builder.AddComponentParameter(368, "TextExpression", (Expression<Func<string>>)(() => ManagedInfo.AssetMonitorInfo.Configuration));
            __builder.CloseComponent();
            __builder.CloseElement();

            AddCaption(__builder, 370, "Managed-powerMngmt", LocalizationDetailRESX.PowerManagement);
            AddTextBox(__builder, 380, "Managed-powerMngmt", ManagedInfo.AssetMonitorInfo.PowerMngmt, value => ManagedInfo.AssetMonitorInfo.PowerMngmt = value, () => ManagedInfo.AssetMonitorInfo.PowerMngmt);

            __builder.CloseElement();

            // Button bar under the scrolling grid; Edit/history and Save/Cancel are never shown
            // together, because Edit_Click clears ShowBtnEdit while it clears IsReadOnly.
            __builder.OpenElement(400, "div");
            __builder.AddAttribute(401, "class", "flex px-10 pb-6");

            // The object-right check repeats the one in CheckRights, so the buttons also need
            // ShowBtnEdit, which is off in demo mode and while editing.
            if (ShowBtnEdit && Right_Editable && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo.ObjectRight == ObjectRightOpts.FullControl))
            {
                __builder.OpenElement(410, "div");
                __builder.AddAttribute(411, "class", "flex gap-x-6");
                AddButton(__builder, 420, "fcsbtn-green rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click), AssetManagerUI.Resources.LocalizationRESX.Edit);
                AddButton(__builder, 430, "fcsbtn-secondary rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OpenHistory)), AssetManagerUI.Resources.LocalizationRESX.ChangeHistory, "width: fit-content !important;");
                __builder.CloseElement();
            }

            if (IsReadOnly == false)
            {
                __builder.OpenElement(440, "div");
                __builder.AddAttribute(441, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                AddButton(__builder, 450, "fcsbtn-green rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Store)), AssetManagerUI.Resources.LocalizationRESX.Save);
                AddButton(__builder, 460, "fcsbtn-secondary rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click), AssetManagerUI.Resources.LocalizationRESX.Cancel);
                __builder.CloseElement();
            }

            __builder.CloseElement();
            __builder.CloseElement();
        }

        // Rendered outside the rights check so that the reference exists for OpenHistory whenever
        // the component has rendered.
        __builder.OpenComponent<Report_History_PopUp>(500);
        __builder.AddComponentReferenceCapture(501, value => report_History_PopUp = (Report_History_PopUp)value);
        __builder.CloseComponent();
    }

    /// <summary>
    /// Emits a label tied to the input's id, with the caption and suffix added as separate content
    /// frames; it uses sequence to sequence+4.
    /// </summary>
    private static void AddCaption(RenderTreeBuilder builder, int sequence, string forId, string caption, string suffix = ":", string cssClass = "font-medium my-auto")
    {
        builder.OpenElement(sequence, "label");
        builder.AddAttribute(sequence + 1, "class", cssClass);
        builder.AddAttribute(sequence + 2, "for", forId);
        builder.AddContent(sequence + 3, caption);
        builder.AddContent(sequence + 4, suffix);
        builder.CloseElement();
    }

    /// <summary>
    /// Binds a text box to one string property through the setter lambda and the expression; it
    /// uses sequence to sequence+5, and ReadOnly follows the current IsReadOnly.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, string? text, Action<string> textChanged, Expression<Func<string>> textExpression)
    {
        builder.OpenComponent<DRARIRATextBox>(sequence);
        builder.AddComponentParameter(sequence + 1, "Id", id);
        builder.AddComponentParameter(sequence + 2, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(sequence + 3, "Text", text);
        builder.AddComponentParameter(sequence + 4, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
        builder.AddComponentParameter(sequence + 5, "TextExpression", textExpression);
        builder.CloseComponent();
    }

    /// <summary>
    /// Places the numeric editor and a fixed "MB" unit label in a two-column cell; it uses sequence
    /// to sequence+9, so callers must leave gaps of at least 10.
    /// </summary>
    private void AddNumeric(RenderTreeBuilder builder, int sequence, string id, int? value, Action<int?> valueChanged, Expression<Func<int?>> valueExpression)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
        builder.OpenComponent<DRARIRANumeric<int?>>(sequence + 2);
        builder.AddComponentParameter(sequence + 3, "Id", id);
        builder.AddComponentParameter(sequence + 4, "Placeholder", "0");
        builder.AddComponentParameter(sequence + 5, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(sequence + 6, "Value", value);
        builder.AddComponentParameter(sequence + 7, "ValueChanged", EventCallback.Factory.Create<int?>(this, valueChanged));
        builder.AddComponentParameter(sequence + 8, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.AddMarkupContent(sequence + 9, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
        builder.CloseElement();
    }

    /// <summary>
    /// Offset +2 is skipped when no style is given, which is allowed because sequence numbers only
    /// need to stay increasing. The caption is rendered through a ChildContent fragment that has
    /// its own builder.
    /// </summary>
    private static void AddButton(RenderTreeBuilder builder, int sequence, string cssClass, EventCallback<MouseEventArgs> click, string caption, string? style = null)
    {
        builder.OpenComponent<DRARIRAButton>(sequence);
        builder.AddComponentParameter(sequence + 1, "CssClass", cssClass);
        if (style != null)
        {
            builder.AddComponentParameter(sequence + 2, "style", style);
        }
        builder.AddComponentParameter(sequence + 3, "Click", click);
        builder.AddAttribute(sequence + 4, "ChildContent", (RenderFragment)(content => content.AddContent(sequence + 5, caption)));
        builder.CloseComponent();
    }
    #endregion
}
