/*
 * Shows and edits one contract group record as a detail tab: a short name, a caption bound to
 * Description, and a type chosen from five fixed options. On the first parameter pass that has a
 * rights list, it derives the edit rights, loads the record by PKID from the API, applies stored
 * translations and keeps a snapshot for change detection. Store validates the short name and sends
 * the whole model with PUT. On success it takes back a new key when the response carries a long,
 * writes translations and refreshes the snapshot, which Cancel compares against. An unauthorized
 * response clears the stored access token and forces a full reload to the login redirect.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    /// <summary>
    /// Acts as an IFormDetail tab, so the host form drives it through Store, Cancel and CheckRights
    /// and passes the rights list down as a cascading value.
    /// </summary>
    public class ContractGroup_Overview : DRARIRAEditFormTemplateAPI, IFormDetail
    {
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        /// <summary>
        /// Starts read-only and only becomes editable once OnParametersSetAsync has derived the
        /// edit right and the demo and read-only flags allow it.
        /// </summary>
        bool IsReadOnly { get; set; } = true;
        ContractGroupIOModel ContractGroupInfo { get; set; }
        /// <summary>
        /// Baseline for change detection, set after each successful load and save; Store and Cancel
        /// compare ContractGroupInfo against it.
        /// </summary>
        private ContractGroupIOModel ContractGroupInfoOriginal { get; set; }
        /// <summary>
        /// Names the translated columns of the ContractGroup table by its ContractGroupID key;
        /// ShortName and Description are read in after loading and written out after saving.
        /// </summary>
        protected LocalizationDataSetting _LocalizationDataSetting { get; set; } = new()
        {
            TableName = "ContractGroup",
            PropNamePKID = "ContractGroupID",
            LstProperties = new List<string>
            {
                "ShortName",
                "Description"
            }
        };

        /// <summary>
        /// CSS class of the short-name label, passed by ref into the validation helper in Store, so
        /// a failed check can change how the label renders.
        /// </summary>
        private string css_ShortName = "text-black";

        /// <summary>
        /// Filled once in OnInitializedAsync and shared with the type combo box as its item list.
        /// </summary>
        private List<TypeOfContractGroupTypeCombo> TypeOfContractGroupTypeComboData = new();
        /// <summary>
        /// Explicit interface members are reached through casts to IFormDetail throughout this
        /// class.
        /// </summary>
        [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// Property names must match the ValueFieldName "value" and TextFieldName "displayText"
        /// that the combo box is given as strings.
        /// </summary>
        public record TypeOfContractGroupTypeCombo(int? value, string displayText);

        /// <summary>
        /// Removing this type's name from LstNotReload lets the next OnParametersSetAsync run a
        /// fresh load, even if an earlier instance left the name in the shared list.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

            // Keys 1 to 5 pair each type id with a localized label; key 1 is also the default type
            // for a new record in BuildRenderTree.
            TypeOfContractGroupTypeComboData.Add(new TypeOfContractGroupTypeCombo(1, ADContractRESX.General));
            TypeOfContractGroupTypeComboData.Add(new TypeOfContractGroupTypeCombo(2, ADContractRESX.License));
            TypeOfContractGroupTypeComboData.Add(new TypeOfContractGroupTypeCombo(3, ADContractRESX.Mobile));
            TypeOfContractGroupTypeComboData.Add(new TypeOfContractGroupTypeCombo(4, ADContractRESX.Purchase));
            TypeOfContractGroupTypeComboData.Add(new TypeOfContractGroupTypeCombo(5, ADContractRESX.Maintenance));

            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Loads only once per instance: the type name added to LstNotReload blocks later parameter
        /// updates from reloading and overwriting unsaved edits.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // When RightsList has not yet arrived, nothing happens and nothing is marked, so a
            // later parameter pass that brings the rights still performs the load.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name) == false)
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);

                await CheckRights();
                // Editing needs the edit right and is blocked in demo mode or when the host allows
                // reading only.
                IsReadOnly = !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode || DetailDataInfo.OnlyRightRead;

                // A null PKID means a new record; nothing is fetched and BuildRenderTree supplies
                // an empty model.
                if (DetailDataInfo.PKID is { })
                {
                    var client = await GetAuthenticatedClient(apiHttpClient);
                    // The request task is not awaited here; it is handed to the factory, which
                    // awaits and parses it, and is reused when showing an error.
                    var response = client.GetAsync($"ContractGroup/{DetailDataInfo.PKID}");
                    var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<ContractGroupIOModel>>(response);

                    if (jsonResponse?.IsSuccess == true)
                    {
                        ContractGroupInfo = jsonResponse.Data;
                        // Translations are applied before the snapshot is taken, so they do not
                        // count as user changes.
                        DBLocalizationData.ReadLocalization(ContractGroupInfo, _LocalizationDataSetting);
                        ContractGroupInfoOriginal = ContractGroupInfo.DeepClone();
                    }
                    else
                    {
                        // Unauthorized is handled by dropping the token and reloading the app; any
                        // other failure locks the form and reports the message.
                        if (jsonResponse?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            this.Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            IsReadOnly = true;
                            await PopupMessageBox.ShowError(response, jsonResponse?.Message);
                        }
                    }
                }
            }
        }

        [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

        /// <summary>
        /// Returns the result of the data-changed check, so the host can decide whether leaving the
        /// tab may discard edits.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            // Compares the current model with the snapshot taken at load time or at the last save.
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(ContractGroupInfo, ContractGroupInfoOriginal);
        }

        public async Task<TypeOfStoreResult> Store()
        {
            // Nothing is validated or sent when the model matches the snapshot; the host receives
            // ModelIsUnchanged instead of Success.
            if (!DataIsChangedHelper.HasPropItemChanged(ContractGroupInfo, ContractGroupInfoOriginal))
            {
                return TypeOfStoreResult.ModelIsUnchanged;
            }

            var errorMsg = new StringBuilder();

            // A null model counts as an empty short name, so validation fails instead of throwing.
            ValidateFieldHelper.ValidateField((string.IsNullOrWhiteSpace(ContractGroupInfo?.ShortName)), ADContractRESX.ShortName, ref css_ShortName, errorMsg);

            // Any collected validation message blocks the PUT, and the method falls through to
            // return Error.
            if (errorMsg.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", errorMsg.ToString(), DRARIRAPopupMessageBox.ButtonOk);
            }
            else
            {

                {
                    var client = await GetAuthenticatedClient(apiHttpClient);
                    // The whole model is sent with PUT for both new and existing records; the
                    // response Data carries the key when it is a long.
                    var response = client.PutAsJsonAsync("ContractGroup", ContractGroupInfo);
                    var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
                    if (jsonResponse?.IsSuccess == true)
                    {
                        // Only a long Data updates the key; for example Data 42L sets PKID to 42
                        // and ContractGroupID to 42, so later saves address the stored record.
                        if (DetailDataInfo != null && jsonResponse.Data != null && jsonResponse.Data is long)
                        {
                            DetailDataInfo.PKID = Convert.ToInt64(jsonResponse.Data);

                            if (ContractGroupInfo != null)
                            {
                                ContractGroupInfo.ContractGroupID = Convert.ToInt32(DetailDataInfo.PKID);
                            }
                        }

                        // Translations are written after the main record is saved, so a new record
                        // already has its key.
                        await DBLocalizationData.WriteLocalization(ContractGroupInfo, _LocalizationDataSetting);
                        // Refreshing the snapshot makes the saved state the new baseline, so an
                        // immediate Cancel reports no changes.
                        ContractGroupInfoOriginal = ContractGroupInfo.DeepClone();
                        // Recomputed because an earlier failed save may have forced read-only;
                        // null DetailDataInfo counts as neither demo nor read-only.
                        IsReadOnly = (!((IFormDetail)this).Right_Editable || (DetailDataInfo?.DemoMode ?? false) || (DetailDataInfo?.OnlyRightRead ?? false));
                        return TypeOfStoreResult.Success;
                    }
                    else
                    {
                        if (jsonResponse?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            this.Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            IsReadOnly = true;
                            await PopupMessageBox.ShowError(response, jsonResponse?.Message);
                        }
                    }
                }
            }

            // Reached after a validation failure and after any failed request, including the
            // unauthorized redirect.
            return TypeOfStoreResult.Error;
        }

        /// <summary>
        /// Completes synchronously; with no rights list it leaves both rights unchanged, and since
        /// these are plain bool properties they stay false unless set before.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains((int)TypeOfRight.Edit);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains((int)TypeOfRight.Read);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the tab markup by hand, with fixed sequence numbers that Blazor uses to match
        /// elements between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A new record gets an empty model with type 1, so the bindings below always have a
            // target and the combo box shows General.
            if (ContractGroupInfo == null)
            {
                ContractGroupInfo = new();
                ContractGroupInfo.ContractGroupTypeID = 1;
            }

            // Without the read right, only the style block at the end is rendered.
            if (((IFormDetail)this).Right_Readable)
            {
                #region Builder 0

                // Two-column grid: a 13rem label column and an input column, with each label
                // followed by its wrapped control.
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "style", "overflow:auto; height: calc(100vh - 40rem) !important");
                __builder.AddAttribute(2, "class", "grid grid-cols-[13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");

                __builder.OpenElement(3, "label");
                __builder.AddAttribute(4, "class", $"font-medium my-auto {css_ShortName}");
                __builder.AddAttribute(5, "for", "contract-ShortName");
                __builder.AddContent(6, ADContractRESX.ShortName);
                __builder.AddContent(7, ":");
                __builder.CloseElement();

                __builder.AddMarkupContent(8, "\r\n        ");
                __builder.OpenElement(9, "div");

                __builder.OpenComponent<DRARIRATextBox>(10);
                __builder.AddComponentParameter(11, "Id", "contract-ShortName");
                __builder.AddComponentParameter(12, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(13, "Text", ContractGroupInfo.ShortName);
                // Each keystroke callback writes straight into the model, which is what the change
                // checks in Store and Cancel see.
                __builder.AddComponentParameter(14, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>((object)this, (System.Action<string>)(__value => ContractGroupInfo.ShortName = __value)));
                __builder.AddComponentParameter(15, "TextExpression", 
                (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => ((ContractGroupInfo.ShortName))));
                __builder.CloseComponent();

                __builder.CloseElement();
                __builder.AddMarkupContent(16, "\r\n\r\n        ");
                __builder.OpenElement(17, "label");
                __builder.AddAttribute(18, "class", "font-medium my-auto");
                __builder.AddAttribute(19, "for", "contract-Description");
                __builder.AddContent(20, ADContractRESX.Caption);
                __builder.AddContent(21, ":");
                __builder.CloseElement();


                __builder.AddMarkupContent(22, "\r\n        ");
                __builder.OpenElement(23, "div");

                __builder.OpenComponent<DRARIRATextBox>(24);
                __builder.AddComponentParameter(25, "Id", "contract-Description");
                __builder.AddComponentParameter(26, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(27, "Text", ContractGroupInfo.Description);
                __builder.AddComponentParameter(28, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>((object)this, (System.Action<string>)(__value => ContractGroupInfo.Description = __value)));
                __builder.AddComponentParameter(29, "TextExpression", 
                (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => ((ContractGroupInfo.Description))));
                __builder.CloseComponent();

                __builder.CloseElement();
                __builder.AddMarkupContent(30, "\r\n\r\n        ");
                __builder.OpenElement(31, "label");
                __builder.AddAttribute(32, "class", "font-medium my-auto");
                __builder.AddAttribute(33, "for", "contract-Type");
                __builder.AddContent(34, ADContractRESX.Type);
                __builder.AddContent(35, ":");
                __builder.CloseElement();

                __builder.AddMarkupContent(36, "\r\n        ");
                __builder.OpenElement(37, "div");
                __builder.AddAttribute(38, "class", "text-3xl");

                // The combo box binds the nullable type id to the value field of the fixed list,
                // and AllowClear false keeps the user from clearing it.
                __builder.OpenComponent<DRARIRAComboBox<TypeOfContractGroupTypeCombo, int?>>(39);
                __builder.AddComponentParameter(40, "Data", TypeOfContractGroupTypeComboData);
                __builder.AddComponentParameter(41, "ValueFieldName", "value");
                __builder.AddComponentParameter(42, "TextFieldName", "displayText");
                __builder.AddComponentParameter(43, "AllowClear", false);
                // System entries keep their type even when the rest of the form is editable; a
                // null SystemEntry counts as false.
                __builder.AddComponentParameter(44, "ReadOnly", IsReadOnly || (ContractGroupInfo.SystemEntry ?? false));
                __builder.AddComponentParameter(45, "Value", ContractGroupInfo.ContractGroupTypeID);
                __builder.AddComponentParameter(46, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>((object)this, (System.Action<int?>)(__value => ContractGroupInfo.ContractGroupTypeID = __value)));
                __builder.CloseComponent();

                __builder.CloseElement();
                __builder.CloseElement();
                #endregion
            }

            #region Builder 1
            // Emitted whatever the rights, shrinking text in elements with the
            // dxbl-scroll-viewer-content class.
            __builder.AddMarkupContent(48, "<style>\r\n    .dxbl-scroll-viewer-content{\r\n        font-size: x-small !important;\r\n    }\r\n</style>");
            #endregion
        }
    }
}
