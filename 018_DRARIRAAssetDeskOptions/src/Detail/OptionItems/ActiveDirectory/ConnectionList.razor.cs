/*
 * Blazor options page that edits the Active Directory SSL flag and lists the configured domain
 * connections in a grid. On the first parameter set for a given DetailBaseData, it reads the
 * tracker settings, finds IsActiveDirectoryUseSSL and copies it into SSLConnection, its saved
 * baseline and the static ModActiveDirectory.UseSSL. The Edit, Save and Cancel buttons move the
 * page between read-only and edit mode. Save sends a PUT only when the checkbox differs from the
 * baseline. The connection grid and its detail form are configured once from GridSetting and
 * FormDetailSetting objects built at initialization.
 */
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Options.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.ActiveDirectory;

public class ConnectionList : DRARIRAEditFormTemplateAPI
{
    /// <summary>
    /// Starts true, so the checkbox is locked and only Edit is shown; Store and Save reset it to
    /// true, and Edit sets it to false.
    /// </summary>
    private bool IsReadOnly = true;

    /// <summary>
    /// Set in OnInitializedAsync; stays null until then, so the render path checks it before
    /// drawing the grid.
    /// </summary>
    private GridSetting gridSetting;
    [Parameter]
    public FormDetailBaseData DetailBaseData { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }


    [Inject]
    IJSRuntime JsRuntime { get; set; }

    [Inject]
    HttpClient httpClient { get; set; }

    [Inject]
    ApiHttpClientFactory apiHttpClient { get; set; }

    [Inject]
    ADManagerSetHelper ADManagerSetClassic { get; set; }

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    [CascadingParameter]
    DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    /// <summary>
    /// Current checkbox value, written by the checkbox's ValueChanged callback and by the load,
    /// Cancel and Store steps.
    /// </summary>
    private bool SSLConnection;

    /// <summary>
    /// Last loaded or successfully stored value; Save compares SSLConnection against it, and Cancel
    /// restores SSLConnection from it.
    /// </summary>
    private bool SSLConnectionOriginalValue;

    protected override async Task OnInitializedAsync()
    {
        // The component can render once while this awaited work is still running, so gridSetting
        // may be null in the first BuildRenderTree pass.
        await Task.Run(() =>
        {
            gridSetting = new GridSetting
            {
                Name = "ListADLoaderSettingsDomain",
                Caption = ADOptionsRESX.ActiveDirectoryConnection,
                GridUISettingID = 901,
                RequestUri = $"{"ADLoaderSettingsDomain"}/GetFullInfoList",
                OnCreateColumnSetting = CreateColumnSetting,
                FormDetailSet = CreateFormTemplateSetting(),
                DeleteButtonRight = 78,
                OpenTreeBtn = false

            };
        });
    }

    /// <summary>
    /// For custom specific irregular colum
    /// </summary>
    private List<DRARIRA.Controls.Classes.GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
    {
        // Each entry gives a data column name, a resource caption, two flags, a null argument and
        // a width in a string, e.g. "ADServer" at "300".
        GridColumnSettingList resultList =
            new(lstgridData, dicColumnTypeCode)
            {
                { "ADDomain", ADOptionsRESX.Domain, true, null, "250", true },
                { "ADServer", ADOptionsRESX.DomainController, true, null, "300", true },
                { "ADUserName",ADOptionsRESX.User, true, null, "250", true },
                { "IsImpersonation",ADOptionsRESX.IsImpersonation, true, null, "250", true }
            };

        return resultList.LstGridColumnSetting;
    }

    private FormDetailSetting CreateFormTemplateSetting()
    {
        // ConnectionDetail is the form opened for both new and edited rows; PKName names the key
        // field of a row, and RequestDeleteUri names the endpoint used for deletes.
        var premiseSetting = new FormDetailSetting
        {
            RequestDeleteUri = "ADLoaderSettingsDomain",
            PKName = "ADLoaderSettingsDomainID",
            FormDetailType = typeof(ConnectionDetail),
            FormDetailCaptionNew = ADOptionsRESX.NewConnection,
            FormDetailCaptionEdit = ADOptionsRESX.EditConnection

        };
        return premiseSetting;
    }


