/*
 * Shows an about dialog with the application version, license holder and license counts, icon
 * credits and vendor contact details. ShowPopup fetches license data from the API, stores the
 * display strings in fields, opens the DevExpress popup and returns a task from a
 * TaskCompletionSource. PopupClosed completes that task with null when the popup's Closed event
 * fires, which happens after the OK button calls CloseAsync. BuildBodyContent reads the fields
 * that ShowPopup filled. The popup reference is captured during rendering, so the component must
 * have rendered before ShowPopup is called.
 */
#region Usings

using AssetManagerUI.Shared.Components.Details.Resources;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net;
using System.Net.Http;
using System.Reflection;

#endregion

namespace AssetManagerUI.Shared.Components;
public class InfoPopup : ComponentBase
{
    #region Properties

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

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    [Inject]
    private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }

    [Inject]
    private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }

    [Inject]
    private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

    /// <summary>
    /// Assigned by the component reference capture in BuildRenderTree; it is null until the first
    /// render.
    /// </summary>
    private DxPopup Info_Popup { get; set; }

    /// <summary>
    /// ShowPopup replaces this on every call, so each caller awaits the close of its own opening.
    /// </summary>
    private TaskCompletionSource<string> _taskCompletionSource = new TaskCompletionSource<string>();

    private string version;
    private string company;
    private string name;
    private string itressources;
    private string chattel;
    private string copyright;

    #endregion

    #region Partials

    /// <summary>
    /// The GetAsync task is handed to GetFromJsonAsync without awaiting it here; the same task is
    /// passed to ShowError on failure. An unauthorized response removes "accessToken" from
    /// localStorage and forces a full load of /redirectToLogin. Other failures show the API message
    /// through the given message box.
    /// </summary>
    public async Task<string> ShowPopup(DRARIRAPopupMessageBox popupMessageBox)
    {
        _taskCompletionSource = new TaskCompletionSource<string>();

        var response = (await apiHttpClient.GetAuthenticatedClient())
                            .GetAsync("AssetDeskLicense/GetInfo");
        var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<LicenseDataManagerAssetDesk>>(response);

        if (jsonResponse?.IsSuccess == true)
        {
            // Null when the entry assembly or its version is unavailable, in which case the
            // Version paragraph renders empty.
            version = Assembly.GetEntryAssembly()?.GetName().Version?.ToString();

            company = jsonResponse?.Data?.GetModuleData(TypeOfLicenseModuleAssetDesk.LicenseDataModuleAssetDesk)?.CompanyName;

            name = jsonResponse?.Data?.GetModuleData(TypeOfLicenseModuleAssetDesk.LicenseDataModuleAssetDesk)?.CustomerName;

            int? itLic = jsonResponse?.Data?.GetModuleData(TypeOfLicenseModuleAssetDesk.LicenseDataModuleAsserDeskDevice)?.Quantity;
            // A quantity of 25 gives InfoPopup_ItRes + "25" + InfoPopup_BoughtLic. A null or zero
            // quantity gives InfoPopup_ItRes + "Corporate License".
            itressources = LocalizationDetailRESX.InfoPopup_ItRes + (itLic != null && itLic != 0 ? itLic?.ToString() + LocalizationDetailRESX.InfoPopup_BoughtLic : "Corporate License");

            var chattelLic = jsonResponse?.Data?.GetModuleData(TypeOfLicenseModuleAssetDesk.LicenseDataModuleAsserDeskDevicePurchase)?.IsActive;
            // The purchase line is built only when that module's IsActive is true. Otherwise
            // chattel keeps its earlier value, which starts as null, and the body then omits that
            // paragraph.
            if (chattelLic == true)
            {
                int? chatLic = jsonResponse?.Data?.GetModuleData(TypeOfLicenseModuleAssetDesk.LicenseDataModuleAsserDeskDevicePurchase)?.Quantity;
                chattel = LocalizationDetailRESX.InfoPopup_chatRes + (chatLic != null && chatLic != 0 ? chatLic?.ToString() + LocalizationDetailRESX.InfoPopup_BoughtLic : "Corporate License");
            }

            // The end year is taken from the local clock each time the popup opens.
            copyright = $"© 2001-{DateTime.Now.Year} Sample Vendor Inc.";

            await Info_Popup.ShowAsync();
        }
        else if (jsonResponse?.ErrorCode == HttpStatusCode.Unauthorized)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
        {
            await popupMessageBox.ShowError(response, jsonResponse?.Message);
        }

        // This does not finish when the popup opens; it waits until PopupClosed sets the result,
        // so the returned string is null.
        return await _taskCompletionSource.Task;
    }

    private async Task ButtonCancelClick()
    {
        // Closing raises the popup's Closed event, which PopupClosed turns into completion of the
        // pending ShowPopup task.
        await Info_Popup.CloseAsync();
    }

    private void PopupClosed(PopupClosedEventArgs arg)
    {
        // TrySetResult does not throw if the source has already completed, for example when Closed
        // fires more than once.
        _taskCompletionSource.TrySetResult(null);
    }

    #endregion

    #region Layout

    /// <summary>
    /// Escape, outside clicks and the header close button are all disabled, so the footer OK button
    /// is the dialog's own way to close.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxPopup>(0);
        builder.AddComponentParameter(1, "HeaderText", LocalizationDetailRESX.AboutADW);
        builder.AddComponentParameter(2, "ShowFooter", true);
        builder.AddComponentParameter(3, "FooterCssClass", "info-popup-footer");
        builder.AddComponentParameter(4, "Scrollable", false);
        builder.AddComponentParameter(5, "CloseOnEscape", false);
        builder.AddComponentParameter(6, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(7, "ShowCloseButton", false);
        builder.AddComponentParameter(8, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
        // The template ignores the popup info argument and returns the BuildBodyContent method as
        // the fragment. Its sequence numbers 10 to 51 and the footer's 53 to 57 sit between those
        // used here.
        builder.AddAttribute(9, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(info => BuildBodyContent));
        builder.AddAttribute(52, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(info => BuildFooterContent));
        // Stores the rendered DxPopup so ShowPopup can call ShowAsync and ButtonCancelClick can
        // call CloseAsync.
        builder.AddComponentReferenceCapture(58, popup => Info_Popup = (DxPopup)popup);
        builder.CloseComponent();
        builder.AddMarkupContent(59, "\n\n");
        // info-popup-footer right-aligns the OK button. pre-line on .info keeps the line breaks of
        // the address block visible.
        builder.AddMarkupContent(60,
            "<style>\n" +
            "    .info-popup-footer {\n" +
            "        justify-content: flex-end !important;\n" +
            "    }\n\n" +
            "    .info {\n" +
            "        white-space: pre-line !important;\n" +
            "        overflow:auto !important;\n" +
            "    }\n" +
            "</style>");
    }

    private void BuildBodyContent(RenderTreeBuilder body)
    {
        body.OpenElement(10, "div");
        body.AddAttribute(11, "class", "infoModal p-6 gap-y-4");
        body.AddAttribute(12, "style", "overflow:auto !important;");
        body.AddMarkupContent(13, "<label class=\"text-2xl font-semibold whitespace-nowrap\" for=\"version\">Version</label>\n");
        body.OpenElement(14, "p");
        body.AddContent(15, version);
        body.CloseElement();
        body.AddMarkupContent(16, "\n<br>\n\n");

        body.OpenElement(17, "div");
        body.AddAttribute(18, "class", "grid grid-cols-2 gap-x-3");
        body.OpenElement(19, "div");
        body.AddMarkupContent(20, "<label class=\"text-2xl font-semibold whitespace-nowrap\" for=\"name\">Name</label>\n");
        body.OpenElement(21, "p");
        body.AddContent(22, name);
        body.CloseElement();
        body.CloseElement();
        body.AddMarkupContent(23, "\n");
        body.OpenElement(24, "div");
        body.OpenElement(25, "label");
        body.AddAttribute(26, "class", "text-2xl font-semibold whitespace-nowrap");
        body.AddAttribute(27, "for", "company");
        body.AddContent(28, LocalizationDetailRESX.Company);
        body.CloseElement();
        body.AddMarkupContent(29, "\n");
        body.OpenElement(30, "p");
        body.AddContent(31, company);
        body.CloseElement();
        body.CloseElement();
        body.CloseElement();
        body.AddMarkupContent(32, "\n<br>\n\n");

        body.OpenElement(33, "label");
        body.AddAttribute(34, "class", "text-2xl font-semibold whitespace-nowrap");
        body.AddAttribute(35, "for", "itres");
        body.AddContent(36, LocalizationDetailRESX.Base);
        body.CloseElement();
        body.AddMarkupContent(37, "\n");
        body.OpenElement(38, "p");
        body.AddContent(39, itressources);
        body.CloseElement();
        // Prevents an empty paragraph when the purchase module is inactive and no earlier call set
        // a value.
        if (chattel != null)
        {
            body.OpenElement(40, "p");
            body.AddContent(41, chattel);
            body.CloseElement();
        }
        body.AddMarkupContent(42, "<br>\n\n");

        body.AddMarkupContent(43, "<label class=\"text-2xl font-semibold\" for=\"icons\">Icons</label><br>\n");
        body.AddMarkupContent(44, "<a href=\"https://www.flaticon.com\" style=\"text-decoration:underline\">www.flaticon.com</a>\n");
        body.AddMarkupContent(45,
            "<div class=\"whitespace-normal text-base\">\n" +
            "\"About\" created by Designer A\n" +
            "-- \"Access\" created by Uniconlabs\n" +
            "-- \"Accounting\" created by Freepik\n" +
            "-- \"Appointment\" created by designer_b\n" +
            "-- \"Apps\" created by Smashicons\n" +
            "-- \"Behance Network\" created by Smashicons\n" +
            "-- \"Car\" created by Vectors Market\n" +
            "-- \"Catalog\" created by Freepik\n" +
            "-- \"Close\" created by Designer A\n" +
            "-- \"Door\" created by Designer C\n" +
            "-- \"Down arrow\" created by Freepik\n" +
            "-- \"Enterprise\" created by designer_d\n" +
            "-- \"Hierachy\" created by designer_e\n" +
            "-- \"Inbox\" created by Pixel perfect\n" +
            "-- \"Info\" created by designer_b\n" +
            "-- \"Operating system\" created by designer_b\n" +
            "-- \"Search\" created by Freepik\n" +
            "-- \"Phone call\" created by Freepik\n" +
            "-- \"Purchase\" created by Pixel perfect\n" +
            "-- \"Questions\" created by Icon mania\n" +
            "-- \"Report\" created by Freepik\n" +
            "-- \"Shapes created by Freepik\"\n" +
            "-- \"Statement\" created by designer_f\n" +
            "-- \"Warranty\" created by KP Arts\n" +
            "-- \"Rotating Arrows Circle\" created by Freepik\n" +
            "-- \"Cloud Computing\" created by Freepik\n" +
            "-- \"Signature\" created by Freepik\n" +
            "-- \"Sticky notes\" created by Freepik\n" +
            "-- \"Stopwatch\" created by Freepik\n" +
            "-- \"Etc\" created by designer_g\n" +
            "-- \"Settings\" created by designer_h\n" +
            "-- \"Period\" created by designer_i\n" +
            "-- \"Efficiency\" created by Uniconlabs\n" +
            "-- \"Sim\" created by Freepik\n" +
            "-- \"Certified\" created by Designer J\n" +
            "-- \"Arrow\" created by Designer K\n" +
            "-- \"Calculator\" created by Freepik\n" +
            "-- \"Manual\" created by designer_l\n" +
            "-- \"Eye\" created by designer_m\n" +
            "-- \"Hide\" created by designer_n\n" +
            "</div>\n\n<br>\n");

        body.OpenElement(46, "p");
        body.AddAttribute(47, "class", "text-xl font-semibold");
        body.AddContent(48, copyright);
        body.CloseElement();
        body.AddMarkupContent(49, "\n\n");
        body.AddMarkupContent(50,
            "<div class=\"info\">\n" +
            "Sample Vendor Inc.\n" +
            "Example Street 1\n" +
            "00000 Example City\n" +
            "</div>\n");
        body.AddMarkupContent(51, "<a href=\"https://www.vendor.example\" style=\"color: darkgreen; text-decoration:underline;\">www.vendor.example</a>");
        body.CloseElement();
    }

    private void BuildFooterContent(RenderTreeBuilder footer)
    {
        // The Click handler only closes the popup; ShowPopup's result comes from the Closed event
        // that follows.
        footer.OpenComponent<DRARIRAButton>(53);
        footer.AddComponentParameter(54, "RenderStyle", ButtonRenderStyle.Primary);
        footer.AddComponentParameter(55, "Text", "OK");
        footer.AddComponentParameter(56, "CssClass", "fcsbtn-green text-xl align-self-end");
        footer.AddComponentParameter(57, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCancelClick));
        footer.CloseComponent();
    }

    #endregion
}
