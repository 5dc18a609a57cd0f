/*
 * Blazor component that loads the tenant's cloud app settings from the API, lets the user edit
 * them in a form built in code, and can test or save them. OnInitializedAsync fills CloudSet or
 * sets hasError, and BuildRenderTree picks the form or an error panel from those two fields.
 * ValidateFields checks the required fields and is the gate for both ValidateCloudSettings, which
 * posts to the validation endpoint, and Submit, which posts the settings to be saved. All three
 * write graphValidationMessage and graphValidationStyle, and RenderCardBody shows that text under
 * the Validate button.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using AntDesign;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Cloud.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DRARIRA.AssetDesk.Cloud.EntraID;

public class CloudSettings : ComponentBase
{
	[Parameter]
	public bool DemoMode { get; set; }

	/// <summary>
	/// Supplied by an ancestor component; shown at the start of loading and invoked again once
	/// loading ends.
	/// </summary>
	[CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

	[CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

	[Inject] private NavigationManager Navigation { get; set; } = default!;
	[Inject] private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;
	[Inject] private HttpClient httpClient { get; set; } = default!;
	[Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = default!;

	/// <summary>
	/// Placeholder for the password box, derived from the stored secret's length when the settings
	/// load.
	/// </summary>
	string ClientSecretNullText { get; set; } = string.Empty;
	string graphValidationMessage = "";
	string graphValidationStyle = "";

	/// <summary>
	/// Stays null until the load succeeds or returns NotFound, so BuildRenderTree shows no form
	/// while loading or after a failed load.
	/// </summary>
	private ADW_CloudSetIOModel CloudSet { get; set; } = null!;

	private bool hasError = false;

	private const string SecondaryButtonStyle = "<style>\r\n\t.fcsbtn-secondary {\r\n\t\tfont-weight: 500 !important;\r\n\t\tletter-spacing: 0.03em !important;\r\n\t\tcolor: black !important;\r\n\t\tbackground-color: #E8E8E8 !important;\r\n\t\tborder: solid 1.5px !important;\r\n\t\tborder-color: lightgrey !important;\r\n\t\twidth: 130px !important;\r\n\t\theight: 2.75rem !important;\r\n\t\tline-height: 2rem !important;\r\n\t}\r\n</style>";

	protected override async Task OnInitializedAsync()
	{
		await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });

		HttpClient client = await apiHttpClient.GetAuthenticatedClient(false);
		// The request is passed as an unawaited task; GetFromJsonAsync on the factory awaits it
		// and reads the body.
		var getResponse = client.GetAsync("CloudSettings");

		JsonResponse<ADW_CloudSetIOModel>? data = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_CloudSetIOModel>>(getResponse);

		if (data?.IsSuccess == true)
		{
			CloudSet = data.Data!;

			// A successful response with no data still yields an editable model with the CloudWeb
			// app type.
			CloudSet ??= new() { CloudAppType = CloudAppType.CloudWeb };

			// Passes the stored secret's length, or 0 when there is none, and "*" to PreFill.
			ClientSecretNullText = STRFunctCommonFunct.PreFill(ClientSecretNullText, CloudSet.ClientSecret?.Length ?? 0, "*");

		}	
		else if (data != null && data.ErrorCode == ErrorCodes.NotFound)
		{
			// NotFound means nothing is saved yet, so the user starts from an empty model rather
			// than seeing an error.
			CloudSet = new() { CloudAppType = CloudAppType.CloudWeb };
		}
		else
		{
			// Any other failure, including a null response, leaves CloudSet null and shows the
			// error panel.
			hasError = true;
		}

		// Runs on every branch, with default arguments instead of Visible = true.
		await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
	}
	/// <summary>
	/// Reached through the form's OnFinish when the Save button submits it; nothing is posted in
	/// demo mode or when a required field is empty.
	/// </summary>
	private async void Submit()
	{
		if (ValidateFields() && !DemoMode)
		{
			 HttpClient client = await apiHttpClient.GetAuthenticatedClient(false);
			var response = client.PostAsJsonAsync<ADW_CloudSetIOModel>("CloudSettings", CloudSet);
			JsonResponse<ADW_CloudSetIOModel>? data = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_CloudSetIOModel>>(response);

			if (data is not null && data.IsSuccess)
			{
				// The model returned by the server replaces the edited one, so the form then shows
				// what was stored.
				CloudSet = data.Data!;
			
				await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
			}
			else
			{
				graphValidationMessage = ADCloudRESX.SaveError;
				graphValidationStyle = "text-danger";
				StateHasChanged();
			}
		}
	}
	private async void ValidateCloudSettings()
	{
		if (ValidateFields())
		{
			// Set before the first await, so the re-render after the click can show it while the
			// request is running.
			graphValidationMessage = ADCloudRESX.ValidateSettingsRunning;

			HttpClient client = await apiHttpClient.GetAuthenticatedClient(false);
			var response = client.PostAsJsonAsync<ADW_CloudSetIOModel>("Cloud/ValidateSettings", CloudSet);
			var data = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_CloudSetIOModel>>(response);

			if (data?.IsSuccess == true)
			{
				graphValidationMessage = ADCloudRESX.ValidateSettingsSuccess;
				graphValidationStyle = "text-success";
			}
			else
			{
				// Only this server message gets its own text; every other failure, including a
				// null response, gets the generic error.
				if(data?.Message == "IncorrectCredentials")
				{
					graphValidationMessage = ADCloudRESX.IncorrectCredentials;
				}
				else
				{
					graphValidationMessage = ADCloudRESX.ValidateSettingsError;
				}
				
				graphValidationStyle = "text-danger";
			}
		}
		// Needed because the results arrive after awaits. It also runs when ValidateFields fails,
		// so the required-field messages appear.
		StateHasChanged();
	}

	/// <summary>
	/// Only ClientId, TenantId and ClientSecret are required; DisplayName may stay empty. Messages
	/// are joined with a line break, so missing TenantId and ClientSecret give two lines. A valid
	/// result clears any earlier message.
	/// </summary>
	private bool ValidateFields()
	{
		bool valid = true;
		string validationMessage = "";
		if (string.IsNullOrEmpty(CloudSet?.ClientId))
		{
			// The separator goes in only before the second and later messages, never before the
			// first.
			if (!string.IsNullOrWhiteSpace(validationMessage)) validationMessage += "<br />";
			validationMessage += string.Format(ADCloudRESX.RequiredError, ADCloudRESX.ADLoaderClientId);
			valid = false;
		}

		if (string.IsNullOrEmpty(CloudSet?.TenantId))
		{
			if (!string.IsNullOrWhiteSpace(validationMessage)) validationMessage += "<br />";
			validationMessage += string.Format(ADCloudRESX.RequiredError, ADCloudRESX.ADLoaderTenantId);
			valid = false;
		}

		if (string.IsNullOrEmpty(CloudSet?.ClientSecret))
		{
			if (!string.IsNullOrWhiteSpace(validationMessage)) validationMessage += "<br />";
			validationMessage += string.Format(ADCloudRESX.RequiredError, ADCloudRESX.ADLoaderClientSecret);
			valid = false;
		}

		if (valid)
		{
			graphValidationMessage = "";
			graphValidationStyle = "";
		}
		else
		{
			graphValidationMessage = validationMessage;
			graphValidationStyle = "text-danger";
		}

		return valid;
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		// While loading, CloudSet is null and hasError is false, so only the empty outer div and
		// the style block render.
		if (CloudSet != null)
		{
			builder.OpenComponent<Form<ADW_CloudSetIOModel>>(1);
			builder.AddComponentParameter(2, "Model", CloudSet);
			builder.AddComponentParameter(3, "OnFinish", EventCallback.Factory.Create<EditContext>(this, Submit));
			builder.AddComponentParameter(4, "ChildContent", (RenderFragment<ADW_CloudSetIOModel>)(context => formBuilder =>
			{
				formBuilder.OpenComponent<Card>(0);
				formBuilder.AddComponentParameter(1, "Body", (RenderFragment)RenderCardBody);
				formBuilder.CloseComponent();
			}));
			builder.CloseComponent();
		}
		else if (hasError)
		{
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "text-danger border-red-500 text-2xl grid grid-rows-[4rem_1fr] w-5/6 gap-2 m-auto border rounded-2xl p-2");
			builder.AddAttribute(7, "style", "margin-top:10px");
			builder.OpenElement(8, "div");
			builder.AddAttribute(9, "class", "text-danger border-red-500 text-2xl w-5/6 m-auto");
			builder.AddContent(10, ADCloudRESX.UnexpectedError);
			builder.CloseElement();
			builder.CloseElement();
		}
		builder.CloseElement();
		// Emitted on every render; it defines the fcsbtn-secondary class used by the Validate
		// button.
		builder.AddMarkupContent(11, SecondaryButtonStyle);
	}

	private void RenderCardBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		// Four-column grid; each row fills it with a label in column one and a text box spanning
		// the other three.
		builder.AddAttribute(1, "class", "grid grid-cols-[13rem_1fr_13rem_1fr] gap-4 p-4 w-full ronded-xl text-xl align-content-start");
		RenderTextBoxRow(builder, 2, "DisplayName", ADCloudRESX.ADLoaderDisplayName, CloudSet.DisplayName, value => CloudSet.DisplayName = value, () => CloudSet.DisplayName);
		RenderTextBoxRow(builder, 3, "TenantId", ADCloudRESX.ADLoaderTenantId, CloudSet.TenantId, value => CloudSet.TenantId = value, () => CloudSet.TenantId);
		RenderTextBoxRow(builder, 4, "ClientId", ADCloudRESX.ADLoaderClientId, CloudSet.ClientId, value => CloudSet.ClientId = value, () => CloudSet.ClientId);
		// The true flag makes the secret a password box with the placeholder from
		// ClientSecretNullText.
		RenderTextBoxRow(builder, 5, "ClientSecret", ADCloudRESX.ADLoaderClientSecret, CloudSet.ClientSecret, value => CloudSet.ClientSecret = value, () => CloudSet.ClientSecret, true);
		builder.CloseElement();

		builder.OpenElement(6, "div");
		builder.AddAttribute(7, "class", "index__detail--button flex gap-x-2 pt-10 pl-4");

		builder.OpenComponent<DRARIRAButton>(8);
		builder.AddComponentParameter(9, "RenderStyle", ButtonRenderStyle.Info);
		builder.AddComponentParameter(10, "Text", ADCloudRESX.ValidateSettingsButton);
		builder.AddComponentParameter(11, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
		builder.AddComponentParameter(12, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ValidateCloudSettings));
		builder.CloseComponent();

		if (!string.IsNullOrEmpty(graphValidationMessage))
		{
			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", graphValidationStyle + " pt-2 px-6 text-2xl");
			builder.OpenElement(15, "span");
			// Cast to MarkupString so the line breaks from ValidateFields render as markup, not
			// literal text.
			builder.AddContent(16, (MarkupString)graphValidationMessage);
			builder.CloseElement();
			builder.CloseElement();
		}
		else
		{
			// Placeholder that holds the gap between the buttons when there is no message.
			builder.AddMarkupContent(17, "<div>&nbsp;</div>");
		}

		builder.OpenComponent<DRARIRAButton>(18);
		builder.AddComponentParameter(19, "RenderStyle", ButtonRenderStyle.Primary);
		// Submitting the form calls Submit through OnFinish rather than through a click handler.
		builder.AddComponentParameter(20, "SubmitFormOnClick", true);
		builder.AddComponentParameter(21, "Text", ADCloudRESX.Save);
		builder.AddComponentParameter(22, "Enabled", !DemoMode);
		builder.AddComponentParameter(23, "CssClass", "fcsbtn-green rounded-lg text-xl");
		builder.CloseComponent();

		builder.CloseElement();
	}

	/// <summary>
	/// Writes one label-and-textbox row. Edits flow back through setter into CloudSet, and
	/// expression ties the box to that property for the form.
	/// </summary>
	private void RenderTextBoxRow(RenderTreeBuilder builder, int sequence, string id, string label, string? value, Action<string> setter, Expression<Func<string>> expression, bool password = false)
	{
		// The region gives each call its own sequence scope, so all four rows can reuse the inner
		// numbers 0 to 15.
		builder.OpenRegion(sequence);

		builder.OpenElement(0, "label");
		builder.AddAttribute(1, "class", "font-medium my-auto");
		builder.AddAttribute(2, "for", id);
		builder.AddContent(3, label);
		builder.AddContent(4, ":");
		builder.CloseElement();

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "col-span-3");
		builder.OpenComponent<DRARIRATextBox>(7);
		if (password)
		{
			builder.AddComponentParameter(8, "NullText", ClientSecretNullText);
			builder.AddComponentParameter(9, "Password", true);
		}
		builder.AddComponentParameter(10, "Id", id);
		builder.AddComponentParameter(11, "maxlength", "100");
		// In demo mode every box is read-only, matching the disabled Save button.
		builder.AddComponentParameter(12, "ReadOnly", DemoMode);
		builder.AddComponentParameter(13, "Text", value);
		builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, setter));
		builder.AddComponentParameter(15, "TextExpression", expression);
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseRegion();
	}
}

/// <summary>
/// A pair of nullable strings with no behaviour of its own.
/// </summary>
public class CloudTransferAttribute
{
	public string? Value { get; set; }
	public string? Text { get; set; }
}