    protected override async Task OnParametersSetAsync()
    {
        // Adding the type name before any await makes the load run once per DetailBaseData, even
        // if parameters are set again while the request is pending.
        if (DetailBaseData != null && !DetailBaseData.LstNotReload.Contains(GetType().Name))
        {
            DetailBaseData.LstNotReload.Add(GetType().Name);
            var client = await GetAuthenticatedClient(apiHttpClient);
            // The request task is passed unawaited to apiHttpClient.GetFromJsonAsync, and is also
            // passed to ShowError on failure.
            var response = client.GetAsync("ADTrackerSet");

            var result = await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse<List<ADTrackerSetIOModel>>>(response);

            if (result?.IsSuccess == true)
            {
                if (result.Data != null)
                {

                    // Takes the value of the first IsActiveDirectoryUseSSL entry; if there is
                    // none, vResult is null and all three SSL values stay unchanged.
                    var vResult = (from x in result.Data
                                   where x.SettingName == "IsActiveDirectoryUseSSL"
                                   select x.SettingValue).FirstOrDefault();
                    if (vResult != null)
                    {
                        // A text value such as "True" or "false" goes through
                        // Convert.ToBoolean(string), which throws FormatException for any other
                        // text. A value the helper reports as an integer is converted first, so
                        // "1" gives true and "0" gives false; any non-zero number is true.
                        if (!STRFunctCommonFunct.CheckIsINT(vResult))
                        {
                            SSLConnection = Convert.ToBoolean(vResult);
                            SSLConnectionOriginalValue = SSLConnection;
                        }
                        else
                        {
                            SSLConnection = Convert.ToBoolean(STRFunctCommonFunct.ConvertToINT(vResult));
                            SSLConnectionOriginalValue = SSLConnection;
                        }

                        // Keeps the static flag on ModActiveDirectory equal to the value just
                        // loaded.
                        DRARIRA.ActiveDirectory.ModActiveDirectory.UseSSL = SSLConnection;
                    }
                }
            }

            else if (result?.ErrorCode == ErrorCodes.Unauthorized)
            {
                // On an unauthorized response, the stored access token is removed and the browser
                // does a full reload to the login redirect.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, result?.Message);
            }

        }
    }



    private void Edit_Click()
    {
        // Clears the changed-value tracking on the injected helper before editing starts.
        ADManagerSetClassic.ResetChangedValues();
        IsReadOnly = false;
    }

    private async void Cancel_Click()
    {
        IsReadOnly = true;
        // Throws away an unsaved checkbox change by restoring the baseline, and leaves edit mode.
        SSLConnection = SSLConnectionOriginalValue;
        // This calls the base class's OnParametersSetAsync, not this class's override, so the SSL
        // setting is not fetched again.
        await base.OnParametersSetAsync();
    }


