/*
 * Shows a read-only detail panel for a mobile phone asset as a two-column grid of labelled text
 * boxes and check boxes, filled from an HWMobilePhoneIOModel. The model is fetched by asset key
 * when parameters are set, using an authenticated client from ApiHttpClientFactory. An
 * unauthorized result clears the stored access token and forces the login redirect, and other
 * failures go to a cascaded popup. The component's type name is a marker in
 * DetailDataInfo.LstNotReload: initialization removes it and loading adds it, so each mounted
 * instance fetches once instead of on every parameter update.
 */
using DevExpress.Blazor;

using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;

using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Blazored.LocalStorage;
using System.Linq.Expressions;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.API.Core.Response;

using System.Text.Json;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using AssetManagerUI.Shared.Components.Details.Resources;
using Microsoft.JSInterop;




namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Phone
{
    /// <summary>
    /// The component has no markup; BuildRenderTree draws whatever MobileData holds at that moment.
    /// </summary>
    public class Mobile_Phone : ComponentBase
	{
		/// <summary>
		/// Detail data for this component such as BoxSelect etc.
		/// </summary>
		[Parameter]
		public FormDetailBaseData DetailDataInfo { get; set; }

		//Used data
		private HWMobilePhoneIOModel MobileData { get; set; }

		//Called Components
		[CascadingParameter]
		private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

		//Called Injects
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



		protected override async Task OnInitializedAsync()
		{
			// Clearing the marker here lets a freshly mounted instance load its data even if an
			// earlier instance for the same detail left the marker behind.
			if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
			{
				DetailDataInfo.LstNotReload.Remove(GetType().Name);
			}

			await base.OnInitializedAsync();
		}

		protected override async Task OnParametersSetAsync()
		{
			if (DetailDataInfo != null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
			{
				// The marker is added before the first await, so a repeat parameter call during
				// the pending request sees it and does not start a second load.
				DetailDataInfo.LstNotReload.Add(GetType().Name);
				var httpClient = await apiHttpClient.GetAuthenticatedClient();
				try
				{
					// The request is kept as an unawaited task and handed to the factory's
					// GetFromJsonAsync for parsing; with PKID 42 the relative path is
					// HWMobilePhone/GetByAssetId/42.
					var response = httpClient.GetAsync($"HWMobilePhone/GetByAssetId/{DetailDataInfo.PKID}");
					var data = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWMobilePhoneIOModel>>(response);

					if (data?.IsSuccess == true)
					{
						// Blazor re-renders after this method completes, so the loaded values
						// replace the empty placeholder model.
						MobileData = data.Data;
					}
					else if (data?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
					{
						// The token is removed through JS interop before a forced full reload, so
						// the login redirect starts without the rejected token.
						await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
						Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
					}
					else
					{
						// Any other failure, including a null or unparsed response, is shown
						// through the cascaded popup; this needs a DRARIRAPopupMessageBox higher
						// up the tree.
						await PopupMessageBox.ShowError(response: response, data?.Message);
					}
				}
				catch (Exception ex)
				{
					// The marker is removed so a later parameter update can load the phone again.
					DetailDataInfo.LstNotReload.Remove(GetType().Name);
					// Only the exception text is shown here, because no parsed response exists at
					// this point.
					await PopupMessageBox.ShowError(ex.Message);
				}

			}
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Until a load succeeds, an empty model stands in, so every row renders null values
			// instead of throwing.
			if (MobileData == null)
			{
				MobileData = new HWMobilePhoneIOModel();
			}

			// The wrapper frames use sequence numbers 0 to 4 and each row gets its own region,
			// numbered 5 to 22.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "grid h-indexDetailInner  content-start p-8");
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
			builder.AddAttribute(4, "style", "overflow:auto");

			// Each row passes the current value, a setter and an expression for the same property,
			// which is the usual set for two-way binding; the setter writes back into MobileData
			// if the control raises a change.
			AddTextRow(builder, 5, "phone_PhoneID", LocalizationDetailRESX.HWMobilePhonePhoneID,
				MobileData.PhoneID, value => MobileData.PhoneID = value, () => MobileData.PhoneID);
			AddTextRow(builder, 6, "phone_Softwareversion", LocalizationDetailRESX.HWMobilePhoneSoftwareversion,
				MobileData.Softwareversion, value => MobileData.Softwareversion = value, () => MobileData.Softwareversion);
			AddTextRow(builder, 7, "phone_PhoneNumber", LocalizationDetailRESX.HWMobilePhonePhoneNumber,
				MobileData.PhoneNumber, value => MobileData.PhoneNumber = value, () => MobileData.PhoneNumber);
			AddTextRow(builder, 8, "phone_Country", LocalizationDetailRESX.HWMobilePhoneCountry,
				MobileData.Country, value => MobileData.Country = value, () => MobileData.Country);
			AddTextRow(builder, 9, "phone_OperatorName", LocalizationDetailRESX.HWMobilePhoneOperatorName,
				MobileData.OperatorName, value => MobileData.OperatorName = value, () => MobileData.OperatorName);
			AddTextRow(builder, 10, "phone_Phonetype", LocalizationDetailRESX.HWMobilePhonePhonetype,
				MobileData.Phonetype, value => MobileData.Phonetype = value, () => MobileData.Phonetype);
			AddTextRow(builder, 11, "phone_SerialNoSimCard", LocalizationDetailRESX.HWMobilePhoneSerialNoSimCard,
				MobileData.SerialNoSimCard, value => MobileData.SerialNoSimCard = value, () => MobileData.SerialNoSimCard);
			AddTextRow(builder, 12, "phone_SubscriberID", LocalizationDetailRESX.HWMobilePhoneSubscriberID,
				MobileData.SubscriberID, value => MobileData.SubscriberID = value, () => MobileData.SubscriberID);
			AddTextRow(builder, 13, "phone_VoiceMailNumber", LocalizationDetailRESX.HWMobilePhoneVoiceMailNumber,
				MobileData.VoiceMailNumber, value => MobileData.VoiceMailNumber = value, () => MobileData.VoiceMailNumber);
			// IsMobileDataActive and IsRoamingActive are nullable, so the check box rows are typed
			// bool? and carry the flags unchanged.
			AddCheckBoxRow(builder, 14, "phone_MobileData", LocalizationDetailRESX.HWMobilePhoneMobileData,
				MobileData.IsMobileDataActive, value => MobileData.IsMobileDataActive = value, () => MobileData.IsMobileDataActive);
			AddCheckBoxRow(builder, 15, "phone_Roaming", LocalizationDetailRESX.HWMobilePhoneRoaming,
				MobileData.IsRoamingActive, value => MobileData.IsRoamingActive = value, () => MobileData.IsRoamingActive);
			AddTextRow(builder, 16, "phone_IPAddress", LocalizationDetailRESX.HWMobilePhoneIPAddress,
				MobileData.IPAddress, value => MobileData.IPAddress = value, () => MobileData.IPAddress);
			AddTextRow(builder, 17, "phone_WLANMAC", LocalizationDetailRESX.HWMobilePhoneWLANMAC,
				MobileData.WLANMAC, value => MobileData.WLANMAC = value, () => MobileData.WLANMAC);
			AddTextRow(builder, 18, "phone_BluetoothAddress", LocalizationDetailRESX.HWMobilePhoneBluetoothAddress,
				MobileData.BluetoothAddress, value => MobileData.BluetoothAddress = value, () => MobileData.BluetoothAddress);
			AddTextRow(builder, 19, "phone_JavaVM", LocalizationDetailRESX.HWMobilePhoneJavaVM,
				MobileData.JavaVM, value => MobileData.JavaVM = value, () => MobileData.JavaVM);
			AddTextRow(builder, 20, "phone_OpenGLES", LocalizationDetailRESX.HWMobilePhoneOpenGLES,
				MobileData.OpenGLES, value => MobileData.OpenGLES = value, () => MobileData.OpenGLES);
			AddTextRow(builder, 21, "phone_GPUVendor", LocalizationDetailRESX.HWMobilePhoneGPUVendor,
				MobileData.GPUVendor, value => MobileData.GPUVendor = value, () => MobileData.GPUVendor);
			AddTextRow(builder, 22, "phone_GPURenderer", LocalizationDetailRESX.HWMobilePhoneGPURenderer,
				MobileData.GPURenderer, value => MobileData.GPURenderer = value, () => MobileData.GPURenderer);

			// This closes the inner grid and then the outer wrapper, matching the two OpenElement
			// calls above.
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// The label's for attribute ties it to the control with the same id, and the colon is
		/// added as separate content. Its sequence numbers 0 to 4 are local to the region opened by
		/// the caller.
		/// </summary>
		private static void AddLabel(RenderTreeBuilder builder, string id, string caption)
		{
			builder.OpenElement(0, "label");
			builder.AddAttribute(1, "class", "font-medium my-auto");
			builder.AddAttribute(2, "for", id);
			builder.AddContent(3, caption);
			builder.AddContent(4, ":");
			builder.CloseElement();
		}

		/// <summary>
		/// A region numbers its frames on their own, so the fixed numbers inside can repeat in
		/// every row. For example, the PhoneID row is region 5, with label frames 0 to 4 and text
		/// box frames 10 to 15.
		/// </summary>
		private void AddTextRow(RenderTreeBuilder builder, int region, string id, string caption,
			string text, Action<string> setText, Expression<Func<string>> textExpression)
		{
			builder.OpenRegion(region);
			AddLabel(builder, id, caption);
			builder.OpenComponent<DRARIRATextBox>(10);
			builder.AddComponentParameter(11, "Id", id);
			builder.AddComponentParameter(12, "ReadOnly", true);
			builder.AddComponentParameter(13, "Text", text);
			// Creating the callback with this as receiver makes Blazor re-render this component
			// after the setter runs.
			builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
			builder.AddComponentParameter(15, "TextExpression", textExpression);
			builder.CloseComponent();
			builder.CloseRegion();
		}

		/// <summary>
		/// This uses the same region layout as AddTextRow but binds a nullable bool through the
		/// Checked, CheckedChanged and CheckedExpression parameters.
		/// </summary>
		private void AddCheckBoxRow(RenderTreeBuilder builder, int region, string id, string caption,
			bool? isChecked, Action<bool?> setChecked, Expression<Func<bool?>> checkedExpression)
		{
			builder.OpenRegion(region);
			AddLabel(builder, id, caption);
			builder.OpenComponent<DRARIRACheckBox<bool?>>(10);
			builder.AddComponentParameter(11, "Id", id);
			builder.AddComponentParameter(12, "ReadOnly", true);
			builder.AddComponentParameter(13, "Checked", isChecked);
			builder.AddComponentParameter(14, "CheckedChanged", EventCallback.Factory.Create<bool?>(this, setChecked));
			builder.AddComponentParameter(15, "CheckedExpression", checkedExpression);
			builder.CloseComponent();
			builder.CloseRegion();
		}
	}
}
