/*
 * Shows a read-only detail panel for one COM or LPT port record in an asset's hardware view. Each
 * time parameters are set, the record is fetched by the node's StorageID through the authenticated
 * API client, unless this component's type name is already in the node's shared LstNotReload list.
 * A successful response fills NodeData, an Unauthorized response clears the browser access token
 * and forces a reload at the login redirect, and any other outcome shows an error popup.
 * OnInitializedAsync removes the type name from that list, so a newly created instance loads once
 * and later parameter sets on the same node reuse the loaded data. Rendering shows an LPT or COM
 * header chosen by Category, followed by a two-column grid of labels and read-only controls.
 */
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort;
public partial class ComAndLpt : ComponentBase
{
	/// <summary>
	/// Supplied by the parent. Its NodeData carries the StorageID used in the request URL, and its
	/// LstNotReload list is shared state where components record their type name once they have
	/// loaded for this node.
	/// </summary>
	[Parameter]
	public DynamicNodeDetail NodeDetail { get; set; }

	/// <summary>
	/// Holds the fetched record. It is set to null when the node has no data, and rendering swaps
	/// null for an empty instance, so the HWStorageID check decides whether any details appear.
	/// </summary>
	private HWStorageIOModel NodeData { get; set; }

	/// <summary>
	/// Cascaded from an ancestor and used only on the error path of the fetch.
	/// </summary>
	[CascadingParameter]
	private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

