/*
 * A Blazor detail tab that loads one device type record from the API, lets the user edit its asset
 * group and name, and saves it back with a PUT. OnParametersSetAsync loads the record once per
 * detail session, guarded by the component's type name in DetailDataInfo.LstNotReload, and
 * OnInitializedAsync removes that name so a new instance loads again. The loaded record is
 * deep-cloned as a baseline. Store and Cancel both compare the edited copy against that baseline.
 * BuildRenderTree builds the form by hand from the same model, and the callbacks it wires write
 * edits straight into DeviceTypeInfo.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Controls.Common;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public class ChattelType_Overview : ComponentBase, IFormDetail
    {
        /// <summary>
        /// Cleared at the start of Store and set only when the server reports a duplicate;
        /// BuildRenderTree shows it in a red box below the fields.
        /// </summary>
        protected string errorMessage;// save errMessage if PUT failed

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        #region Business

        private DeviceTypeIOModel DeviceTypeInfo { get; set; }
        /// <summary>
        /// Snapshot used by Store and Cancel to detect edits; it is replaced after a successful
        /// save, so a repeated Store with no new edits returns Nothing.
        /// </summary>
        private DeviceTypeIOModel DeviceTypeOriginalInfo { get; set; }

        #endregion Business

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        /// <summary>
        /// Tells the localization helper which table, key property and translatable properties to
        /// read after loading and write after saving; only TypeName is localized.
        /// </summary>
        protected LocalizationDataSetting _LocalizationDataSetting { get; set; } = new LocalizationDataSetting()
        {
            TableName = "DeviceType",
            PropNamePKID = "DeviceTypeID",
            LstProperties = new List<string>()
            {
                "TypeName",
            }
        };

        #region Parameter Cascading [CascadingParameter]

        [CascadingParameter]
        List<int> IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        #endregion Parameter Cascading [CascadingParameter]

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        #region Methodes

        [Inject]
        private HttpClient httpClient { get; set; }


        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        protected override Task OnInitializedAsync()
        {
            // Removing the name lets a freshly created instance pass the guard in
            // OnParametersSetAsync and fetch its data.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);

            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {

            // Parameters can be set many times. Adding the name on the next line makes later
            // passes skip the fetch, so a reload doesn't overwrite unsaved edits. Loading also
            // waits until the cascaded RightsList is non-null.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                ShowBtnEdit = !DetailDataInfo.DemoMode;
                await CheckRights();

                // Read-only if any one flag applies: for example, editable true, demo false and
                // OnlyRightRead true still gives read-only.
                IsReadOnly = !((IFormDetail)this).Right_Editable | DetailDataInfo.DemoMode | DetailDataInfo.OnlyRightRead;

                // Without a PKID nothing is fetched, and BuildRenderTree later creates a default
                // model for a new record.
                if (DetailDataInfo.PKID != null)
                {
                    HttpClient client = await apiHttpClient.GetAuthenticatedClient();

                    // The request task is left unawaited here; GetFromJsonAsync awaits and
                    // deserializes it, and the same task is handed to ShowError if loading fails.
                    Task<HttpResponseMessage> _getDeviceTypeResponse = client.GetAsync($"DeviceType/{DetailDataInfo.PKID}");

                    JsonResponse<DeviceTypeIOModel> _resGetDeviceType = await apiHttpClient.GetFromJsonAsync<JsonResponse<DeviceTypeIOModel>>(_getDeviceTypeResponse);

                    if (_resGetDeviceType?.IsSuccess == true)
                    {
                        DeviceTypeInfo = _resGetDeviceType.Data;
                        DBLocalizationData.ReadLocalization<DeviceTypeIOModel>(DeviceTypeInfo, _LocalizationDataSetting);
                        // The clone is taken after ReadLocalization, so localized values belong to
                        // the baseline and don't count as changes.
                        DeviceTypeOriginalInfo = DataHelper.DeepClone(DeviceTypeInfo);
                        // Passed to the asset group combo box in BuildRenderTree as the group the
                        // record had when loaded.
                        if (DeviceTypeInfo != null)
                            AlwaysDisplayedDeviceGroupID = DeviceTypeInfo.DeviceGroupID;

                    }
                    else if (_resGetDeviceType?.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        // Drops the stored token from browser localStorage and forces a full page
                        // load of the login route.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);

                    }
                    else
                    {
                        ShowBtnEdit = DetailDataInfo != null ? !DetailDataInfo.DemoMode : false;
                        // A failed load locks the form before the error popup appears.
                        IsReadOnly = true;

                        await PopupMessageBox.ShowError(_getDeviceTypeResponse, _resGetDeviceType?.Message);
                    }
                }
            }
        }
        public async Task<TypeOfStoreResult> Store()
        {
            // Teste auf Errors
            errorMessage = string.Empty;
            // With no edits, Store skips validation and sends no request.
            if (DataIsChangedHelper.HasPropItemChanged(DeviceTypeInfo, DeviceTypeOriginalInfo) == false)
                return TypeOfStoreResult.Nothing;

            StringBuilder sbErrorFields = new StringBuilder();

            // The condition is true when the name is blank. css_Name is passed by ref so the
            // helper can change the label's class, and any message is appended to sbErrorFields.
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(DeviceTypeInfo?.TypeName),
                                                ADOrgaRESX.Name, ref css_Name, sbErrorFields);

            // Any collected message stops the save before a request is made.
            if (sbErrorFields.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", sbErrorFields.ToString(), new string[] { DRARIRAPopupMessageBox.ButtonOk });
                return TypeOfStoreResult.Error;
            }

            HttpClient client = await apiHttpClient.GetAuthenticatedClient();

            // The same PUT is used for new and existing records. When the response Data is a long,
            // it is taken as the record's key.
            Task<HttpResponseMessage> _putDeviceTypeResponse = client.PutAsJsonAsync("DeviceType", DeviceTypeInfo);

            JsonResponse _resPutDeviceType = await apiHttpClient.GetFromJsonAsync<JsonResponse>(_putDeviceTypeResponse);

            if (_resPutDeviceType?.IsSuccess == true)
            {
                // For example, Data of 42L sets PKID to 42 and DeviceTypeID to 42. Convert.ToInt32
                // throws OverflowException for keys beyond the int range.
                if (DetailDataInfo != null && _resPutDeviceType.Data != null && _resPutDeviceType.Data is long)
                {
                    DetailDataInfo.PKID = Convert.ToInt64(_resPutDeviceType.Data);

                    if (DeviceTypeInfo != null)
                        DeviceTypeInfo.DeviceTypeID = Convert.ToInt32(DetailDataInfo.PKID);
                }

                // Localization is written after the key is assigned, so a new record is stored
                // under its server-given ID.
                await DBLocalizationData.WriteLocalization<DeviceTypeIOModel>(DeviceTypeInfo, _LocalizationDataSetting);
                DeviceTypeOriginalInfo = DataHelper.DeepClone(DeviceTypeInfo);

                // Null-safe version of the rule used after loading, since DetailDataInfo isn't
                // checked on this path.
                IsReadOnly = !((IFormDetail)this).Right_Editable | (DetailDataInfo?.DemoMode ?? false) | (DetailDataInfo?.OnlyRightRead ?? false);

                return TypeOfStoreResult.Stored;
            }
            else if (_resPutDeviceType?.ErrorCode == ErrorCodes.GenericErrorAnderesKonzeptBereitsVorhanden)
            {
                // A duplicate keeps the form editable and shows the message inline instead of in a
                // popup.
                errorMessage = DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.DuplicateChattelType;
            }
            else if (_resPutDeviceType?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // Any other failure locks the form and shows the server message.
                IsReadOnly = true;
                await PopupMessageBox.ShowError(_putDeviceTypeResponse, _resPutDeviceType?.Message);
            }

            // Every path except a successful PUT ends here, including the unauthorized redirect.
            return TypeOfStoreResult.Error;
        }

        #endregion Methodes

        [CascadingParameter]
        private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
        public async Task<TypeOfCancelResult> Cancel()
        {
            // The cascading component decides the result by comparing the edited model with the
            // baseline.
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(DeviceTypeInfo, DeviceTypeOriginalInfo);
        }

        /// <summary>
        /// Starts true, so nothing can be edited until OnParametersSetAsync has applied the rights.
        /// </summary>
        bool IsReadOnly { get; set; } = true;

        private bool ShowBtnEdit { get; set; }

        /// <summary>
        /// Appended to the name label's class so the validation helper can mark the label.
        /// </summary>
        string css_Name = "text-black";

        /// <summary>
        /// Sets the editable flag when right 36 is in the list and the readable flag when 115 is.
        /// If the list is null, both flags keep their current values.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(36);// change
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(115);

            return Task.CompletedTask;
        }

        int? AlwaysDisplayedDeviceGroupID { get; set; } = null;

        string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Runs during rendering. When no record was loaded, the form binds to these defaults,
            // with DeviceGroupID starting at 10.
            if (DeviceTypeInfo == null)
            {
                DeviceTypeInfo = new DeviceTypeIOModel()
                {
                    DeviceGroupID = 10,
                    IsDefaultOfObjectGroup = false,
                    IsNWElementByDefault = false
                };
            }

            // Without the read right the tab renders nothing, although the default model above has
            // already been created.
            if (!((IFormDetail)this).Right_Readable)
                return;

            // The sequence numbers are constants so that Blazor's diffing can match elements
            // between renders; keep them fixed and unique when adding markup.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "px-2");

            builder.OpenElement(2, "div");
            // The grid class comes from a resource string.
            builder.AddAttribute(3, "class", OrgaClassValue);
            builder.AddAttribute(4, "style", "overflow:auto");

            // asset group
            builder.OpenElement(5, "label");
            builder.AddAttribute(6, "class", "font-medium my-auto");
            builder.AddAttribute(7, "for", "devicetype-assetgroupname");
            builder.AddContent(8, ADOrgaRESX.ObjectGroup);
            builder.AddContent(9, ":");
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-span-3");
            // Two-way binding: Value shows DeviceGroupID, ValueChanged writes the picked group
            // back, and ValueExpression names the bound property.
            builder.OpenComponent<DRARIRAComboBoxAssetGroup>(12);
            builder.AddComponentParameter(13, "HideDeviceGroupNonChattel", (bool?)true);
            builder.AddComponentParameter(14, "AlwaysDisplayedDeviceGroupID", AlwaysDisplayedDeviceGroupID);
            builder.AddComponentParameter(15, "Id", "devicetype-assetgroupname");
            builder.AddComponentParameter(16, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(17, "Value", DeviceTypeInfo.DeviceGroupID);
            builder.AddComponentParameter(18, "ValueChanged", EventCallback.Factory.Create<int>(this, groupId => { DeviceTypeInfo.DeviceGroupID = groupId; }));
            builder.AddComponentParameter(19, "ValueExpression", (Expression<Func<int>>)(() => DeviceTypeInfo.DeviceGroupID));
            builder.CloseComponent();
            builder.CloseElement();

            // name
            builder.OpenElement(20, "label");
            // css_Name carries any highlight set by validation in Store.
            builder.AddAttribute(21, "class", "font-medium my-auto " + css_Name);
            builder.AddAttribute(22, "for", "devicetype-name");
            builder.AddContent(23, ADOrgaRESX.Name);
            builder.AddContent(24, ":");
            builder.CloseElement();

            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-span-3");
            builder.OpenComponent<DRARIRATextBox>(27);
            builder.AddComponentParameter(28, "Id", "devicetype-name");
            builder.AddComponentParameter(29, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(30, "Text", DeviceTypeInfo.TypeName);
            // Edits go straight into DeviceTypeInfo, which is what HasPropItemChanged and Cancel
            // compare against the baseline.
            builder.AddComponentParameter(31, "TextChanged", EventCallback.Factory.Create<string>(this, text => { DeviceTypeInfo.TypeName = text; }));
            builder.AddComponentParameter(32, "TextExpression", (Expression<Func<string>>)(() => DeviceTypeInfo.TypeName));
            builder.CloseComponent();
            builder.CloseElement();

            // Present only after a PUT that reported a duplicate, until the next Store clears it.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "col-start-1 col-end-5 m-32 border border-red-500 p-4 text-red-500");
                builder.AddContent(35, errorMessage);
                builder.CloseElement();
            }

            // Closes the grid div, then the outer padded div.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
