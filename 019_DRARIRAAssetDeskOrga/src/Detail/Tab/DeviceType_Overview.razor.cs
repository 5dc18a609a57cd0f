/*
 * Loads one device type record by its key, lets the user edit it in a detail tab, and saves it
 * back through the authenticated API client. Each time parameters are set, the component checks
 * rights and decides whether the form is read-only, loads the record, reads its localized texts
 * and keeps a deep clone as the unchanged baseline. Store and Cancel compare the edited record
 * with that baseline to decide whether to save or warn. An unauthorized reply from either call
 * removes the stored access token and forces a login redirect.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public partial class DeviceType_Overview : ComponentBase , IFormDetail
    {
        #region Inject
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;
        [Inject]
        private NavigationManager Navigation { get; set; } = default!;
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;
        [Inject]
        private HttpClient httpClient { get; set; } = default!;
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = default!;
        #endregion Inject
        /// <summary>
        /// Ties the localized TypeName to the DeviceType table by DeviceTypeID; the same setting is
        /// used by ReadLocalization after loading and by WriteLocalization after saving.
        /// </summary>
        protected DRARIRA.AssetDesk.Controls.LocalizationDataSetting _LocalizationDataSetting { get; set; } = new()
        {
            TableName = "DeviceType",
            PropNamePKID = "DeviceTypeID",
            LstProperties = new List<string>() { "TypeName" },
        };

        /// <summary>
        /// Starts read-only and stays that way until rights are checked and the record has loaded.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;

        private string OrgaClassValue = DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.OrgaClass_VariableHeight;

        /// <summary>
        /// Passed by ref to ValidateFieldHelper in Store so the name field's style can follow the
        /// validation result.
        /// </summary>
        private string css_Name = "text-black";

        /// <summary>
        /// Cleared at the start of every Store and set only when the API reports a duplicate device
        /// type.
        /// </summary>
        protected string errorMessage;

        [Parameter]
        public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter]
        DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        private DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceTypeIOModel DeviceTypeInfo { get; set; }
        /// <summary>
        /// Baseline deep clone used by DataIsChangedHelper in Store and by the warning in Cancel;
        /// it is replaced after each successful save.
        /// </summary>
        private DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceTypeIOModel DeviceTypeOriginalInfo { get; set; }


        [CascadingParameter]
        List<int> IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// Set from the loaded record and true only when its DeviceGroupID equals 30.
        /// </summary>
        bool ShowDeviceGroupSoftware { get; set; }
        Int32? AlwaysDisplayedDeviceGroupID { get; set; }
        /// <summary>
        /// Removes this component's name from LstNotReload so a newly created instance loads its
        /// data again instead of being skipped in OnParametersSetAsync.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        
        /// <summary>
        /// Runs on every parameter change but loads at most once per instance, because the type
        /// name is added to LstNotReload before loading and later calls return early. Without
        /// DetailDataInfo or a RightsList nothing happens, and with a null PKID only the rights and
        /// the read-only state are set.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Rechteverwaltung erfolgt nach der öffentlichen Rechteverwaltung / Einschränkung
            if (DetailDataInfo == null || ((IFormDetail)this).RightsList == null || DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            await CheckRights();
            // The non-short-circuit ORs make any one flag enough; for example, editable rights
            // with DemoMode true still give a read-only form.
            IsReadOnly = !((IFormDetail)this).Right_Editable | DetailDataInfo.DemoMode | DetailDataInfo.OnlyRightRead;

            if (DetailDataInfo.PKID != null)
            {
                var client = await apiHttpClient.GetAuthenticatedClient();

                // The request task is not awaited here; the pending task is handed to the
                // factory's GetFromJsonAsync, which produces the parsed JsonResponse.
                var response = client.GetAsync($"DeviceType/{DetailDataInfo.PKID}");

                var apiResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<DeviceTypeIOModel>>(response);


                if (apiResponse?.IsSuccess == true)
                {
                    DeviceTypeInfo = apiResponse.Data;
                    // Localized values are read before cloning, so the baseline already holds them
                    // and an unchanged localized name does not count as an edit.
                    DBLocalizationData.ReadLocalization(DeviceTypeInfo, _LocalizationDataSetting);
                    DeviceTypeOriginalInfo = DeviceTypeInfo.DeepClone();
                    if (DeviceTypeInfo != null)
                    {
                        AlwaysDisplayedDeviceGroupID = DeviceTypeInfo.DeviceGroupID;
                        ShowDeviceGroupSoftware = DeviceTypeInfo.DeviceGroupID == 30;
                    }
                }
                else if (apiResponse != null && apiResponse.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                {
                    // Any other failure locks the form before showing the error from the response.
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(response, apiResponse?.Message);
                }
            }


        }


        /// <summary>
        /// Returns NoDataIsChanged when nothing differs from the baseline. Returns NotDataSaved
        /// when validation fails or the PUT fails, and DataSaved only after a successful save.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            errorMessage = string.Empty;
            // Im Modalfenster wurden keine Daten verändert.
            if (DataIsChangedHelper.HasPropItemChanged(DeviceTypeInfo, DeviceTypeOriginalInfo) == false)
            {
                return TypeOfStoreResult.NoDataIsChanged;
            }

            var sb = new StringBuilder();
            // Name	
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(DeviceTypeInfo?.TypeName), DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.Name, ref css_Name, sb);
            // A validation message ends the save with NotDataSaved after the popup, and no request
            // is sent.
            if(sb.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", sb.ToString(), DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox.ButtonOk);
            }
            else
            {
                var client = await apiHttpClient.GetAuthenticatedClient();
                var response = client.PutAsJsonAsync($"DeviceType", DeviceTypeInfo);

                var apiResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
                if (apiResponse?.IsSuccess == true)
                {
                    // A save can return the record's key as an Int64; it is copied into PKID and
                    // into the model. Convert.ToInt32 throws OverflowException for keys outside
                    // the Int32 range.
                    if (DetailDataInfo != null && apiResponse.Data != null && apiResponse.Data is Int64)
                    {
                        DetailDataInfo.PKID = Convert.ToInt64(apiResponse.Data);
                        if (DeviceTypeInfo != null)
                        {
                            DeviceTypeInfo.DeviceTypeID = Convert.ToInt32(DetailDataInfo.PKID);
                        }
                    }
                    await DBLocalizationData.WriteLocalization(DeviceTypeInfo, _LocalizationDataSetting);
                    // Resetting the baseline after writing localization makes an immediate second
                    // Store return NoDataIsChanged.
                    DeviceTypeOriginalInfo = DeviceTypeInfo?.DeepClone();

                    IsReadOnly = !((IFormDetail)this).Right_Editable | (DetailDataInfo?.DemoMode ?? false) | (DetailDataInfo?.OnlyRightRead ?? false);
                    return TypeOfStoreResult.DataSaved;
                }
                else if (apiResponse != null && apiResponse.ErrorCode == 638)
                {
                    errorMessage = DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.DuplicateDeviceType;
                }
                else if (apiResponse != null && apiResponse.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                {
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(response, apiResponse?.Message);
                }

            }



           
            // Reached after a validation failure or any failed save.
            return TypeOfStoreResult.NotDataSaved;
        }

        [CascadingParameter]
        DRARIRA.AssetDesk.Controls.Controls.DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; } = default!;
        /// <summary>
        /// Cancel wird vom EditComponent ausgelöst, wenn auf den Button Cancel gedrückt wird.
        /// </summary>
        /// <returns></returns>
        public async Task<TypeOfCancelResult> Cancel()
        {
            //Prüfe ob eine Datenänderung passiert ist
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(DeviceTypeInfo, DeviceTypeOriginalInfo);
        }


        #region IFormDetail

        /// <summary>
        /// Completes synchronously. It leaves both rights flags unchanged when RightsList is null;
        /// otherwise each flag depends only on whether its right number is in the list.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
            {
                return Task.CompletedTask;
            }
            // OrgaEdit
            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(36);
            // OrgaRead
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(115);


            return Task.CompletedTask;

        }

  
        #endregion IFormDetail
    }
}
