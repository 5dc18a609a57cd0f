/*
 * Shows the shared unmanaged-asset fields of several assets as one form and lets the user edit
 * them together. On the first parameter set for a given DetailBaseData it checks rights, loads one
 * UnmanagedIOModel per selected PKID from the API, and snapshots each record for change history.
 * It then builds a single display Model from the records through ChangeEnBlocHelper and keeps a
 * deep copy of it in ModelOriginal. Store compares Model with ModelOriginal, writes the display
 * values back into every loaded record, sends the records to the API and then records change
 * history. Cancel_Click reverts Model to the copy, and BuildRenderTree draws a four-column
 * label/field grid bound to Model only when the read right is present.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_01_TabOverviewByAssetGroup;

public class EnBloc_Asset_03_Unmanaged : ComponentBase
{
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    [CascadingParameter] public List<int> RightsList { get; set; }


    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    [Parameter] public FormDetailBaseData DetailBaseData { get; set; }



    /// <summary>
    /// Starts as true so that fields stay locked until rights have been evaluated in
    /// OnParametersSetAsync.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;

    private ChangeEnBlocHelper changeEnBlocHelper = new ChangeEnBlocHelper();

    /// <summary>
    /// Holds the individual per-asset records from the API; Model is the combined view over them,
    /// and Store writes back into these same objects.
    /// </summary>
    private List<UnmanagedIOModel> enBlocData = new List<UnmanagedIOModel>();

    private UnmanagedIOModel Model { get; set; }
    private UnmanagedIOModel ModelOriginal { get; set; }


    /// <summary>
    /// Holds one entry per loaded asset, pairing a frozen BeforChangeData copy with the live record
    /// in CurrentData.
    /// </summary>
    private List<UserChangeHistoryListIOModel> userChangeHistoryList = new List<UserChangeHistoryListIOModel>();

    protected override async Task OnParametersSetAsync()
    {
        if (DetailBaseData != null && RightsList != null)
        {
            // The component's type name in LstNotReload marks this DetailBaseData as already
            // loaded. Later parameter updates therefore skip the reload and do not discard unsaved
            // edits in Model.
            if (DetailBaseData.LstNotReload.Contains(GetType().Name) == false)
            {
                DetailBaseData.LstNotReload.Add(GetType().Name);

                // CheckRights must finish before IsReadOnly is derived from Right_Editable.
                await CheckRights();
                IsReadOnly = !Right_Editable;

                // Clears the list so entries from an earlier load are not kept alongside the new
                // ones.
                userChangeHistoryList.Clear();

                var httpClient = await apiHttpClient.GetAuthenticatedClient();

                // The request body is the list of selected PKIDs; if PKIDDetails is null, the body
                // is null.
                var response = httpClient.PutAsJsonAsync("asset/GetEnBlocUnmanagedInfo",
                    DetailBaseData?.PKIDDetails?.Select(x => x.PKID).ToList());

                var result = await apiHttpClient
                       .GetFromJsonAsync<JsonResponse<List<UnmanagedIOModel>>>(response);

                if (result?.IsSuccess == true)
                {
                    enBlocData = result.Data;

                    if (result?.Data != null)
                    {
                        foreach (var item in result.Data)
                        {
                            // BeforChangeData is a deep copy while CurrentData is the record
                            // itself, so edits written into the record later show up as
                            // differences. A record without BaseInfo gets RefID 0 and an empty
                            // name.
                            userChangeHistoryList.Add(new UserChangeHistoryListIOModel
                            {
                                RefID = item.BaseInfo?.AssetID ?? 0,
                                RefName = item.BaseInfo?.AssetName ?? "",
                                BeforChangeData = item.DeepClone() ?? new UnmanagedIOModel(),
                                CurrentData = item,
                                Type = TypeOfUserChangeHistoryHistoryEventType.Updated,
                                TypeOfUserChangeHistory = TypeOfUserChangeHistory.AssetCommercial,
                            });
                        }
                    }

                    // With an empty or null list, Model stays as it was; BuildRenderTree then
                    // supplies an empty model so the form still renders.
                    if (enBlocData != null &&
                        enBlocData?.Count > 0)
                    {
                        Model = changeEnBlocHelper.LoadDisplayModel(enBlocData);
                        ModelOriginal = Model.DeepClone();
                    }
                }
                else if (result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // On Unauthorized the stored token is removed and a full page load to the
                    // login redirect follows.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else// if NOT Unauthorized
                {
                    // Any other failure, including a null result, is shown in the popup together
                    // with the response.
                    await PopupMessageBox.ShowError(response, result?.Message);
                }
            }
        }
    }

    public void Cancel_Click()
    {
        Model = ModelOriginal.DeepClone();
    }

    public async Task<TypeOfStoreResult> Store()
    {
        // Returns before any write-back or request when no property differs from the baseline.
        if (DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal) == false)
        {
            return TypeOfStoreResult.NOT_chanded;
        }

        // Copies the display values into each record of enBlocData; this has to happen before the
        // history refresh and the PUT so both see the edited values.
        changeEnBlocHelper.SaveDisplayModelToDBModels(enBlocData, Model);

        foreach (var item in userChangeHistoryList)
        {
            // Re-points each history entry to the record with the same AssetID. For example, an
            // entry with RefID 7 takes the record whose BaseInfo.AssetID is 7; if none matches,
            // the previous CurrentData is kept.
            item.CurrentData = enBlocData?
                .Where(x => x.BaseInfo?.AssetID == item.RefID)
                .FirstOrDefault() ?? item.CurrentData;
        }

        var httpClient = await apiHttpClient.GetAuthenticatedClient();
        var response = httpClient
                   .PutAsJsonAsync("Asset/StoreEnBlocUnmanagedInfo", enBlocData);

        var result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

        if (result?.IsSuccess == true)
        {
            // The baseline moves to the saved state only on success, so after a failed store the
            // edits still count as changed.
            ModelOriginal = Model.DeepClone();

            // Change history is written only after the asset data was stored, reusing the same
            // authenticated client.
            await new UserChangeHistoryWriter(httpClient, ADManagerSetClassic)
                .Store(userChangeHistoryList);
            // Rebases each entry's before-state on a fresh copy of the saved record, so the next
            // Store records only the changes made after this one.
            foreach (var item in userChangeHistoryList)
                item.BeforChangeData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;

            return TypeOfStoreResult.Changed;
        }
        else if (result?.ErrorCode == ErrorCodes.Unauthorized)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else// if NOT Unauthorized
        {
            await PopupMessageBox.ShowError(response, result?.Message);
        }

        // Reached for both the Unauthorized and the other error paths.
        return TypeOfStoreResult.ERROR;
    }

    /// <summary>
    /// Works synchronously and returns a completed task. When RightsList is null, both flags keep
    /// their previous values, which default to false.
    /// </summary>
    public Task CheckRights()
    {
        if (RightsList == null)
        {
            return Task.CompletedTask;
        }

        // Editing depends on the presence of ID 23 and reading on ID 196 in RightsList.
        Right_Editable = RightsList.Contains(23);

        Right_Readable = RightsList.Contains(196);

        return Task.CompletedTask;
    }

    public bool Right_Readable { get; set; }
    public bool Right_Editable { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Fills any null parts of Model so the bindings below can read nested properties without
        // null checks.
        if (Model == null)
        {
            Model = new UnmanagedIOModel();
        }
        if (Model.BaseInfo == null)
        {
            Model.BaseInfo = new AssetIOModel();
        }
        if (Model.AssetMonitorInfo == null)
        {
            Model.AssetMonitorInfo = new AssetMonitorIOModel();
        }
        if (Model.AssetCommercialInfo == null)
        {
            Model.AssetCommercialInfo = new AssetCommercialIOModel();
        }

        // Without the read right nothing at all is rendered.
        if (Right_Readable)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-enblocModalHeight px-2");

            builder.OpenElement(2, "div");
            // Four grid columns hold label, field, label, field, so each row shows two label/field
            // pairs.
            builder.AddAttribute(3, "class", "max-h-treeDetailUpper min-h-treeDetailUpper grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
            builder.AddAttribute(4, "style", "overflow:hidden");

            AddLabel(builder, 5, "Unmanaged-OutAt", ADLifecycleRESX.OutAt);

            // The OutAt date is always read-only, whatever the rights.
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(6);
            builder.AddComponentParameter(7, "Id", "Unmanaged-OutAt");
            builder.AddComponentParameter(8, "ReadOnly", true);
            builder.AddComponentParameter(9, "Value", Model.AssetCommercialInfo.OutAt);
            builder.AddComponentParameter(10, "ValueChanged",
                EventCallback.Factory.Create<DateTime?>(this, value => Model.AssetCommercialInfo.OutAt = value));
            builder.AddComponentParameter(11, "ValueExpression",
                (Expression<Func<DateTime?>>)(() => Model.AssetCommercialInfo.OutAt));
            builder.CloseComponent();

            AddPlaceholder(builder, 12);

            AddLabel(builder, 13, "Unmanaged-assetName", ADLifecycleRESX.AssetName);
            // The asset name is always read-only, unlike the other text fields, which follow
            // IsReadOnly.
            AddTextBox(builder, 14, "Unmanaged-assetName", true, Model.BaseInfo.AssetName,
                value => Model.BaseInfo.AssetName = value, () => Model.BaseInfo.AssetName);

            AddLabel(builder, 15, "Unmanaged-assetType", ADLifecycleRESX.AssetType);

            builder.OpenComponent<DRARIRAComboBoxAssetType>(16);
            // The asset group ID is passed to the combo box alongside the selected type.
            builder.AddComponentParameter(17, "AssetGroupID", Model.BaseInfo.AssetType_AssetGroupID);
            builder.AddComponentParameter(18, "Id", "Unmanaged-assetType");
            builder.AddComponentParameter(19, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(20, "Value", Model.BaseInfo.AssetTypeID);
            builder.AddComponentParameter(21, "ValueChanged",
                EventCallback.Factory.Create<int?>(this, value => Model.BaseInfo.AssetTypeID = value));
            builder.AddComponentParameter(22, "ValueExpression",
                (Expression<Func<int?>>)(() => Model.BaseInfo.AssetTypeID));
            builder.CloseComponent();

            AddLabel(builder, 23, "Unmanaged-model", ADLifecycleRESX.Model);
            AddTextBox(builder, 24, "Unmanaged-model", IsReadOnly, Model.BaseInfo.Model,
                value => Model.BaseInfo.Model = value, () => Model.BaseInfo.Model);

            AddPlaceholder(builder, 25);

            AddLabel(builder, 26, "Unmanaged-manufacturer", ADLifecycleRESX.Manufacturer);
            AddTextBox(builder, 27, "Unmanaged-manufacturer", IsReadOnly, Model.BaseInfo.Manufacturer,
                value => Model.BaseInfo.Manufacturer = value, () => Model.BaseInfo.Manufacturer);

            AddLabel(builder, 28, "Unmanaged-dimension", ADLifecycleRESX.Dimension);
            AddTextBox(builder, 29, "Unmanaged-dimension", IsReadOnly, Model.AssetMonitorInfo.Dimension,
                value => Model.AssetMonitorInfo.Dimension = value, () => Model.AssetMonitorInfo.Dimension);

            AddLabel(builder, 30, "Unmanaged-description", ADLifecycleRESX.Description);
            AddTextBox(builder, 31, "Unmanaged-description", IsReadOnly, Model.BaseInfo.Description,
                value => Model.BaseInfo.Description = value, () => Model.BaseInfo.Description);

            AddLabel(builder, 32, "Unmanaged-resolution", ADLifecycleRESX.Resolution);
            AddTextBox(builder, 33, "Unmanaged-resolution", IsReadOnly, Model.AssetMonitorInfo.Resolution,
                value => Model.AssetMonitorInfo.Resolution = value, () => Model.AssetMonitorInfo.Resolution);

            AddLabel(builder, 34, "Unmanaged-connection", ADLifecycleRESX.Connection);
            AddTextBox(builder, 35, "Unmanaged-connection", IsReadOnly, Model.AssetMonitorInfo.Connection,
                value => Model.AssetMonitorInfo.Connection = value, () => Model.AssetMonitorInfo.Connection);

            // Uses a top-margin class instead of vertical centering because the memo next to it
            // spans two rows.
            AddLabel(builder, 36, "Unmanaged-configuration", ADLifecycleRESX.Configuration, "font-medium mt-4");

            // The wrapper makes the three-row memo span two grid rows, which shifts the following
            // label/field pair.
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "row-span-2");
            builder.OpenComponent<DRARIRAMemoEdit>(39);
            builder.AddComponentParameter(40, "Rows", 3);
            builder.AddComponentParameter(41, "Id", "Unmanaged-configuration");
            builder.AddComponentParameter(42, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(43, "Text", Model.AssetMonitorInfo.Configuration);
            builder.AddComponentParameter(44, "TextChanged",
                EventCallback.Factory.Create<string>(this, value => Model.AssetMonitorInfo.Configuration = value));
            builder.AddComponentParameter(45, "TextExpression",
                (Expression<Func<string>>)(() => Model.AssetMonitorInfo.Configuration));
            builder.CloseComponent();
            builder.CloseElement();

            AddLabel(builder, 46, "Unmanaged-powerMngmt", ADLifecycleRESX.PowerManagement);
            AddTextBox(builder, 47, "Unmanaged-powerMngmt", IsReadOnly, Model.AssetMonitorInfo.PowerMngmt,
                value => Model.AssetMonitorInfo.PowerMngmt = value, () => Model.AssetMonitorInfo.PowerMngmt);

            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// The region gives the label's inner frames their own sequence numbers starting at 0, so only
    /// the outer sequence must stay unique and stable within BuildRenderTree.
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string cssClass = "font-medium my-auto")
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, text);
        builder.AddContent(4, ":");
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static void AddPlaceholder(RenderTreeBuilder builder, int sequence)
    {
        // Emits two empty labels that fill one label/field pair of grid cells and keep the next
        // fields in their columns.
        builder.AddMarkupContent(sequence,
            "<label class=\"font-medium my-auto\" for=\"Unmanaged-placeholder\"></label>\r\n            <label></label>");
    }

    /// <summary>
    /// Wraps a bound text box in a region keyed by sequence. The setter is wrapped in an
    /// EventCallback on this component, so a change triggers a re-render of this form.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, bool readOnly, string text,
        Action<string> setText, Expression<Func<string>> textExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRATextBox>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "ReadOnly", readOnly);
        builder.AddComponentParameter(3, "Text", text);
        builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
        builder.AddComponentParameter(5, "TextExpression", textExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
