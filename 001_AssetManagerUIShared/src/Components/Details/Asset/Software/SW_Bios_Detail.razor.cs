/*
 * Shows the BIOS details of the asset selected in a detail form, as read-only fields. When
 * parameters are set, it loads the BIOS record for the asset's PKID. A shared list, LstNotReload,
 * on DetailDataInfo and keyed by this component's type name, stops repeat loads, and
 * initialization removes that key again. A successful load fills SWBiosInfo and a display text for
 * UEFI secure boot. A 401 clears the stored access token and reloads the app at the login
 * redirect, and other failures show a popup. The render tree is built by hand, with one region per
 * field holding a label and a read-only input.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Tree;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;

namespace AssetManagerUI.Shared.Components.Details.Asset.Software;

public class SW_Bios_Detail : ComponentBase
{

    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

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
    private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
    [Inject]
    private HttpClient httpClient { get; set; }
    [Inject]
    private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject]
    private ProtectedLocalStorage ProtectedLocalStore { get; set; }




    private SWBiosIOModel SWBiosInfo { get; set; }


    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; }


    private string UEFISecureBootText { get; set; } = string.Empty;

    /// <summary>
    /// Removing the type name here means a newly created instance loads its data on its first
    /// parameter set, even if an earlier instance left the name in the shared list.
    /// </summary>
    protected override Task OnInitializedAsync()
    {
        if (DetailDataInfo != null)
        {
            if(DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }
        }

        return base.OnInitializedAsync();

    }

    protected override async Task OnParametersSetAsync()
    {
        if (DetailDataInfo != null)
        {
            //依附主檔ID相同，選到如果設備換了才有機會NEW(代表同一個設備換了)
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name ))
            {
                // While the name is present, later parameter sets reuse the data already shown
                // instead of calling the API again.
                return;
            }
            // The name is added before the first await, so a parameter set that arrives while the
            // request is running also returns early.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            HttpClient client = await apiHttpClient.GetAuthenticatedClient();
            // The request task is passed on unawaited. GetFromJsonAsync reads its result, and
            // ShowError receives the same task if the call fails.
            var response = client.GetAsync($"swbios/GetByAssetId/{DetailDataInfo.PKID}");

            var _result = await apiHttpClient.GetFromJsonAsync<DRARIRA.AssetDesk.API.Core.Response.JsonResponse<SWBiosIOModel>>(response);

            if (_result?.IsSuccess == true)
            {
                this.SWBiosInfo = _result.Data;

                if (SWBiosInfo != null)
                {
                    // The raw UEFISecureBootEnabled value is turned into display text through the
                    // column dictionary, using the column name as the key.
                    this.UEFISecureBootText = ColumnEntryDic.Current.CorrectDisplayText("UEFISecureBootEnabled", SWBiosInfo?.UEFISecureBootEnabled);
                }
            }
            else if (_result?.ErrorCode == 401)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo($"/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, _result?.Message);
            }

        }
    }

    /// <summary>
    /// Rendering can run before the fetch completes, so an empty model stands in and every field
    /// shows blank until data arrives.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (SWBiosInfo == null)
        {
            SWBiosInfo = new SWBiosIOModel();
        }

        // Top-level fields use even sequence numbers from 0 to 16, with odd numbers for the
        // spacing markup between them. Because each field sits in its own region, the inner
        // sequence numbers can repeat from field to field.
        AddTextField(builder, 0, "bios_name", LocalizationDetailRESX.Name, SWBiosInfo.BiosName, value => SWBiosInfo.BiosName = value, () => SWBiosInfo.BiosName);
        builder.AddMarkupContent(1, "\r\n\r\n");
        AddTextField(builder, 2, "bios_Manufacturer", LocalizationDetailRESX.Manufacturer, SWBiosInfo.Manufacturer, value => SWBiosInfo.Manufacturer = value, () => SWBiosInfo.Manufacturer);
        builder.AddMarkupContent(3, "\r\n\r\n");
        AddTextField(builder, 4, "bios_BIOSVersion", LocalizationDetailRESX.BIOSVersion, SWBiosInfo.BIOSVersion, value => SWBiosInfo.BIOSVersion = value, () => SWBiosInfo.BIOSVersion);
        builder.AddMarkupContent(5, "\r\n\r\n");
        AddTextField(builder, 6, "bios_SMBIOSVersion", LocalizationDetailRESX.SMBIOSVersion, SWBiosInfo.SMBIOSVersion, value => SWBiosInfo.SMBIOSVersion = value, () => SWBiosInfo.SMBIOSVersion);
        builder.AddMarkupContent(7, "\r\n\r\n");
        AddTextField(builder, 8, "bios_Version", LocalizationDetailRESX.Version, SWBiosInfo.Version, value => SWBiosInfo.Version = value, () => SWBiosInfo.Version);
        builder.AddMarkupContent(9, "\r\n\r\n");
        AddTextField(builder, 10, "bios_SerialNo", LocalizationDetailRESX.SerialNumber, SWBiosInfo.SerialNo, value => SWBiosInfo.SerialNo = value, () => SWBiosInfo.SerialNo);
        builder.AddMarkupContent(11, "\r\n\r\n");

        // The release date is built inline because it needs a date picker instead of a text box.
        // Its inner sequence numbers 5 to 11 match the layout of AddTextField.
        builder.OpenRegion(12);
        AddLabel(builder, "bios_ReleaseDate", LocalizationDetailRESX.ReleaseDate);
        builder.AddMarkupContent(5, "\r\n");
        builder.OpenComponent<DRARIRADatePicker<DateTime?>>(6);
        builder.AddComponentParameter(7, "Id", "bios_ReleaseDate");
        builder.AddComponentParameter(8, "ReadOnly", true);
        builder.AddComponentParameter(9, "Date", SWBiosInfo.ReleaseDate);
        builder.AddComponentParameter(10, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => SWBiosInfo.ReleaseDate = value));
        builder.AddComponentParameter(11, "DateExpression", (System.Linq.Expressions.Expression<Func<DateTime?>>)(() => SWBiosInfo.ReleaseDate));
        builder.CloseComponent();
        builder.CloseRegion();

        builder.AddMarkupContent(13, "\r\n\r\n");
        AddTextField(builder, 14, "bios_Language", LocalizationDetailRESX.Language, SWBiosInfo.CurLanguage, value => SWBiosInfo.CurLanguage = value, () => SWBiosInfo.CurLanguage);
        builder.AddMarkupContent(15, "\r\n\r\n");
        // This field binds to the converted UEFISecureBootText instead of a model property, so it
        // shows the dictionary text rather than the raw value.
        AddTextField(builder, 16, "bios_UEFISecureBoot", LocalizationDetailRESX.UEFISecureBoot, UEFISecureBootText, value => UEFISecureBootText = value, () => UEFISecureBootText);
    }

    /// <summary>
    /// Wraps one label and text box in a region opened at the given sequence. The label uses inner
    /// numbers 0 to 4, the spacing uses 5 and the component uses 6 to 11. Text, TextChanged and
    /// TextExpression follow the Blazor binding pattern, so the box gets its value, its change
    /// callback and its expression together.
    /// </summary>
    private void AddTextField(RenderTreeBuilder builder, int sequence, string id, string caption, string text, Action<string> setText, System.Linq.Expressions.Expression<Func<string>> textExpression)
    {
        builder.OpenRegion(sequence);
        AddLabel(builder, id, caption);
        builder.AddMarkupContent(5, "\r\n");
        builder.OpenComponent<DRARIRATextBox>(6);
        builder.AddComponentParameter(7, "Id", id);
        builder.AddComponentParameter(8, "ReadOnly", true);
        builder.AddComponentParameter(9, "Text", text);
        builder.AddComponentParameter(10, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
        builder.AddComponentParameter(11, "TextExpression", textExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Emits a label whose "for" attribute points at the input with the same id and whose caption
    /// ends with a colon. It uses sequence numbers 0 to 4, so callers continue from 5.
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
}