    private async Task Save_Click()
    {
        // Only a real change triggers a PUT. If Store fails, the page stays in edit mode and the
        // baseline is kept, so the user can retry or cancel.
        if (SSLConnectionOriginalValue != SSLConnection)
        {
            var retValue = await Store();
            if (retValue == TypeOfStoreResult.Success)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
                {
                    ShowSavedDataSuccess = true
                });
                // Store has already set IsReadOnly to true on success; this moves the baseline to
                // the saved value.
                SSLConnectionOriginalValue = SSLConnection;
            }

        }
        else
        {
            // Nothing changed, so success is shown without a request, and the page goes back to
            // read-only.
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
            {
                ShowSavedDataSuccess = true
            });
            IsReadOnly = true;
        }

    }




    public async Task<DRARIRA.Controls.Classes.TypeOfStoreResult> Store()
    {
        var client = await GetAuthenticatedClient(apiHttpClient);
        // The bool is sent as an integer string: true becomes "1" and false becomes "0", which the
        // load path reads back through its integer branch.
        ADTrackerSetIOModel vADTrackerSetIOModel = new() { SettingName = "IsActiveDirectoryUseSSL", SettingValue = Convert.ToInt32(SSLConnection).ToString() };
        var response = client.PutAsJsonAsync("ADTrackerSet", vADTrackerSetIOModel);
        var result = await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse>(response);

        if (result?.IsSuccess == true)
        {
            IsReadOnly = true;
            // The static flag changes only after the server accepts the value.
            DRARIRA.ActiveDirectory.ModActiveDirectory.UseSSL = SSLConnection;

            return DRARIRA.Controls.Classes.TypeOfStoreResult.Success;
        }
        else if (result?.ErrorCode == ErrorCodes.Unauthorized)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
        {
            await PopupMessageBox.ShowError(response, result?.Message);
        }
        // Reached after both the login redirect and the error popup, so any failure reports
        // CommonError to the caller.
        return DRARIRA.Controls.Classes.TypeOfStoreResult.CommonError;

    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals, as Blazor's diffing expects; they stay unique even
        // when a conditional block is skipped.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "p-4 grid gap-x-4 h-optionDetailHeight");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "max-h-full p-4 grid grid-rows-option");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "h-full card");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "text-2xl card-header");
        builder.AddContent(8, ADOptionsRESX.ActiveDirectoryConnection);
        builder.CloseElement();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "text-2xl card-body h-innerDetailHeight pt-8");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "flex p-2 gap-4 pb-8");
        // Two-way binding: Value shows SSLConnection, ValueChanged writes it back, and
        // ValueExpression names the bound field; ReadOnly follows the edit mode.
        builder.OpenComponent<DRARIRACheckBox<bool>>(13);
        builder.AddAttribute(14, "Id", "mainboard_HotSwappable");
        builder.AddAttribute(15, "ReadOnly", IsReadOnly);
        builder.AddAttribute(16, "Value", SSLConnection);
        builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => SSLConnection = value));
        builder.AddAttribute(18, "ValueExpression", (Expression<Func<bool>>)(() => SSLConnection));
        builder.CloseComponent();
        builder.OpenElement(19, "label");
        builder.AddAttribute(20, "class", "font-medium my-auto ml-3");
        // The for attribute matches the checkbox Id above, so clicking the label targets the
        // checkbox.
        builder.AddAttribute(21, "for", "mainboard_HotSwappable");
        builder.AddContent(22, ADOptionsRESX.UseSSLConnection);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "card");
        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "text-2xl card-header");
        builder.AddContent(27, ADOptionsRESX.Connection);
        builder.CloseElement();
        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "text-2xl card-body");
        if (gridSetting != null)
        {
            builder.OpenComponent<DRARIRADxReportGridExpando>(30);
            builder.AddAttribute(31, "GridSet", gridSetting);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "card-footer");
        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "flex px-10 pb-6");
        // Exactly one of the two button sets is drawn: Edit when read-only, and Save with Cancel
        // when editing.
        if (IsReadOnly)
        {
            builder.OpenComponent<DRARIRAButton>(36);
            builder.AddAttribute(37, "CssClass", "fcsbtn-green rounded-lg text-xl font-semibold");
            builder.AddAttribute(38, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
            builder.AddAttribute(39, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(40, ADOptionsRESX.Edit)));
            builder.CloseComponent();
        }
        if (!IsReadOnly)
        {
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");

            builder.OpenComponent<DRARIRAButton>(43);
            builder.AddAttribute(44, "CssClass", "fcsbtn-green rounded-lg text-xl");
            builder.AddAttribute(45, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Save_Click));
            builder.AddAttribute(46, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(47, ADOptionsRESX.Save)));
            builder.CloseComponent();

            builder.OpenComponent<DRARIRAButton>(48);
            builder.AddAttribute(49, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
            builder.AddAttribute(50, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
            builder.AddAttribute(51, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(52, ADOptionsRESX.Cancel)));
            builder.CloseComponent();

            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
