/*
 * Shows the user-defined fields of a detail form, nested by table type, then tab key, then group
 * key, and lets the user edit them and then save or discard the changes. OnInitializedAsync
 * removes the component's type name from LstNotReload, so the next OnParametersSetAsync loads once
 * and adds the name back; later parameter sets then return early. That load works out rights and
 * the read-only state, reads the configured grid column count, and deep-clones the live dictionary
 * as a baseline. BuildRenderTree walks the dictionary and hands each group to UserDefinedTabGroup.
 * Store, Cancel and Cancel_Click each work from the live dictionary and that baseline.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.UserDefFields.Logging;
using DRARIRA.AssetDesk.UserDefFields.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.UserDefFields.DetailTab
{
    /// <summary>
    /// Holds its edit state in IsReadOnlyInternal and ShowBtnEdit, and its saved state in
    /// DicUserDefInfosOriginalInfoForPage, all set up in OnParametersSetAsync.
    /// </summary>
    public class UserDefinedTab : ComponentBase
    {
        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Supplies the configured number of grid columns read in OnParametersSetAsync.
        /// </summary>
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        /// <summary>
        /// Store gets its authenticated client from this factory and also passes the factory on to
        /// StoreData.
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Carries the live three-level dictionary, the list of table types and DetailDataInfo;
        /// Cancel_Click replaces the dictionary with a fresh copy of the baseline.
        /// </summary>
        [Parameter]
        public UserDefInfosDataHelperData Data { get; set; }

        /// <summary>
        /// Nullable: only true forces read-only, while null and false leave the choice to the other
        /// flags.
        /// </summary>
        [Parameter]
        public bool? IsReadOnly { get; set; }

        /// <summary>
        /// Passed unchanged to StoreData with every save.
        /// </summary>
        [Parameter]
        public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }

        /// <summary>
        /// Registerkarte in einem DetailForm mit einem Edit-Button außerhalb der Registerkarte?
        /// </summary>
        [Parameter]
        public bool DetailFormWithEditBtn { get; set; } = false;
        /// <summary>
        /// The effective read-only flag given to every group and used to decide whether Save and
        /// Cancel are shown; it starts as true, so nothing is editable before parameters have
        /// loaded.
        /// </summary>
        private bool IsReadOnlyInternal { get; set; } = true;

        /// <summary>
        /// Shows the error message when StoreData reports ErrorCodes.Error.
        /// </summary>
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [CascadingParameter]
        private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
        /// <summary>
        /// Cascaded rights; OnParametersSetAsync waits until this is non-null before it loads.
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; }
        /// <summary>
        /// Both flags are set by CheckRights; Right_Editable feeds the read-only state and the Edit
        /// button.
        /// </summary>
        public bool Right_Readable { get; set; } = false;
        public bool Right_Editable { get; set; } = false;
        /// <summary>
        /// Controls the Edit button in edit-button mode; Edit_Click hides it, and Cancel_Click and
        /// Store show it again.
        /// </summary>
        private bool ShowBtnEdit { get; set; } = false;

        /// <summary>
        /// Defaults to two columns; a configured count above zero replaces it, for example 3 gives
        /// "grid-cols-colcount3".
        /// </summary>
        string GridStyleName = "grid-cols-colcount2";
        const string GridBasicStyle = "grid-cols-colcount";

        /// <summary>
        /// Filled once by FillDicTableUserDefInfosCaption; a table type missing from it gets no
        /// title bar.
        /// </summary>
        private Dictionary<TypeOfTableUserDefInfos, string> DicTableUserDefInfosCaptionForPage { get; set; }
        /// <summary>
        /// Deep copy of the live dictionary taken at load and after each successful save. Store and
        /// Cancel compare against it, and Cancel_Click restores from it.
        /// </summary>
        private Dictionary<TypeOfTableUserDefInfos, Dictionary<string, Dictionary<string, List<UserDefInfosIOModel>>>> DicUserDefInfosOriginalInfoForPage { get; set; }
        /// <summary>
        /// Tab key meaning "no named tab"; when tabs are shown anyway, its page is titled
        /// ADUserDefFieldsRESX.TabCommon.
        /// </summary>
        const string none = "NONE";

        #region Override

        protected override Task OnInitializedAsync()
        {
            // Clearing the marker means the OnParametersSetAsync that follows initialisation loads
            // again, even if an earlier instance left the name in the list.
            if (Data?.DetailDataInfo != null && Data.DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                Data.DetailDataInfo.LstNotReload.Remove(this.GetType().Name);

            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // These three guards return without adding the marker, so a later parameter set can
            // try again once Data, DetailDataInfo and the cascaded RightsList are present.
            if (Data == null) return;
            if (Data.DetailDataInfo == null) return;
            if (RightsList == null) return;
            // After one load the marker makes every later parameter set return here, so re-renders
            // from the parent don't overwrite the baseline or the current edit state.
            if (Data.DetailDataInfo.LstNotReload.Contains(this.GetType().Name)) return;
            Data.DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            // Demo mode hides the Edit button.
            ShowBtnEdit = Data.DetailDataInfo.DemoMode == false;

            // Must run before the next line, because the read-only formula reads Right_Editable.
            await CheckRights();
            // Read-only if any condition holds. In edit-button mode the form always starts
            // read-only and becomes editable only through Edit_Click.
            IsReadOnlyInternal = IsReadOnly == true || DetailFormWithEditBtn == true || Right_Editable == false || Data.DetailDataInfo.DemoMode == true;

            // Failures here are written to the log file and swallowed; an exception before the
            // clone leaves the baseline as it was.
            try
            {
                int NumberDisplayUserDefiniedColumns = await ADManagerSetClassic.GetValueInt("NumberDisplayUserDefiniedColumns");
                if (NumberDisplayUserDefiniedColumns > 0) this.GridStyleName = GridBasicStyle + NumberDisplayUserDefiniedColumns.ToString();

                FillDicTableUserDefInfosCaption();

                // The groups receive entries of the live dictionary, so the baseline has to be a
                // separate copy for the later comparisons to see any changes.
                DicUserDefInfosOriginalInfoForPage = Data.DicUserDefInfosInfoForPage.DeepClone();

            }
            catch (Exception ex)
            {
                LogToFileAssetDeskUserDefFields.LOGFILE._LogToFile(ex);
            }
        }

        #endregion

        #region Render Tree
        /// <summary>
        /// Renders nothing unless the live dictionary has entries and the table-type list is set.
        /// The fixed sequence numbers identify each call site for Blazor's diffing and must stay
        /// constant per call.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (Data != null && Data.DicUserDefInfosInfoForPage != null)
            {
                if (Data.DicUserDefInfosInfoForPage?.Count > 0 && Data.LstTableUserDefInfosType != null)
                {
                    if (Data.DicUserDefInfosInfoForPage?.Count > 0)
                    {
                        // Extra padding is added only when more than one table type is listed.
                        string css = Data.LstTableUserDefInfosType.Count > 1 ? "max-h-assetDetailMax min-h-assetDetailMin px-9 pt-8" : "max-h-assetDetailMax min-h-assetDetailMin";

                        #region Group-Tabs Body
                        __builder.OpenElement(0, "div");
                        __builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");

                        __builder.OpenElement(2, "div");
                        __builder.AddAttribute(3, "class", css);
                        __builder.AddAttribute(4, "style", "overflow:auto");

                        // One block per table type; a title bar, and a tab control or a plain list
                        // of groups, are chosen separately for each block.
                        foreach (KeyValuePair<TypeOfTableUserDefInfos, Dictionary<string, Dictionary<string, List<UserDefInfosIOModel>>>> keyValuePairTableAndTab in Data.DicUserDefInfosInfoForPage)
                        {
                            bool showTableTitle = false;
                            bool showTabControler = false;
                            string classNameTableTabHeightOnly = "h-assetUserDefHeight";
                            string classNameTableTab = "grid " + GridStyleName + " gap-8 px-9 py-8 w-full ronded-xl text-xl align-content-start";
                            string classnameGridInUserDefGroupInTab = "grid " + GridStyleName + " gap-8 p-12 w-full ronded-xl text-xl align-content-start";

                            #region Table Title
                            // A title appears only for table types that have a caption in
                            // DicTableUserDefInfosCaptionForPage.
                            if (DicTableUserDefInfosCaptionForPage != null && DicTableUserDefInfosCaptionForPage.ContainsKey(keyValuePairTableAndTab.Key))
                                showTableTitle = true;

                            if (showTableTitle && DicTableUserDefInfosCaptionForPage != null)
                            {
                                __builder.OpenElement(5, "div");
                                __builder.AddAttribute(6, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                                __builder.AddContent(7, DicTableUserDefInfosCaptionForPage[keyValuePairTableAndTab.Key]);
                                __builder.CloseElement();

                                // With a title bar, the wrapper becomes a bordered card, and the
                                // inner grids use less padding so they fit inside it.
                                classNameTableTabHeightOnly = "grid gap-4 p-4 w-full ronded-xl text-xl align-content-start mb-8 mt-2 rounded-lg border";
                                classNameTableTab = "grid " + GridStyleName + " gap-8 p-0 w-full ronded-xl text-xl align-content-start";
                                classnameGridInUserDefGroupInTab = "grid " + GridStyleName + " gap-4 p-4 w-full ronded-xl text-xl align-content-start";
                            }
                            #endregion

                            #region Tab Controler
                            // Tabs are used when the table has more than one tab key or its only
                            // key is not NONE. For example, {NONE} gives no tabs, {NONE, "Net"}
                            // gives two tabs, and {"Net"} gives one tab.
                            foreach (KeyValuePair<string, Dictionary<string, List<UserDefInfosIOModel>>> keyValuePairTabAndGroup in keyValuePairTableAndTab.Value)
                            {
                                if (keyValuePairTableAndTab.Value.Count > 1 || keyValuePairTabAndGroup.Key != none) //Key NONE as TabControler
                                    showTabControler = true;
                            }

                            // Without a title, a tabbed block still gets inner padding around the
                            // tab control.
                            if (!showTableTitle && showTabControler)
                                classNameTableTabHeightOnly = classNameTableTabHeightOnly + " p-4";
                            #endregion

                            __builder.OpenElement(8, "div");
                            __builder.AddAttribute(9, "class", classNameTableTabHeightOnly);

                            #region Generate Groups per Tab
                            if (showTabControler)
                            {
                                __builder.OpenElement(10, "div");
                                __builder.AddAttribute(11, "class", "rounded-lg border");

                                #region DxTabs
                                // One DxTabPage per tab key, in the dictionary's enumeration
                                // order.
                                __builder.OpenComponent<DevExpress.Blazor.DxTabs>(12);
                                __builder.AddComponentParameter(13, "SizeMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.SizeMode?>(DevExpress.Blazor.SizeMode.Large));
                                __builder.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {

                                    foreach (KeyValuePair<string, Dictionary<string, List<UserDefInfosIOModel>>> keyValuePairTabAndGroup in keyValuePairTableAndTab.Value)
                                    {
                                        #region DxTabPage
                                        string tabPageTitle = keyValuePairTabAndGroup.Key == none ? ADUserDefFieldsRESX.TabCommon : keyValuePairTabAndGroup.Key;
                                        __builder2.OpenComponent<DevExpress.Blazor.DxTabPage>(15);
                                        __builder2.AddComponentParameter(16, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(tabPageTitle));
                                        __builder2.AddComponentParameter(17, "CssClass", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("tabPage"));
                                        __builder2.AddAttribute(18, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                                            foreach (KeyValuePair<string, List<UserDefInfosIOModel>> userDefGroupKeyAndIOModels in keyValuePairTabAndGroup.Value)
                                            {
                                                // Each group is rendered by UserDefinedTabGroup. It
                                                // gets the whole table entry, its own group entry,
                                                // the effective read-only flag and the grid class
                                                // for tabbed layout.
                                                __builder3.OpenComponent<DRARIRA.AssetDesk.UserDefFields.DetailTab.UserDefinedTabGroup>(19);
                                                __builder3.AddComponentParameter(20, "DetailFormWithEditBtn", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(this.DetailFormWithEditBtn));
                                                __builder3.AddComponentParameter(21, "KeyValuePairTableAndTab", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.KeyValuePair<DRARIRA.AssetDesk.API.Core.Enums.TypeOfTableUserDefInfos, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DRARIRA.AssetDesk.API.BLL.IOModels.Special.UserDefInfosIOModel>>>>>(keyValuePairTableAndTab));
                                                __builder3.AddComponentParameter(22, "KeyValuePairGroupAndFieldList", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.KeyValuePair<System.String, System.Collections.Generic.List<DRARIRA.AssetDesk.API.BLL.IOModels.Special.UserDefInfosIOModel>>>(userDefGroupKeyAndIOModels));
                                                __builder3.AddComponentParameter(23, "IsReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(this.IsReadOnlyInternal));
                                                __builder3.AddComponentParameter(24, "ClassnameGrid", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(classnameGridInUserDefGroupInTab));
                                                __builder3.CloseComponent();
                                            }
                                        }
                                       ));
                                        __builder2.CloseComponent();
                                        #endregion
                                    }
                                }
                                ));
                                __builder.CloseComponent();
                                #endregion

                                __builder.CloseElement();
                            }
                            #region Common Tab without Controler Tabs
                            else
                            {
                                // Reaching this branch means the table has at most one tab key and
                                // no key other than NONE, so its groups are read directly from the
                                // NONE entry and laid out with classNameTableTab.
                                foreach (KeyValuePair<string, List<UserDefInfosIOModel>> userDefGroupKeyAndIOModels in keyValuePairTableAndTab.Value[none])
                                {
                                    __builder.OpenComponent<DRARIRA.AssetDesk.UserDefFields.DetailTab.UserDefinedTabGroup>(25);
                                    __builder.AddComponentParameter(26, "DetailFormWithEditBtn", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(this.DetailFormWithEditBtn));
                                    __builder.AddComponentParameter(27, "KeyValuePairTableAndTab", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.KeyValuePair<DRARIRA.AssetDesk.API.Core.Enums.TypeOfTableUserDefInfos, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DRARIRA.AssetDesk.API.BLL.IOModels.Special.UserDefInfosIOModel>>>>>(keyValuePairTableAndTab));
                                    __builder.AddComponentParameter(28, "KeyValuePairGroupAndFieldList", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.KeyValuePair<System.String, System.Collections.Generic.List<DRARIRA.AssetDesk.API.BLL.IOModels.Special.UserDefInfosIOModel>>>(userDefGroupKeyAndIOModels));
                                    __builder.AddComponentParameter(29, "IsReadOnly", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(this.IsReadOnlyInternal));
                                    __builder.AddComponentParameter(30, "ClassnameGrid", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(classNameTableTab));
                                    __builder.CloseComponent();
                                }
                            }
                            #endregion
                            #endregion

                            __builder.CloseElement();
                        }

                        __builder.CloseElement();
                        #endregion

                        #region Edit Button
                        // The Edit, Save and Cancel buttons exist only in edit-button mode;
                        // otherwise saving and cancelling go through the public Store and Cancel
                        // methods.
                        if (DetailFormWithEditBtn)
                        {
                            __builder.OpenElement(31, "div");
                            __builder.AddAttribute(32, "class", "flex px-10 pb-6");

                            // Edit needs both the edit right and ShowBtnEdit, which is false in
                            // demo mode and while editing.
                            if (ShowBtnEdit && Right_Editable)
                            {
                                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRAButton>(33);
                                __builder.AddComponentParameter(34, "CssClass", "fcsbtn-green rounded-lg text-xl font-semibold");
                                __builder.AddComponentParameter(35, "Click", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(Edit_Click)));
                                __builder.AddAttribute(36, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.RenderFragment>)((context) => (__builder2) => {
                                    __builder2.AddContent(37, ADUserDefFieldsRESX.Edit);
                                }
                                ));
                                __builder.CloseComponent();
                            }
                            #endregion
                            #region Save Button

                            // Save and Cancel appear only while the tab is editable, which in
                            // edit-button mode follows Edit_Click.
                            if (!IsReadOnlyInternal)
                            {
                                __builder.OpenElement(38, "div");
                                __builder.AddAttribute(39, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRAButton>(40);
                                __builder.AddComponentParameter(41, "CssClass", "fcsbtn-green rounded-lg text-xl");
                                __builder.AddComponentParameter(42, "Click", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(Store_Click)));
                                __builder.AddAttribute(43, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.RenderFragment>)((context) => (__builder2) => {
                                    __builder2.AddContent(44, ADUserDefFieldsRESX.Save);
                                }
                                ));
                                __builder.CloseComponent();
                                #endregion
                                #region Cancel-Button
                                __builder.AddMarkupContent(45, "\r\n\t\t\t\t\t\t\t");
                                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRAButton>(46);
                                __builder.AddComponentParameter(47, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                                __builder.AddComponentParameter(48, "Click", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(Cancel_Click)));
                                __builder.AddAttribute(49, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.RenderFragment>)((context) => (__builder2) => {
                                    __builder2.AddContent(50, ADUserDefFieldsRESX.Cancel);
                                }
                                ));
                                __builder.CloseComponent();
                                #endregion
                                __builder.CloseElement();
                            }

                            __builder.CloseElement();
                        }

                        __builder.CloseElement();
                    }
                }
            }
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Builds the caption map only on the first call, covering the four table types listed;
        /// later calls keep the existing map.
        /// </summary>
        private void FillDicTableUserDefInfosCaption()
        {
            if (DicTableUserDefInfosCaptionForPage == null)
                DicTableUserDefInfosCaptionForPage = new Dictionary<TypeOfTableUserDefInfos, string>() {
                        { TypeOfTableUserDefInfos.General, ADUserDefFieldsRESX.TableType_UserDefInfosGeneral },
                        { TypeOfTableUserDefInfos.Device, ADUserDefFieldsRESX.TableType_UserDefInfosDevice},
                        { TypeOfTableUserDefInfos.Chattel, ADUserDefFieldsRESX.TableType_UserDefInfosChattel },
                        { TypeOfTableUserDefInfos.AbstractObject, ADUserDefFieldsRESX.TableType_UserDefInfosAbstractObject } };
        }
        /// <summary>
        /// Makes the tab editable and hides Edit, so the next render swaps Edit for Save and
        /// Cancel.
        /// </summary>
        private void Edit_Click()
        {
            IsReadOnlyInternal = false;
            ShowBtnEdit = false;
        }

        /// <summary>
        /// Discards edits by replacing the live dictionary with a new deep copy of the baseline.
        /// The baseline itself stays untouched, so it can be restored again and the groups never
        /// share its objects.
        /// </summary>
        private void Cancel_Click()
        {
            IsReadOnlyInternal = true;
            ShowBtnEdit = Data?.DetailDataInfo != null && Data.DetailDataInfo.DemoMode == false;
            if (Data != null)
                Data.DicUserDefInfosInfoForPage = DicUserDefInfosOriginalInfoForPage.DeepClone();
        }

        /// <summary>
        /// Runs synchronously and only sets flags. Right_Editable is true when RightsList contains
        /// 23, and Right_Readable when it contains 196; a null list leaves both unchanged.
        /// </summary>
        public Task CheckRights()
        {
            if (RightsList == null) return Task.CompletedTask;

            Right_Editable = RightsList.Contains(23);
            Right_Readable = RightsList.Contains(196);

            return Task.CompletedTask;
        }
        #endregion

        #region Store-Button-OnCLick
        /// <summary>
        /// Passes no node ID and forces the Edit button back after saving or not saving. NotNeeded
        /// returns without a re-render; after Saved, the live data becomes the new baseline, so a
        /// later cancel returns to the saved values.
        /// </summary>
        private async void Store_Click()
        {
            TypeOfStoreResult storeResult = await Store(null, true);
            if (storeResult == TypeOfStoreResult.NotNeeded) return;
            if (storeResult == TypeOfStoreResult.Saved)
                DicUserDefInfosOriginalInfoForPage = Data?.DicUserDefInfosInfoForPage.DeepClone();
            StateHasChanged();
            await Task.Delay(1);
        }
        #endregion

        #region StoreCancel public
        /// <summary>
        /// Raised only after a successful save in edit-button mode, to show the saved-data
        /// notification.
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }


        /// <summary>
        /// Flattens the live dictionary, optionally stamps a connection ID on it, and sends it to
        /// StoreData together with the flattened baseline. It then handles error codes and sets the
        /// read-only state and Edit button from the store result.
        /// </summary>
        public async Task<TypeOfStoreResult> Store(long? connectedNodeID = null, bool showBtnEditIgnoreDetailDataInfo = false)
        {
            var http = await apiHttpClient.GetAuthenticatedClient();

            // With no live data there is nothing to send, so the result is NotNeeded.
            if (Data?.DicUserDefInfosInfoForPage == null) return TypeOfStoreResult.NotNeeded;

            // The flattened list holds the dictionary's own objects, so the ConnectionID changes
            // below also change the live data.
            List<UserDefInfosIOModel> lstIoToSave = GetFullLstUserDefInfosIOModel(Data.DicUserDefInfosInfoForPage);
            //For first Store at DetailForm with no ID -> save UserDefInfos with ConnectedNodeID
            if (connectedNodeID != null)
            {
                // After this loop every item carries connectedNodeID.
                foreach (var ioToSave in lstIoToSave)
                    if (ioToSave.ConnectionID != connectedNodeID)
                        ioToSave.ConnectionID = connectedNodeID;
            }


            // StoreData receives both the current and the baseline items, plus the history writer;
            // its result carries an optional error code and a StoreResult.
            UserDefInfosDataHelperData result = await new UserDefInfosDataHelper().StoreData(
                    apiHttpClient, http,
                    lstIoToSave,
                    this.GetFullLstUserDefInfosIOModel(this.DicUserDefInfosOriginalInfoForPage),
                    UserChangeHistory_Writer, true);

            //ErrorCode
            if (result?.ErrorCode != null)
            {
                // Unauthorized removes accessToken from browser localStorage and forces a full
                // reload to /redirectToLogin. Error shows a popup. Other codes continue to the
                // StoreResult handling below.
                switch (result.ErrorCode)
                {
                    case ErrorCodes.Unauthorized:
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                        return result.StoreResult;
                    case ErrorCodes.Error:
                        await PopupMessageBox.ShowError(result.ResponseMessageTask, result.ErrorMessage);
                        return result.StoreResult;
                }
            }

            if (result != null)
            {
                switch (result.StoreResult)
                {
                    // After saving, the tab is read-only again when IsReadOnly is true, in
                    // edit-button mode, or without the edit right. The Edit button returns when
                    // forced by the caller or when not in demo mode.
                    case TypeOfStoreResult.Saved:
                        if (DetailFormWithEditBtn)
                            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });

                        IsReadOnlyInternal = IsReadOnly == true || DetailFormWithEditBtn == true || Right_Editable == false;
                        ShowBtnEdit = showBtnEditIgnoreDetailDataInfo || (Data?.DetailDataInfo != null && Data.DetailDataInfo.DemoMode == false);
                        break;
                    // NotSaved sets the tab read-only, while NotNeeded sets it editable; the Edit
                    // button follows the same rule as after a save.
                    case TypeOfStoreResult.NotSaved:
                    case TypeOfStoreResult.NotNeeded:
                        IsReadOnlyInternal = result.StoreResult != TypeOfStoreResult.NotNeeded;
                        ShowBtnEdit = showBtnEditIgnoreDetailDataInfo || (Data?.DetailDataInfo != null && Data.DetailDataInfo.DemoMode == false);
                        break;
                }
            }

            // A null result from StoreData counts as NotNeeded.
            return result?.StoreResult ?? TypeOfStoreResult.NotNeeded;
        }

        /// <summary>
        /// Compares the flattened live items with the baseline items when Cancel is called.
        /// </summary>
        [CascadingParameter]
        private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
        /// <summary>
        /// Returns NothingOpen when there is no live data; otherwise the data-changed check decides
        /// the result from the live and baseline lists.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            if (Data?.DicUserDefInfosInfoForPage == null) return TypeOfCancelResult.NothingOpen;

            List<UserDefInfosIOModel> lstIOModelToSave = GetFullLstUserDefInfosIOModel(Data.DicUserDefInfosInfoForPage);
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(lstIOModelToSave, GetFullLstUserDefInfosIOModel(DicUserDefInfosOriginalInfoForPage));
        }


        /// <summary>
        /// Concatenates every field list by table, then tab, then group, in enumeration order; a
        /// null dictionary gives an empty list. The result holds references to the dictionary's
        /// items, not copies.
        /// </summary>
        private List<UserDefInfosIOModel> GetFullLstUserDefInfosIOModel(Dictionary<TypeOfTableUserDefInfos, Dictionary<string, Dictionary<string, List<UserDefInfosIOModel>>>> dicUserDefInfosInfoForPage)
        {
            List<UserDefInfosIOModel> lstIoToSave = new List<UserDefInfosIOModel>();

            if (dicUserDefInfosInfoForPage == null) return lstIoToSave;

            foreach (KeyValuePair<TypeOfTableUserDefInfos, Dictionary<string, Dictionary<string, List<UserDefInfosIOModel>>>> keyValuePairTableAndTab in dicUserDefInfosInfoForPage)
                foreach (KeyValuePair<string, Dictionary<string, List<UserDefInfosIOModel>>> cKeyValuePairTabAndGroup in keyValuePairTableAndTab.Value)
                    foreach (KeyValuePair<string, List<UserDefInfosIOModel>> keyValuePairGroupAndFieldList in cKeyValuePairTabAndGroup.Value)
                        lstIoToSave.AddRange(keyValuePairGroupAndFieldList.Value);

            return lstIoToSave;
        }
        #endregion
    }
}
