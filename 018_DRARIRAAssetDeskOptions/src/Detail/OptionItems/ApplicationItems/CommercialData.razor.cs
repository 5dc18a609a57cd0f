/*
 * Keeps a currency code and a country code in ADManagerSetClassic. Values are read when parameters
 * are set, and selection handlers record changed keys. Edit, Save and Cancel switch the read-only
 * state around storing.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.ApplicationItems;

public partial class CommercialData : ComponentBase
{
    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        // The current field value is passed along with its key, and the awaited result replaces
        // it.
        currency = await ADManagerSetClassic.GetValueString("CurrencyCode", currency);
        country = await ADManagerSetClassic.GetValueString("CountryCode", country);
    }

    private void OnSelectedItemChangedHandler_Currency(CurrencySelectListItem value)
    {
        // A key is written only when it differs from the loaded code. While currency is still
        // null, no selection is recorded.
        if (value is not null && value.CurrencyKey is not null && currency is not null && currency != value.CurrencyKey)
        {
            ADManagerSetClassic.SetValue("CurrencyCode", value.CurrencyKey);
        }
    }
    private void OnSelectedItemChangedHandler_Country(API.BLL.IOModels.GenerateFromClassic.CountryIOModel value)
    {
        if (value is not null && value.CountryKey is not null && country is not null && country != value.CountryKey)
        {
            ADManagerSetClassic.SetValue("CountryCode", value.CountryKey);
        }
    }

    private void Edit_Click()
    {
        ADManagerSetClassic.ResetChangedValues();
        IsReadOnly = false;
    }
    private async Task Save_Click()
    {
        // The store result becomes IsReadOnly, so a false result leaves the form editable and
        // shows no toast.
        IsReadOnly = await ADManagerSetClassic.StoreToDBAsync();
        if (IsReadOnly)
        {
            // Rückmeldung an AppDetail, das Daten gespeichert wurden
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
        }
    }
    private async Task Cancel_Click()
    {
        IsReadOnly = true;
        // Rerunning the load re-reads both codes after leaving edit mode.
        await OnParametersSetAsync();
    }
}