	[Inject]
	private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }

	[Inject]
	private DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }

	[Inject]
	private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }

	[Inject]
	private NavigationManager Navigation { get; set; }

	[Inject]
	private IJSRuntime JsRuntime { get; set; }

	/// <summary>
	/// Supplies the authenticated HttpClient and the helper that turns the request into the typed
	/// JsonResponse wrapper.
	/// </summary>
	[Inject]
	private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }

	[Inject]
	private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

	/// <summary>
	/// OnParametersSetAsync declares a local variable with the same name, and inside that method
	/// the local hides this property.
	/// </summary>
	[Inject]
	private System.Net.Http.HttpClient httpClient { get; set; }

	[Inject]
	private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }

	[Inject]
	private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

	/// <summary>
	/// Runs once per component instance, before the first OnParametersSetAsync, so clearing the
	/// guard here lets every new instance fetch its data one time.
	/// </summary>
	protected override async Task OnInitializedAsync()
    {
        if (NodeDetail != null)
		{
			// With this type, the entry is "ComAndLpt". If it is left in the list from an earlier
			// instance on the same node, the new instance would skip the fetch and show an empty
			// panel.
			if (NodeDetail.LstNotReload.Contains(GetType().Name)) NodeDetail.LstNotReload.Remove(GetType().Name);
		}

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Runs after every parameter set. The LstNotReload guard limits this to one request per node
    /// until a new instance clears the entry again.
    /// </summary>
    protected override async Task OnParametersSetAsync()
	{
		// Clearing NodeData here keeps a previously loaded record from showing when the node no
		// longer has data.
		if (NodeDetail?.NodeData == null)
		{
			NodeData = null;
		}
		else
		{
			// The name is added before any await. A parameter set that arrives while the request
			// is still running then finds the entry and does not start a second request.
			if (!(NodeDetail.LstNotReload.Contains(GetType().Name)))
			{
				NodeDetail.LstNotReload.Add(GetType().Name);

				// The id is interpolated into the path as is. A null StorageID produces the path
				// "HWStorage/" with nothing after the slash.
				var id = NodeDetail?.NodeData?.StorageID;
				var httpClient = await apiHttpClient.GetAuthenticatedClient(false);
				// The request task is not awaited here. It is passed to GetFromJsonAsync, which
				// returns the JsonResponse wrapper holding the success flag, error code, message
				// and data.
				var message = httpClient.GetAsync($"HWStorage/{id}");
				var result = await apiHttpClient.GetFromJsonAsync<DRARIRA.AssetDesk.API.Core.Response.JsonResponse<HWStorageIOModel>>(message);
				// Comparing with true treats a null result the same as a failed one, so the null
				// case falls through to the checks below.
				if (result?.IsSuccess == true)
				{
					NodeData = result.Data;
				}
				else if (result?.ErrorCode == DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.Unauthorized)
				{
					// Removes the stored accessToken through JavaScript interop. NavigateTo is
					// then called with forceLoad true, so the browser loads /redirectToLogin as a
					// full page instead of using client-side routing.
					await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
					Navigation.NavigateTo("/redirectToLogin", true);

					return;
				}
				else
				{
					// Covers every other outcome, including a null result. In that case
					// result?.Message is null and only the request task is passed to the popup.
					await PopupMessageBox.ShowError(message, result?.Message);
				}
			}
		}
	}

	/// <summary>
	/// Builds the markup by hand. The sequence numbers are fixed constants that the renderer uses
	/// to match elements between renders, so they must stay unique and stable when elements are
	/// added or removed.
	/// </summary>
	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
#pragma warning disable 1591
		// An empty instance lets all the bindings below read properties without a null check. The
		// HWStorageID test then decides whether anything beyond the outer div is shown.
		if (NodeData == null)
        {
            NodeData = new();
        }

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1"));
        __builder.AddAttribute(2, "style", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("overflow:auto"));
        // For example, a record with HWStorageID 5 and Category "LPT" shows the LPT header and the
        // grid. A record with HWStorageID 0 renders only the empty scrolling outer div.
        if ((NodeData != null) && NodeData.HWStorageID != 0)
        {
            // The comparison is exact and case-sensitive, so "lpt", null or any other category
            // value all get the COM header.
            if (NodeData?.Category == "LPT")
            {
                __builder.AddMarkupContent(3, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\"> LPT</div>");
            }
            else
            {
                __builder.AddMarkupContent(4, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\"> COM</div>");
            }

            __builder.OpenElement(5, "div");
            // The first column is fixed at 22rem for labels and the second fills the remaining
            // width. Each label followed by its control fills one row, so labels and controls must
            // stay in pairs to keep the rows aligned.
            __builder.AddAttribute(6, "class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border"));
            __builder.AddAttribute(7, "style", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("overflow:auto"));
            if (NodeData != null)
            {
                __builder.OpenElement(8, "label");
                __builder.AddAttribute(9, "class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("font-medium my-auto"));
                // The for value must match the Id passed to the text box below so the label is
                // tied to that control. The same pairing is used for each field.
                __builder.AddAttribute(10, "for", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Descr"));
                __builder.AddContent(11, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Description);
                __builder.AddContent(12, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(13, "\r\n\t\t\t\t");
                // The box is read-only, but its TextChanged callback would still write into
                // NodeData.Descr. Nothing in this component sends such changes back to the API.
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(14);
                __builder.AddComponentParameter(15, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Descr"));
                __builder.AddComponentParameter(16, "ReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder.AddComponentParameter(17, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(NodeData.Descr));
                __builder.AddComponentParameter(18, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.Descr = __value, NodeData.Descr)));
                // The expression identifies which model property the box is bound to, for the
                // control's own use, such as field identification.
                __builder.AddComponentParameter(19, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => NodeData.Descr));
                __builder.CloseComponent();
                __builder.OpenElement(20, "label");
                __builder.AddAttribute(21, "class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("font-medium my-auto"));
                __builder.AddAttribute(22, "for", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Manufacturer"));
                __builder.AddContent(23, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Manufacturer);
                __builder.AddContent(24, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(25, "\r\n\t\t\t\t");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(26);
                __builder.AddComponentParameter(27, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Manufacturer"));
                __builder.AddComponentParameter(28, "ReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder.AddComponentParameter(29, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(NodeData.Manufacturer));
                __builder.AddComponentParameter(30, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.Manufacturer = __value, NodeData.Manufacturer)));
                __builder.AddComponentParameter(31, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => NodeData.Manufacturer));
                __builder.CloseComponent();
                __builder.OpenElement(32, "label");
                __builder.AddAttribute(33, "class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("font-medium my-auto"));
                __builder.AddAttribute(34, "for", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Type"));
                __builder.AddContent(35, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Type);
                __builder.AddContent(36, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(37, "\r\n\t\t\t\t");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(38);
                __builder.AddComponentParameter(39, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Type"));
                __builder.AddComponentParameter(40, "ReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder.AddComponentParameter(41, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(NodeData.Type));
                __builder.AddComponentParameter(42, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.Type = __value, NodeData.Type)));
                __builder.AddComponentParameter(43, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => NodeData.Type));
                __builder.CloseComponent();
                __builder.OpenElement(44, "label");
                __builder.AddAttribute(45, "class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("font-medium my-auto"));
                __builder.AddAttribute(46, "for", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Location"));
                // The Location field uses the IDESCSILocation resource string rather than a
                // generic location label.
                __builder.AddContent(47, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.IDESCSILocation);
                __builder.AddContent(48, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(49, "\r\n\t\t\t\t");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(50);
                __builder.AddComponentParameter(51, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Location"));
                __builder.AddComponentParameter(52, "ReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder.AddComponentParameter(53, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(NodeData.Location));
                __builder.AddComponentParameter(54, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.Location = __value, NodeData.Location)));
                __builder.AddComponentParameter(55, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => NodeData.Location));
                __builder.CloseComponent();
                __builder.OpenElement(56, "label");
                __builder.AddAttribute(57, "class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("font-medium my-auto"));
                __builder.AddAttribute(58, "for", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_MaxBaudRate"));
                __builder.AddContent(59, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.MaxBaudRate);
                __builder.AddContent(60, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(61, "\r\n\t\t\t\t");
                // The numeric control is typed int? to match MaxBaudRate. Unlike the text boxes,
                // it is given no expression parameter, and its Id and ReadOnly values are passed
                // without the TypeCheck wrapper.
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRANumeric<int?>>(62);
                __builder.AddComponentParameter(63, "Id", "comLpt_MaxBaudRate");
                __builder.AddComponentParameter(64, "ReadOnly", true);
                __builder.AddComponentParameter(65, "Value", NodeData.MaxBaudRate);
                __builder.AddComponentParameter(66, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.MaxBaudRate = __value, NodeData.MaxBaudRate)));
                __builder.CloseComponent();
                // The DeviceID label here, and the Status label further down, are fixed English
                // text in markup. The labels above come from the localized resource class.
                __builder.AddMarkupContent(68, "<label class=\"font-medium my-auto\" for=\"comLpt_PNPDeviceID\">DeviceID:</label>\r\n\t\t\t\t");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(69);
                __builder.AddComponentParameter(70, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_PNPDeviceID"));
                __builder.AddComponentParameter(71, "ReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder.AddComponentParameter(72, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(NodeData.PNPDeviceID));
                __builder.AddComponentParameter(73, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.PNPDeviceID = __value, NodeData.PNPDeviceID)));
                __builder.AddComponentParameter(74, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => NodeData.PNPDeviceID));
                __builder.CloseComponent();
                // Status is bound the same way as the other text fields, reading and writing
                // NodeData.Status through a read-only box.
                __builder.AddMarkupContent(75, "<label class=\"font-medium my-auto\" for=\"comLpt_Status\">Status:</label>\r\n\t\t\t\t");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(76);
                __builder.AddComponentParameter(77, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("comLpt_Status"));
                __builder.AddComponentParameter(78, "ReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder.AddComponentParameter(79, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(NodeData.Status));
                __builder.AddComponentParameter(80, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.Status = __value, NodeData.Status)));
                __builder.AddComponentParameter(81, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => NodeData.Status));
                __builder.CloseComponent();
            }

            // Closes the grid div opened inside the HWStorageID branch, so every open call in that
            // branch has a matching close before the branch ends.
            __builder.CloseElement();
        }

        // Closes the outer scrolling div, which is rendered whatever the record's state.
        __builder.CloseElement();
    }
#pragma warning restore 1591
}
