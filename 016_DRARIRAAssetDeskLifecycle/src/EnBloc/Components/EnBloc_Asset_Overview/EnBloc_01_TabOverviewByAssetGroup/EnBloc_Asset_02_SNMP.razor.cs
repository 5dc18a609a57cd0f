/*
 * Loads SNMP settings for the assets listed in DetailBaseData, merges them into one editable
 * display model, and writes edits back to every loaded asset. OnParametersSetAsync loads once per
 * DetailBaseData: it checks rights, fetches the records, builds one change-history entry per
 * asset, then builds the display model and a deep-cloned baseline. Store compares the model with
 * that baseline, copies the model into each asset record and sends them. On success it resets the
 * baseline and the history snapshots, so the next change is measured from the saved state.
 * Cancel_Click restores the baseline, and an Unauthorized response clears the stored token and
 * forces a login redirect.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text.Json;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_01_TabOverviewByAssetGroup;

public partial class EnBloc_Asset_02_SNMP
{
    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    [Parameter]
    public FormDetailBaseData DetailBaseData { get; set; }

    [CascadingParameter]
    public List<int> RightsList { get; set; }

    private SNMPIOModel Model { get; set; }
    private SNMPIOModel ModelOriginal { get; set; }

    public bool Right_Readable { get; set; }
    public bool Right_Editable { get; set; }
    private bool IsReadOnly { get; set; } = true;

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    //================================================

    private ChangeEnBlocHelper changeEnBlocHelper = new ChangeEnBlocHelper();
    private List<SNMPIOModel> enBlocData = new List<SNMPIOModel>();

    private List<UserChangeHistoryListIOModel> userChangeHistoryList = new List<UserChangeHistoryListIOModel>();

    //================================================

    protected override async Task OnParametersSetAsync()
    {
        // The type name is recorded before loading, so later parameter updates for the same
        // DetailBaseData skip the fetch; nothing here removes the entry again.
        if (DetailBaseData != null && RightsList != null && !DetailBaseData.LstNotReload.Contains(GetType().Name))
        {
            DetailBaseData.LstNotReload.Add(GetType().Name);

            // Rights are settled first, so IsReadOnly stays true unless Right_Editable is set.
            await CheckRights();
            IsReadOnly = !Right_Editable;

            // Cleared so a repeated load does not append a second set of entries.
            userChangeHistoryList.Clear();
            var httpClient = await apiHttpClient.GetAuthenticatedClient();
            // The request is started here but not awaited; the pending task is handed to
            // GetFromJsonAsync, which waits for it.
            Task<HttpResponseMessage> response = httpClient.PutAsJsonAsync("asset/GetEnBlocSNMPInfo",
                DetailBaseData?.PKIDDetails?.Select(x => x.PKID).ToList());

            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<SNMPIOModel>>>(response);

            if (result?.IsSuccess == true)
            {
                enBlocData = result.Data;
                if (result?.Data != null)
                    foreach (var item in result.Data)
                    {
                        // One history entry per asset. BeforChangeData is a deep snapshot taken at
                        // load and after each save, while CurrentData points at the live item, so a later edit shows
                        // up as the difference between the two.
                        UserChangeHistoryListIOModel userChangeHistoryListIOModel = new()
                        {
                            RefID = item.BaseInfo?.AssetID ?? 0,
                            RefName = item.BaseInfo?.AssetName ?? "",
                            BeforChangeData = item.DeepClone() ?? new SNMPIOModel(),
                            CurrentData = item,
                            Type = TypeOfUserChangeHistoryHistoryEventType.Edit,
                            TypeOfUserChangeHistory = TypeOfUserChangeHistory.EnBlocEditSNMP
                        };

                        userChangeHistoryList.Add(userChangeHistoryListIOModel);
                    }

                // When no assets come back, Model and ModelOriginal are not assigned here.
                if (enBlocData != null && enBlocData.Count > 0)
                {
                    Model = changeEnBlocHelper.LoadDisplayModel(enBlocData);
                    // A deep clone keeps edits to Model from also changing the baseline that Store
                    // and Cancel_Click rely on.
                    ModelOriginal = Model.DeepClone();
                }
            }
            else if (result?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
                await PopupMessageBox.ShowError(response, result?.Message);
        }
    }

    public void Cancel_Click()
    {
        // Cloning again keeps Model and ModelOriginal separate, so a second cancel still returns
        // to the saved state.
        Model = ModelOriginal.DeepClone();
    }

    public async Task<TypeOfStoreResult> Store()
    {
        // Nothing is sent when the display model matches the baseline.
        if (!DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal)) return TypeOfStoreResult.NotChanged;

        var httpClient = await apiHttpClient.GetAuthenticatedClient();

        // The merged values are written into the enBlocData records before the send, so the
        // request carries the edited records.
        changeEnBlocHelper.SaveDisplayModelToDBModels(enBlocData, Model);

        // Each history entry is re-pointed to the record with its AssetID; for example, the entry
        // with RefID 7 gets the enBlocData item whose AssetID is 7. When no record matches, the
        // old reference is kept.
        foreach (var item in userChangeHistoryList)
            item.CurrentData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault()
                               ?? item.CurrentData;

        Task<HttpResponseMessage> response = httpClient.PutAsJsonAsync("Asset/StoreEnBlocSNMPInfo", enBlocData);

        var result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

        if (result?.IsSuccess == true)
        {
            // The baseline moves only after a successful save; on failure, Model still differs
            // from it, so a later Store sends again.
            ModelOriginal = Model.DeepClone();

            // History is written only after the asset save succeeds, from each entry's
            // BeforChangeData and CurrentData.
            await new UserChangeHistoryWriter(httpClient, ADManagerSetClassic)
                .Store(userChangeHistoryList);

            foreach (var item in userChangeHistoryList)
            {
                // The snapshots are refreshed to the saved records, so later history records only
                // edits made after this save.
                var saved = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault();
                if (saved != null) item.BeforChangeData = saved.DeepClone();
            }

            return TypeOfStoreResult.Success;
        }
        else if (result?.ErrorCode == ErrorCodes.Unauthorized)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
            return TypeOfStoreResult.Failed;
        }
        else
        {
            await PopupMessageBox.ShowError(response, result?.Message);
            return TypeOfStoreResult.Failed;
        }
    }

    public Task CheckRights()
    {
        if (RightsList == null) return Task.CompletedTask;

        // Each right is a plain membership test on the cascaded list; when RightsList is null,
        // both flags keep their earlier values.
        Right_Editable = RightsList.Contains(23);
        Right_Readable = RightsList.Contains(196);

        return Task.CompletedTask;
    }
}
