/*
 * Shows and edits, per user role, the access right (hide, read or write) of one record of a given
 * type inside a detail form tab. Parameters name the record type, the record (through
 * DetailDataInfo.PKID) and, optionally, a parent record. OnParametersSetAsync first fetches the
 * parent's rights whenever the parent ID changes. Then, once per reload cycle tracked in
 * DetailDataInfo.LstNotReload, it fetches this record's rows and keeps a deep copy of them. The
 * grid's combo boxes write choices straight into those rows. Cancel and Store compare the rows
 * with the copy before warning the user or sending every row that has a non-null right back with
 * an HTTP PUT.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    /// <summary>
    /// AbstractRight_UserRole Actions
    /// </summary>
    public class AbstractRight_UserRole : ComponentBase, IFormDetail
    {
        #region"Inject"
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }

        [Inject]
        IJSRuntime JsRuntime { get; set; }

        [Inject]
        HttpClient httpClient { get; set; }

        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        #endregion

        #region "Init values"

        #region "combo"
        /// <summary>
        /// One combo entry: value is the numeric right stored in AbstractRight (0 hide, 2 read, 3
        /// or null write, null inherited), and displayText is the localized label the combo shows.
        /// </summary>
        private record RightTypeCombo(int? value, string displayText)
        { }


        /// <summary>
        /// Global right combo list.
        /// </summary>
        List<RightTypeCombo> RightCombo_Child = new List<RightTypeCombo>();

      
       

        /// <summary>
        /// Removing this component's name from LstNotReload lets a freshly created instance pass
        /// the reload guard in OnParametersSetAsync and fetch its rows again.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            // Only Hide and Read are seeded here; the Write entry is appended in GenerateData
            // because its value depends on AbstractRefType.
            RightCombo_Child.Add(new RightTypeCombo(0, ADOrgaRESX.Hide));
            RightCombo_Child.Add(new RightTypeCombo(2, ADOrgaRESX.Read));
            return base.OnInitializedAsync();
        }

        #endregion

        #endregion



        #region "Parameters"
     

        /// <summary>
        /// Explicit interface members: RightsList arrives as a cascading value, and
        /// OnParametersSetAsync waits until it is non-null before loading anything.
        /// </summary>
        [CascadingParameter]
        List<int>? IFormDetail.RightsList { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }  


        [Parameter]
        public bool? IsReadOnly { get; set; }

        [Parameter]
        public TypeOfUserRoleToAbstract? AbstractRefType { get; set; }

        [Parameter]
        public TypeOfUserRoleToAbstract? ParentAbstractRefType { get; set; }

        [Parameter]
        public long? ParentAbstractRefID { get; set; }

        /// <summary>
        /// Remembers the last parent ID whose rights were fetched, so LoadCurrentParentData calls
        /// the API again only when ParentAbstractRefID changes.
        /// </summary>
        public long? ParentAbstractRefIDBefore { get; set; } = null;

        [CascadingParameter]
        DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

        /// <summary>
        /// The working list is bound to the grid and edited in place by the combos; the Original
        /// list is the deep-cloned snapshot used for change detection in Cancel and Store.
        /// </summary>
        List<AbstractRightToUserRoleModel>? LstAbstractRightToUserRoleInfo { get; set; }
        List<AbstractRightToUserRoleModel>? LstAbstractRightToUserRoleOriginalInfo { get; set; }

        /// <summary>
        /// Rights of the same user roles on the parent record, used only to build the "Inherited
        /// (...)" combo entry for each row.
        /// </summary>
        List<AbstractRightToUserRoleModel>? ParentLstAbstractRightToUserRoleInfo { get; set; }

        // tato hodnota se strci do keye gridu a je nastavovana v pripade znacneho prekresleni dat gridu ... v pripade ze je potreba, aby hodnota grid data combo promenila svojuhodnotu za behu 
        int GridRenderKey = 0;
        #endregion

        #region "Get Data" //region pro cteni dat

        /// <summary>
        /// Parameters can arrive in several passes, so each guard returns early until the form
        /// data, rights list, record type and, when a parent type is given, the parent ID are all
        /// present.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {

            try
            {
                if (DetailDataInfo == null)
                {
                    return;
                }

                if (((IFormDetail)this).RightsList == null)
                {
                    return;
                }

                if (AbstractRefType == null)
                {
                    return;
                }

                if (ParentAbstractRefType != null)
                {
                    if (ParentAbstractRefID == null)
                    {
                        return;
                    }
                }

                // The parent load runs before the reload guard, so a changed parent ID still
                // refreshes the inherited texts even when this record's rows are not reloaded.
                await LoadCurrentParentData();

                // The component name in LstNotReload marks this record's rows as already loaded;
                // it is added before loading, so later parameter passes skip GenerateData until
                // OnInitializedAsync removes the name again.
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    return;
                }

                if (!DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                }


                // CheckRights completes at once, so GenerateData follows it directly.
                await CheckRights();

                await GenerateData();

            }
            catch (Exception ex)
            {
                // Exceptions are only logged, leaving the grid with whatever data was loaded
                // before.
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Fetches the parent record's role rights from the same endpoint GenerateData uses,
        /// passing the parent type and ID instead of this record's.
        /// </summary>
        private async Task LoadCurrentParentData()
        {
            try
            {
                if (ParentAbstractRefType != null && ParentAbstractRefID != null && ParentAbstractRefIDBefore != ParentAbstractRefID)
                {
                    // The ID is stored before the request, so a failed or unsuccessful fetch is
                    // not retried until the parent ID changes again.
                    ParentAbstractRefIDBefore = ParentAbstractRefID;
                    var httpClient = await apiHttpClient.GetAuthenticatedClient();
                    var response = httpClient.GetAsync($"UserRoleToAbstract/GetAbstrRightToUserRole/{(int)ParentAbstractRefType}/{ParentAbstractRefID}");

                    var data = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AbstractRightToUserRoleModel>>>(response);
                    if (data?.IsSuccess == true)
                    {
                        ParentLstAbstractRightToUserRoleInfo = data.Data!;

                        // Changing the key given to the grid through SetKey makes Blazor discard
                        // and recreate the grid, so every cell template rebuilds its combo with
                        // the new parent texts.
                        GridRenderKey++;

                        await InvokeAsync(StateHasChanged);
                    }
                }

            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }
        /// <summary>
        /// Generate DATA ( LIST TABLE ) to load Detail Data to open UI
        /// </summary>
        private async Task GenerateData()
        {
            try
            {
                var httpClient = await apiHttpClient.GetAuthenticatedClient();
                // The path carries the record type as an integer and DetailDataInfo.PKID; the
                // request task is passed unawaited to apiHttpClient.GetFromJsonAsync, which yields
                // the JsonResponse wrapper.
                var response = httpClient.GetAsync($"UserRoleToAbstract/GetAbstrRightToUserRole/{(int)AbstractRefType!}/{DetailDataInfo?.PKID}");

                var data = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AbstractRightToUserRoleModel>>>(response);
                if (data?.IsSuccess == true && data.Data != null)
                {
                    LstAbstractRightToUserRoleInfo = data.Data ?? new List<AbstractRightToUserRoleModel>();

                    // The value behind Write depends on the record type: for the five listed types
                    // it is 3, and for every other type the Write entry carries null.
                    switch (AbstractRefType)
                    {
                        case TypeOfUserRoleToAbstract.AdNodeType:
                        case TypeOfUserRoleToAbstract.AdDevice:
                        case TypeOfUserRoleToAbstract.AdPlace:
                        case TypeOfUserRoleToAbstract.AdSoft:
                        case TypeOfUserRoleToAbstract.AdSuplier:
                            {
                                RightCombo_Child.Add(new RightTypeCombo(3, ADOrgaRESX.Write));
                            }
                            break;
                        default:
                            {
                                RightCombo_Child.Add(new RightTypeCombo(null, ADOrgaRESX.Write));
                            }
                            break;
                    }

                    // The snapshot is a deep clone, so combo edits to the working rows do not
                    // reach it and later comparisons can detect them.
                    LstAbstractRightToUserRoleOriginalInfo = DataHelper.DeepClone<List<AbstractRightToUserRoleModel>>(LstAbstractRightToUserRoleInfo) ?? new List<AbstractRightToUserRoleModel>();
                }
                else if (data?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    // On Unauthorized, the stored access token is removed from localStorage and a
                    // forced reload goes to the login redirect route.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Any other failure, including a successful response with no Data, is shown in
                    // the cascading popup with the server message.
                    await PopupMessageBox.ShowError(response, data?.Message);
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// if item has parent return right text...
        /// </summary>
        /// <param name="parentRow"></param>
        /// <returns></returns>
        private string GetParentAbstractRightText(AbstractRightToUserRoleModel? parentRow)
        {
            if (parentRow == null)
            {
                return string.Empty;
            }

            // Maps a parent right to its bracketed label; for example, AbstractRight 2 gives
            // "(Read)", 0 gives "(Hide)", and 3, null or any other value falls to "(Write)". A
            // missing parent row gives an empty string.
            var abstractRight = parentRow.AbstractRight;

            switch (abstractRight)
            {
                case 0:
                    return $"({ADOrgaRESX.Hide})";
                case 2:
                    return $"({ADOrgaRESX.Read})";
                default:
                    return $"({ADOrgaRESX.Write})";
            }
        }

        #endregion

        #region "Check Data" //region kontrola dat před ulozenim
        [CascadingParameter()]
        DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; } = null!;

        /// <summary>
        /// Delegates to the cascading warning component, which compares the edited rows with the
        /// snapshot and decides the cancel result.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(LstAbstractRightToUserRoleInfo, LstAbstractRightToUserRoleOriginalInfo);
        }
        /// <summary>
        /// Check Visible / Editable rights to module page by User
        /// </summary>
        public Task CheckRights()
        {
            // No rights are evaluated here; the method only satisfies IFormDetail and returns a
            // completed task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// return _TypeOfStore = TypeOfStoreResult.Success ,my store is OK
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            try
            {

                // Returns NoDataToSave when no row property differs from the snapshot, so no
                // request is sent.
                if (!DataIsChangedHelper.HasPropItemChanged(LstAbstractRightToUserRoleInfo, LstAbstractRightToUserRoleOriginalInfo))
                {
                    return TypeOfStoreResult.NoDataToSave;
                }

                if (AbstractRefType == null)
                {
                    return TypeOfStoreResult.Error;
                }

                var httpClient = await apiHttpClient.GetAuthenticatedClient();

                // AbstractRefIDToOverwrite carries this record's PKID cast to int?, and the list
                // below holds the rights to store for it.
                var saveData = new UserRoleToAbstractTransferModel()
                {
                    LstUserRoleToAbstractInfo = new List<UserRoleToAbstractIOModel>(),
                    AbstractRefIDToOverwrite = (int?)DetailDataInfo?.PKID,
                };

                if (LstAbstractRightToUserRoleInfo != null && LstAbstractRightToUserRoleInfo.Count > 0)
                {
                    //kontrola zmen v listu ... 
                    foreach (var item in LstAbstractRightToUserRoleInfo.Where(x => x.AbstractRight != null).ToList()) // kdyz se bude stisknout ulozit bez zmen ... najde se zmena v listu ... tam je problem ... tady odfiltruju jen ty, u kterych je zvolena hodnota z comba grid
                    {
                        // Only rows with a chosen, non-null right are sent; rows left at null,
                        // including the inherited choice, are omitted. If no row has a right, the
                        // PUT still goes out with an empty list.
                        saveData.LstUserRoleToAbstractInfo.Add(new UserRoleToAbstractIOModel()
                        {
                            AbstractRefID = DetailDataInfo?.PKID ?? 0,
                            AbstractRefType = (int)AbstractRefType!,
                            AbstractRight = item.AbstractRight ?? 0,
                            UserRoleID = item.UserRoleID
                        }) ;
                    }
                }

                // The save uses PUT with the whole transfer model as JSON, and the reply is read
                // as a JsonResponse without a data payload.
                var response = httpClient.PutAsJsonAsync<UserRoleToAbstractTransferModel>($"UserRoleToAbstract/SetAbstrRightToUserRole", saveData);
                var saveResult = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
                if (saveResult?.IsSuccess == true)
                {
                    return TypeOfStoreResult.Success;
                }
                else if (saveResult?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    // Same Unauthorized handling as GenerateData; Store then falls through to
                    // Error.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(response, saveResult?.Message);
                }

                // The popup and Unauthorized paths both report Error to the caller.
                return TypeOfStoreResult.Error;
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }

            // Reached only after a logged exception, which also counts as Error.
            return TypeOfStoreResult.Error;
        }

        #endregion

        #region "HTML code"
        /// <summary>
        /// Renders a scrollable div holding a DevExpress grid over the working rows: two read-only
        /// text columns (role name and description) and a rights column whose cells hold editable
        /// combos.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-infoTreeHeight content-start pl-5 pt-1");
            builder.AddAttribute(2, "style", "overflow:auto; height: calc(100vh - 40rem) !important");
            // The sequence numbers passed to the builder stay fixed per call site so Blazor's diff
            // can match frames between renders.
            builder.OpenComponent<DxGrid>(3);
            builder.AddComponentParameter(4, "Data", LstAbstractRightToUserRoleInfo);
            builder.AddComponentParameter(5, "FilterMenuButtonDisplayMode", GridFilterMenuButtonDisplayMode.Always);
            builder.AddComponentParameter(6, "VirtualScrollingEnabled", true);
            builder.AddComponentParameter(7, "ShowFilterRow", false);
            builder.AddComponentParameter(8, "HighlightRowOnHover", true);
            builder.AddComponentParameter(9, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
            builder.AddComponentParameter(10, "TextWrapEnabled", false);
            builder.AddComponentParameter(11, "CssClass", "max-h-480");
            builder.AddAttribute(12, "Columns", (RenderFragment)((builder2) => {
                builder2.OpenComponent<DxGridDataColumn>(13);
                builder2.AddComponentParameter(14, "FieldName", "UserRoleName");
                builder2.AddComponentParameter(15, "Caption", ADOrgaRESX.Name);
                builder2.AddComponentParameter(16, "ReadOnly", true);
                builder2.CloseComponent();
                builder2.AddMarkupContent(17, "\r\n            ");
                builder2.OpenComponent<DxGridDataColumn>(18);
                builder2.AddComponentParameter(19, "FieldName", "Description");
                builder2.AddComponentParameter(20, "Caption", ADOrgaRESX.Description);
                builder2.AddComponentParameter(21, "ReadOnly", true);
                builder2.CloseComponent();
                builder2.AddMarkupContent(22, "\r\n            ");
                builder2.OpenComponent<DxGridDataColumn>(23);
                builder2.AddComponentParameter(24, "FieldName", "AbstractRight");
                builder2.AddComponentParameter(25, "Caption", RightRESX.NodeType_Right);
                builder2.AddComponentParameter(26, "ReadOnly", true);
                builder2.AddComponentParameter(27, "FilterMenuButtonDisplayMode", GridFilterMenuButtonDisplayMode.Never);
                // Although the column itself is read-only, each cell template draws its own combo,
                // which edits the row directly instead of going through grid editing.
                builder2.AddAttribute(28, "CellDisplayTemplate", (RenderFragment<DevExpress.Blazor.GridDataColumnCellDisplayTemplateContext>)((context) => (builder3) =>
                {
                    {
                        if (context.DataItem != null)
                        {
                            var row = context.DataItem as AbstractRightToUserRoleModel;
                            if (row != null)
                            {
                                List<RightTypeCombo>? RightCombo_ChildShow = null;

                                // When parent rights exist, a deep copy of the base list is
                                // extended with an Inherited entry of value null; for example,
                                // with a parent right of 0 the label is the Inherited text
                                // followed by "(Hide)". The copy keeps the shared list free of
                                // this per-row entry.
                                if (ParentLstAbstractRightToUserRoleInfo != null)
                                {
                                    var parent = ParentLstAbstractRightToUserRoleInfo.Where(x => x.UserRoleID == row.UserRoleID).FirstOrDefault();
                                    RightCombo_ChildShow = DataHelper.DeepClone<List<RightTypeCombo>>(RightCombo_Child);

                                    if (RightCombo_ChildShow != null)
                                    {
                                        RightCombo_ChildShow.Add(new RightTypeCombo(null, ADOrgaRESX.Inherited + " " + GetParentAbstractRightText(parent)));
                                    }
                                }


                                builder3.OpenComponent<DxComboBox<RightTypeCombo, int?>>(29);
                                // Without parent data, the shared base list is used as is, so no
                                // Inherited entry appears.
                                builder3.AddComponentParameter(30, "Data", RightCombo_ChildShow ?? RightCombo_Child);
                                builder3.AddComponentParameter(31, "CssClass", row.CssClass);
                                // The combo is editable only for non-system rows while IsReadOnly
                                // is not true; a null IsReadOnly counts as editable.
                                builder3.AddComponentParameter(32, "Enabled", row.IsSystem == false && IsReadOnly != true);
                                builder3.AddComponentParameter(33, "ValueFieldName", "value");
                                builder3.AddComponentParameter(34, "TextFieldName", "displayText");
                                builder3.AddComponentParameter(35, "Value", row.AbstractRight);
                                // The callback writes the picked value into the row object inside
                                // the working list; that change is what Store and Cancel detect
                                // against the snapshot.
                                builder3.AddComponentParameter(36, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? __value) => { row.AbstractRight = __value; }));
                                builder3.AddComponentParameter(37, "ValueExpression", (Expression<Func<int?>>)(() => row.AbstractRight));
                                builder3.CloseComponent();

                            }
                        }
                    }
                }));
                builder2.CloseComponent();
            }
            ));
            // The key is set on the grid frame, so every GridRenderKey increment in
            // LoadCurrentParentData replaces the grid instance.
            builder.SetKey(GridRenderKey);
            builder.CloseComponent();
            builder.CloseElement();
        }
        #endregion
    }
}
