/*
 * Shows one asset's detail form, laid out by LstFormHostDesigner and filled with data fetched from
 * the asset API. After loading, each laid-out column of five table models, the cost center and
 * company code parts and the user-defined fields becomes a FormDesignerWithValue entry that holds
 * its grid position, its control choice and its typed values. BuildRenderTree places these entries
 * in a CSS grid and binds editors to the value holders. Saving copies the holders back into the
 * working copy by reflection, sends it with a PUT, then stores the user-defined fields and the
 * allocation tree. The working copy, its deep-cloned snapshots and IsReadOnly are shared by
 * loading, editing, cancelling and saving, which must run in that order: parameters set, Edit,
 * then Save or Cancel.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using AssetManagerUI.Shared.Components.Details.Asset.Overview._04_TabLocalization;
using AssetManagerUI.Shared.Components.Details.Resources;
using AssetManagerUI.Logging;
using AssetManagerUI.Resources;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.AssetDesk.UserDefFields.DetailTab;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Reflection;
using System.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup;

/// <summary>
/// The component builds its markup in BuildRenderTree. Edits never touch the working copy directly.
/// They go into the value holders of the display entries and reach AssetFormDesignInfo only when
/// StoreFormHostDesigner copies them back.
/// </summary>
public class Asset_FormHostDesigner : DRARIRAEditFormTemplateAPI
{
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = default!;
    [Inject] private DictionaryHelper DBDictionary { get; set; } = default!;
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
    [Inject] private NavigationManager Navigation { get; set; } = default!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;
    /// <summary>
    /// Each request uses the factory twice: once to get the authenticated client through
    /// GetAuthenticatedClient, and once to read the JSON envelope from the pending request task.
    /// </summary>
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = default!;
    [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; } = default!;
    [Inject] HttpClient httpClient { get; set; } = default!;
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;

    /// <summary>
    /// Supplies the asset keys PKID and TreeNodeID, the asset group, demo mode, the object right
    /// and the LstNotReload list that guards against reloading. While it is null nothing is loaded.
    /// </summary>
    [Parameter] public NodeDetailData? NodeDetailInfo { get; set; }
    /// <summary>
    /// Optional. When set, a successful save is written to the change history, and the history
    /// popup can be opened for it.
    /// </summary>
    [Parameter] public UserChangeHistoryWriter? UserChangeHistory_Writer { get; set; } = null!;
    /// <summary>
    /// User-defined field lists per table kind. The rendered user-defined fields edit these list
    /// objects in place, so they are both the source for saving and the target that a cancel
    /// restores.
    /// </summary>
    [Parameter] public Dictionary<TypeOfTableUserDefInfos, List<UserDefInfosIOModel>>? DicUserDefInfosInfo { get; set; } = null!;
    /// <summary>
    /// Layout entries giving table, column, grid position, spans and display type.
    /// RemoveLstFormDesignerEntriesByMissingRight removes entries from this very list when rights
    /// or licenses are missing. Its column and row maxima size the grid.
    /// </summary>
    [Parameter] public List<FormHostDesignerIOModel>? LstFormHostDesigner { get; set; } = null!;
    /// <summary>
    /// Shows error popups for failed loads and saves, and receives the pending request task along
    /// with the message.
    /// </summary>
    [CascadingParameter] private DRARIRAPopupMessageBox? PopupMessageBox { get; set; } = default!;

    [Parameter] public bool DetailFormWithEditBtn { get; set; }

    #region Variablen
    /// <summary>
    /// These four flags default to true. CheckRights overwrites them once RightsList is present.
    /// </summary>
    public bool Right_Readable { get; set; } = true;
    public bool Right_Editable { get; set; } = true;
    public bool Right_InvNoEditable { get; set; } = true;
    public bool Right_SelectCostCenterAccess { get; set; } = true;

    /// <summary>
    /// Working copy of the asset data as loaded from the API. A save writes the edited values into
    /// it and then sends the whole object.
    /// </summary>
    private AssetFormDesignIOModel? AssetFormDesignInfo { get; set; }
    /// <summary>
    /// Deep-cloned state from the last load or successful save. Cancel restores from it, the change
    /// check compares against it, and a changed HostName or DeviceTypeID relative to it triggers
    /// the tree reload.
    /// </summary>
    private AssetFormDesignIOModel? AssetFormDesignOriginalInfo { get; set; }
    /// <summary>
    /// Flattened deep clone of all user-defined entries in dictionary enumeration order. It is
    /// taken at load and after a user-defined save that returns Ready. RestoreUserDefInfos depends
    /// on that order.
    /// </summary>
    private List<UserDefInfosIOModel>? LstUserDefInfosInfoOriginal;
    /// <summary>
    /// One entry per renderable field, holding layout, control choice and typed values. It stays
    /// null until data is loaded, and while it is null the render outputs nothing.
    /// </summary>
    private List<FormDesignerWithValue>? LstFormDesignerWithValue { get; set; }

    /// <summary>
    /// Starts true. Edit_Click sets it false. Cancel, a save without error, or a failed
    /// user-defined save set it back to true.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;
    private const string GridBasicStyle = "grid-cols-";
    /// <summary>
    /// CSS column class for the outer grid. It is replaced after load by the highest column
    /// position, so a maximum of 3 gives grid-cols-3.
    /// </summary>
    private string GridStyleName = "grid-cols-2";
    /// <summary>
    /// Highest column and row positions in the layout, taken before rights filtering. The render
    /// loop walks rows 0 to MaxPosFactorRow and columns 1 to MaxPosFactorColumn, both ends
    /// included.
    /// </summary>
    private int MaxPosFactorColumn;
    private int MaxPosFactorRow;

    // cascaded Parameters
    [CascadingParameter] public List<int>? RightsList { get; set; }
    /// <summary>
    /// Optional. When it is null, or a module lookup returns null, the IsActive == false test
    /// yields false, so missing license data removes no fields.
    /// </summary>
    [CascadingParameter] public LicenseDataManagerAssetDesk? LicenseData { get; set; } = null!;
    /// <summary>
    /// Raised after a save whose result is Ready or TreeChanged.
    /// </summary>
    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; } = default;

    /// <summary>
    /// False in demo mode and while editing. It controls the Edit and history buttons.
    /// </summary>
    private bool ShowBtnEdit { get; set; }

    /// <summary>
    /// Captured during render only when the layout places the DeviceMDLogGroupID field. Edit,
    /// Cancel and Store forward to it only while it is set.
    /// </summary>
    private AssetAllocationTreeControl? assetAllocationTreeControl { get; set; }
    #endregion
    #region Init
    /// <summary>
    /// Removing this type's name from LstNotReload lets a newly created instance load once, even if
    /// the marker was left in the shared list earlier.
    /// </summary>
    protected override Task OnInitializedAsync()
    {
        if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(GetType().Name))
            NodeDetailInfo.LstNotReload.Remove(GetType().Name);
        return base.OnInitializedAsync();
    }

    /// <summary>
    /// Loads only when all four inputs are present and the marker is absent. Adding the marker
    /// before loading makes later parameter updates return early, so the working copy and unsaved
    /// edits are not overwritten until the marker is removed again.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (NodeDetailInfo != null && LstFormHostDesigner != null && DicUserDefInfosInfo != null && RightsList != null)
        {
            if (NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                return;

            NodeDetailInfo.LstNotReload.Add(GetType().Name);

            // Demo mode hides the Edit button for the whole lifetime of this load.
            ShowBtnEdit = !NodeDetailInfo.DemoMode;
            // Rights are evaluated before the layout is filtered and the entries are built,
            // because both steps read the flags or RightsList.
            await CheckRights();

            // Every load starts in view mode, regardless of the previous state.
            IsReadOnly = true;

            if (LstFormHostDesigner != null && LstFormHostDesigner.Count > 0)
            {
                // Max throws InvalidOperationException on an empty sequence, so an empty layout
                // list is skipped. The maxima are taken before entries are removed by
                // rights, so the grid keeps the positions of removed fields as empty cells.
                MaxPosFactorColumn = LstFormHostDesigner.Max(x => x.PosFactorColumn);
                MaxPosFactorRow = LstFormHostDesigner.Max(x => x.PosFactorRow);
                // For example, columns placed at positions 1 and 2 give MaxPosFactorColumn 2 and
                // the class grid-cols-2.
                GridStyleName = GridBasicStyle + MaxPosFactorColumn;
            }

            // The GET is started here but not awaited. The task is given to the factory's JSON
            // reader and, on failure, to the error popup.
            var httpClient = await GetAuthenticatedClient(apiHttpClient);

            var responseMessage = httpClient.GetAsync($"asset/GetAssetFormDesign/{NodeDetailInfo.PKID}/{NodeDetailInfo.TreeNodeID}");

            var ret = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AssetFormDesignIOModel>>>(responseMessage);

            if (ret?.IsSuccess == true)
            {
                // Only the first model in the returned list is used. A null or empty list leaves
                // AssetFormDesignInfo null, and SetLstAssetFormDesignerValues then builds nothing,
                // so the form stays empty.
                AssetFormDesignInfo = ret.Data?.FirstOrDefault();
                AssetFormDesignOriginalInfo = AssetFormDesignInfo.DeepClone();

                // The dictionary supplies fallback captions, so it has to be read before the
                // entries are built.
                await DBDictionary.ReadFromDBAsync();

                // Snapshot of the user-defined entries before any edit. It is cloned so that later
                // edits to the live lists do not change it.
                LstUserDefInfosInfoOriginal = GetFullLstUserDefInfosIOModel(DicUserDefInfosInfo).DeepClone();
                SetLstAssetFormDesignerValues();
            }
            else
            {
                // An unauthorized reply removes the stored access token and forces a full page
                // load of the login redirect.
                if (ret != null && ret.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                {
                    // Any other failure, including a null reply, stays in view mode and shows the
                    // error popup.
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(responseMessage, ret?.Message);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds LstFormDesignerWithValue from the working copy. Cancel calls it again after
    /// restoring, so every entry and value holder is replaced with fresh objects. An exception is
    /// logged, and the list keeps whatever part was built before it.
    /// </summary>
    private void SetLstAssetFormDesignerValues()
    {
        try
        {
            // A null layout clears the entry list, and the render then outputs nothing.
            if (LstFormHostDesigner == null)
            {
                LstFormDesignerWithValue = null;
                return;
            }

            // Without data the previous entry list is left as it is.
            if (AssetFormDesignInfo == null)
                return;

            // Filtering runs before building, so a layout entry removed here never produces a
            // display entry.
            RemoveLstFormDesignerEntriesByMissingRight();

            LstFormDesignerWithValue = new List<FormDesignerWithValue>();

            // The table names must equal the TableName values used in the layout. Each call adds
            // entries only for properties that have a matching layout entry.
            FillLstFormDesignerWithValueForTable(AssetFormDesignInfo.DeviceInfo, "Device");
            FillLstFormDesignerWithValueForTable(AssetFormDesignInfo.CommercialDevDataInfo, "CommercialDevData");
            FillLstFormDesignerWithValueForTable(AssetFormDesignInfo.DeviceMDLogGroupInfo, "DeviceMDLogGroup");
            FillLstFormDesignerWithValueForTable(AssetFormDesignInfo.HWMobilePhoneInfo, "HWMobilePhone");
            FillLstFormDesignerWithValueForTable(AssetFormDesignInfo.DeviceNWNumberOfPortInfo, "DeviceNWNumberOfPort");

            // Cost center and company code fields are always read-only. They change only through
            // OnSelectedCostCenterItemChanged and are not among the tables that
            // StoreFormHostDesigner copies back.
            FillLstFormDesignerWithValueForTable(AssetFormDesignInfo.CostCenterInfo, "CostCenter", true);
            FillLstFormDesignerWithValueForTable(AssetFormDesignInfo.CompanyCodeInfo, "CompanyCode", true);

            // User-defined fields are appended after the table fields. Each kind is added only if
            // the dictionary contains its key.
            FillLstFormDesignerValueForUserDefTable(TypeOfTableUserDefInfos.General);
            FillLstFormDesignerValueForUserDefTable(TypeOfTableUserDefInfos.Device);
            FillLstFormDesignerValueForUserDefTable(TypeOfTableUserDefInfos.Chattel);
        }
        catch (Exception ex)
        {
            LogToFileManager.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Each rule fires when the named module is reported inactive or a right number is missing from
    /// RightsList. With RightsList null, nothing is removed.
    /// </summary>
    private void RemoveLstFormDesignerEntriesByMissingRight()
    {
        if (RightsList != null)
        {
            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.IT)?.IsActive == false
                || !RightsList.Contains(87))
            {
                // Without right 87, or with the IT module inactive, every CommercialDevData field
                // except InventoryNo disappears.
                LstFormHostDesigner?.RemoveAll(x => x.TableName == "CommercialDevData" && x.ColumnName != "InventoryNo");
            }

            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.IT)?.IsActive == false
                || !RightsList.Contains(319))
            {
                // Removing the ServiceType entries also hides the ServiceTypeID combo box, because
                // that field takes its placement from the ServiceType/ServiceTypeName entry.
                LstFormHostDesigner?.RemoveAll(x => x.TableName == "ServiceType");
            }

            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.IT)?.IsActive == false
                || !RightsList.Contains(317))
            {
                // This also hides the CostCenterID combo box, which is placed by the
                // CostCenter/CostCenterName entry, along with all cost center and company code
                // text fields.
                LstFormHostDesigner?.RemoveAll(x => x.TableName == "CostCenter" || x.TableName == "CompanyCode");
            }

            // This check depends on the PAM license alone, not on RightsList. Dropping
            // DeviceLocalisation also hides the allocation tree, which is placed by that entry.
            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.PAM)?.IsActive == false)
            {
                LstFormHostDesigner?.RemoveAll(x => x.TableName == "DeviceMDLogGroup" &&
                    (x.ColumnName == "DeviceLocalisation" || x.ColumnName == "ResponsibleEmployee"));
            }
        }
    }

    /// <summary>
    /// Finds the layout entry that places one model column and picks a special control for it.
    /// Foreign-key columns take their placement from the layout entry of the related table's
    /// display column; for example, CommercialDevData.ArticleID uses the Article/ArticleNo entry.
    /// Returns null when no layout entry is found, and then the column is not shown.
    /// </summary>
    private FormDesignerWithValue? GetFormDesignerWithValueFromLstFormHostDesigner(string tableName, string columnName, bool isAlwayReadOnly)
    {
        string? columnNameSecondBind = null;
        TypeCode? columnTypeSecondBind = null;
        Type? specialControlType = null;
        FormHostDesignerIOModel? formHostDesignerValue = null;

        if (tableName == "CommercialDevData" && columnName == "ServiceTypeID")
        {
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "ServiceType" && x.ColumnName == "ServiceTypeName")?.FirstOrDefault();
            specialControlType = typeof(DRARIRAComboBoxServiceType);
        }
        else if (tableName == "CommercialDevData" && columnName == "FinanceTypeID")
        {
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "FinanceType" && x.ColumnName == "FinanceTypeName")?.FirstOrDefault();
            specialControlType = typeof(DRARIRAComboBoxFinanceType);
        }
        else if (tableName == "CommercialDevData" && columnName == "ArticleID")
        {
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "Article" && x.ColumnName == "ArticleNo")?.FirstOrDefault();
            specialControlType = typeof(DRARIRAComboBoxArticle);

            // The combo box edits ArticleID. Its free text is read from, and later written back
            // to, the ArticleNo property of the same model through the second bind.
            columnNameSecondBind = "ArticleNo";
            columnTypeSecondBind = TypeCode.String;
        }

        else if (tableName == "CommercialDevData" && columnName == "VendorID")
        {
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "Vendor" && x.ColumnName == "VendorNameShort")?.FirstOrDefault();
            specialControlType = typeof(DRARIRAComboBoxVendor);
        }
        else if (tableName == "DeviceMDLogGroup" && columnName == "CostCenterID")
        {
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "CostCenter" && x.ColumnName == "CostCenterName")?.FirstOrDefault();
            specialControlType = typeof(DRARIRAComboBoxCostCenter);
        }
        else if (tableName == "DeviceMDLogGroup" && columnName == "ResponsibleEmployeeID")
        {
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "Employee" && x.ColumnName == "ResponsibleEmployee")?.FirstOrDefault();
            specialControlType = typeof(DRARIRAComboBoxEmployee);
        }
        else if (tableName == "DeviceMDLogGroup" && columnName == "DeviceMDLogGroupID")
        {
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "DeviceMDLogGroup" && x.ColumnName == "DeviceLocalisation")?.FirstOrDefault();

            // This changes the layout entry itself, so the tree field spans seven rows whatever
            // height the layout gave it.
            if (formHostDesignerValue != null)
                formHostDesignerValue.VerticalHeightFactor = 7;

            // Without right 25 the allocation tree entry is marked always read-only.
            specialControlType = typeof(AssetAllocationTreeControl);
            if (RightsList != null && !RightsList.Contains(25))
                isAlwayReadOnly = true;
        }
        else if (tableName == "CostCenter" && columnName == "CostCenterDescription")
        {
            // CostCenterDescription is placed by a layout column named Description in the
            // CostCenter table. CompanyCodeDescription below follows the same mapping.
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "CostCenter" && x.ColumnName == "Description")?.FirstOrDefault();
        }
        else if (tableName == "CompanyCode" && columnName == "CompanyCodeDescription")
        {
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == "CompanyCode" && x.ColumnName == "Description")?.FirstOrDefault();
        }
        else
        {
            // All other columns are placed by a layout entry with exactly the same table and
            // column name.
            formHostDesignerValue = LstFormHostDesigner?.Where(x => x.TableName == tableName && x.ColumnName == columnName)?.FirstOrDefault();

            if (tableName == "Device" && columnName == "DeviceTypeID")
                specialControlType = typeof(DRARIRAComboBoxAssetType);

            else if (tableName == "CommercialDevData" && columnName == "TaxRate")
            {
                // The tax rate control also edits the model's LockAutoTaxRate flag, carried as a
                // Boolean second bind.
                specialControlType = typeof(DRARIRANumericTaxRate);

                columnNameSecondBind = "LockAutoTaxRate";
                columnTypeSecondBind = TypeCode.Boolean;
            }
            else if (tableName == "CommercialDevData")
            {
                // Each of these price columns also carries the model's TaxRate as a Double second
                // bind, which the price component receives as its tax percent.
                if (columnName == "PurchasePrice"
                    || columnName == "AFABasicprice"
                    || columnName == "MonthlyCosts"
                    || columnName == "LeasingBasicprice"
                    || columnName == "LeasingDownPayment"
                    || columnName == "LeasingRate"
                    || columnName == "LeasingRemainValue")
                {
                    specialControlType = typeof(DRARIRAPriceComponent);

                    columnNameSecondBind = "TaxRate";
                    columnTypeSecondBind = TypeCode.Double;
                }
            }
        }

        if (NodeDetailInfo?.AssetType_AssetGroupID != null)
        {
            // For the PC and Server asset groups, HostName, DomainName, UpTime and ScanTime cannot
            // be edited.
            TypeOfAssetGroup typeOfAssetGroupID = (TypeOfAssetGroup)NodeDetailInfo.AssetType_AssetGroupID;
            if ((typeOfAssetGroupID == TypeOfAssetGroup.PC
                    || typeOfAssetGroupID == TypeOfAssetGroup.Server)
                && tableName == "Device"
                && (columnName == "HostName"
                    || columnName == "DomainName"
                    || columnName == "UpTime"
                    || columnName == "ScanTime"))
            {
                isAlwayReadOnly = true;
            }
        }

        //readonly
        if (tableName == "Device" && columnName == "LastInventoryDate"
            || tableName == "HWMobilePhone" && columnName == "IsManualInput")
        {
            isAlwayReadOnly = true;
        }

        // The read-only rules above run even when no layout entry was found; in that case their
        // result is dropped here.
        if (formHostDesignerValue == null)
            return null;

        // Position and spans come from the layout entry found above, while TableName and
        // ColumnName keep the model's own names. SetBindedValueToTableIOModel needs those names to
        // match each entry back to its property.
        return new FormDesignerWithValue()
        {
            PosFactorRow = formHostDesignerValue.PosFactorRow,
            PosFactorColumn = formHostDesignerValue.PosFactorColumn,
            VerticalHeightFactor = formHostDesignerValue.VerticalHeightFactor,
            HorizontalWidthFactor = formHostDesignerValue.HorizontalWidthFactor,
            ControlEditingType = (TypeOfControlDisplay)formHostDesignerValue.ControlEditingType,
            IsAlwayReadOnly = isAlwayReadOnly,
            TableName = tableName,
            ColumnName = columnName,
            ColumnNameSecondBind = columnNameSecondBind,
            ColumnTypeSecondBind = columnTypeSecondBind,
            SpecialDRARIRAControlType = specialControlType
        };
    }

    /// <summary>
    /// Uses reflection over the public instance properties of one table model. A null model adds
    /// nothing. The model object is only read here; values are written back later by
    /// SetBindedValueToTableIOModel.
    /// </summary>
    private void FillLstFormDesignerWithValueForTable(object currentiomodel, string tableName, bool isAlwayReadOnly = false)
    {
        if (currentiomodel == null)
            return;

        PropertyInfo[] lstColumns = currentiomodel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

        // Captions come first from the resource set for the current UI culture, with parent
        // cultures tried. If none is found, the database dictionary is used, keyed by table and
        // column.
        var rs = IOModelAttributeRESX.ResourceManager.GetResourceSet(
                   System.Globalization.CultureInfo.CurrentUICulture,
                   createIfNotExists: true,
                   tryParents: true);

        foreach (PropertyInfo prop in lstColumns)
        {
            FormDesignerWithValue? assetFormDesignerValue = GetFormDesignerWithValueFromLstFormHostDesigner(tableName, prop.Name, isAlwayReadOnly);

            if (assetFormDesignerValue != null)
            {
                // DataType
                Type? propType = prop.PropertyType;
                // Nullable wrappers are unwrapped so that int? gives TypeCode.Int32. Without this,
                // every nullable column would report TypeCode.Object and fall into the string
                // branch.
                if (propType.IsGenericType && propType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    propType = propType.GetGenericArguments()[0];
                assetFormDesignerValue.ColumnType = Type.GetTypeCode(propType);

                // Caption
                string? prompt = assetFormDesignerValue.ColumnName == null ? null : rs?.GetString(assetFormDesignerValue.ColumnName);
                assetFormDesignerValue.Caption = prompt ?? DBDictionary.GetDicValue(
                                                                assetFormDesignerValue.TableName,
                                                                assetFormDesignerValue.ColumnName);

                // Value
                assetFormDesignerValue.ValueConvertedInfo = new FormDesignerValueConvertedIOModel();

                SetValueConvertedInfoPropertyInfoByColumnType(currentiomodel, prop, assetFormDesignerValue.ColumnType, assetFormDesignerValue.ValueConvertedInfo);

                // The second property is looked up by name on the same model. When it is absent,
                // the second bind stays null, and the article, tax rate and price controls render
                // nothing.
                if (assetFormDesignerValue.ColumnNameSecondBind != null)
                {
                    var propSecondBind = lstColumns.Where(x => x.Name == assetFormDesignerValue.ColumnNameSecondBind)?.FirstOrDefault();
                    if (propSecondBind != null)
                    {
                        assetFormDesignerValue.ValueConvertedInfoSecondBind = new FormDesignerValueConvertedIOModel();

                        SetValueConvertedInfoPropertyInfoByColumnType(currentiomodel, propSecondBind,
                                assetFormDesignerValue.ColumnTypeSecondBind, assetFormDesignerValue.ValueConvertedInfoSecondBind);
                    }
                }

                LstFormDesignerWithValue?.Add(assetFormDesignerValue);
            }
        }
    }

    /// <summary>
    /// Reads the property from the model and passes its value to the converter below.
    /// </summary>
    private void SetValueConvertedInfoPropertyInfoByColumnType(object currentiomodel, PropertyInfo prop, TypeCode? columnType,
                                                                   FormDesignerValueConvertedIOModel valueConvertedInfo)
    {
        SetValueConvertedInfoPropertyInfoByColumnType(prop.GetValue(currentiomodel), columnType, valueConvertedInfo);
    }

    /// <summary>
    /// Fills ValueString from ToString first, then the typed field chosen by the column type. For
    /// example, an int property holding 42 with TypeCode.Int32 gives ValueString "42" and ValueInt
    /// 42. A null value returns early and leaves every field of the holder as it was.
    /// </summary>
    private void SetValueConvertedInfoPropertyInfoByColumnType(object? value, TypeCode? columnType,
                                                                  FormDesignerValueConvertedIOModel valueConvertedInfo)
    {
        if (value == null)
            return;

        valueConvertedInfo.ValueString = value.ToString();

        switch (columnType)
        {
            case TypeCode.Decimal:
                valueConvertedInfo.ValueDecimal = Convert.ToDecimal(value);
                break;
            case TypeCode.Double:
                valueConvertedInfo.ValueDouble = Convert.ToDouble(value);
                break;
            case TypeCode.DateTime:
                valueConvertedInfo.ValueDateTime = Convert.ToDateTime(value);
                break;
            case TypeCode.Boolean:
                valueConvertedInfo.ValueBool = Convert.ToBoolean(value);
                break;
            case TypeCode.Int32:
                valueConvertedInfo.ValueInt = Convert.ToInt32(value);
                break;
            case TypeCode.Int64:
                valueConvertedInfo.ValueLong = Convert.ToInt64(value);
                break;
            default:
                valueConvertedInfo.ValueString = value.ToString();  // im Fehlerfall alles auf String
                break;
        }
    }
    //####################################################################################
    private void SetBindedValueToTableIOModel(object currentiomodel, string tableName)
    {
        // Reverse of FillLstFormDesignerWithValueForTable: copies the display entries back into
        // the model just before saving. Properties without a matching entry keep their loaded
        // values.
        if (currentiomodel == null)
            return;

        PropertyInfo[] lstColumns = currentiomodel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        foreach (var prop in lstColumns)
        {
            // A property's own entry takes precedence. Only when it has none is an entry used
            // whose second bind names this property. So if TaxRate is in the layout, its own entry
            // is written; otherwise the first price field's TaxRate copy is used. ArticleNo is
            // taken from the ArticleID entry's second bind unless CommercialDevData.ArticleNo has
            // an entry of its own.
            FormDesignerWithValue? value = LstFormDesignerWithValue?.Where(
                    x => x.TableName == tableName
                    && x.ColumnName == prop.Name).FirstOrDefault();

            if (value == null)
            {
                value = LstFormDesignerWithValue?.Where(
                        x => x.TableName == tableName
                        && x.ColumnNameSecondBind == prop.Name).FirstOrDefault();
                if (value != null)
                    SetPropertyInfoValueByColumnType(currentiomodel, prop, value.ColumnTypeSecondBind, value.ValueConvertedInfoSecondBind);
            }
            else
            {
                SetPropertyInfoValueByColumnType(currentiomodel, prop, value.ColumnType, value.ValueConvertedInfo);
            }
        }
    }

    /// <summary>
    /// Writes the typed field that matches the column type. A missing holder writes null. String
    /// columns and all unlisted types take ValueString.
    /// </summary>
    private void SetPropertyInfoValueByColumnType(object currentiomodel, PropertyInfo prop, TypeCode? columnType,
                                                  FormDesignerValueConvertedIOModel? valueConvertedInfo)
    {
        switch (columnType)
        {
            case TypeCode.Decimal:
                prop.SetValue(currentiomodel, valueConvertedInfo?.ValueDecimal);
                break;
            case TypeCode.Double:
                prop.SetValue(currentiomodel, valueConvertedInfo?.ValueDouble);
                break;
            case TypeCode.DateTime:
                prop.SetValue(currentiomodel, valueConvertedInfo?.ValueDateTime);
                break;
            case TypeCode.Boolean:
                prop.SetValue(currentiomodel, valueConvertedInfo?.ValueBool);
                break;
            case TypeCode.Int32:
                prop.SetValue(currentiomodel, valueConvertedInfo?.ValueInt);
                break;
            case TypeCode.Int64:
                prop.SetValue(currentiomodel, valueConvertedInfo?.ValueLong);
                break;
            default:
                prop.SetValue(currentiomodel, valueConvertedInfo?.ValueString);
                break;
        }
    }

    //####################################################################################
    private void FillLstFormDesignerValueForUserDefTable(TypeOfTableUserDefInfos userDefInfosTable)
    {
        // Builds the entries for one user-defined table kind. Nothing is added when the dictionary
        // lacks that key or the layout places no column of that table.
        if (DicUserDefInfosInfo == null)
            return;

        if (!DicUserDefInfosInfo.ContainsKey(userDefInfosTable))
            return;

        // An unmapped enum value keeps an empty table name, so no layout entry matches it.
        var tableName = string.Empty;
        switch (userDefInfosTable)
        {
            case TypeOfTableUserDefInfos.General:
                tableName = "UserDefInfosGeneral";
                break;
            case TypeOfTableUserDefInfos.Device:
                tableName = "UserDefInfosDevice";
                break;
            case TypeOfTableUserDefInfos.Chattel:
                tableName = "UserDefInfosChattel";
                break;
        }

        var lstUserDefFormDesignerList = LstFormHostDesigner?.Where(x => x.TableName == tableName)?.ToList();

        // These entries carry no ValueConvertedInfo. Their value is the UserDefInfosIOModel object
        // that is attached below.
        var lstUserDefFormDesignerValue = lstUserDefFormDesignerList?.Select(x => new FormDesignerWithValue
        {
            PosFactorRow = x.PosFactorRow,
            PosFactorColumn = x.PosFactorColumn,
            VerticalHeightFactor = x.VerticalHeightFactor,
            HorizontalWidthFactor = x.HorizontalWidthFactor,
            ControlEditingType = (TypeOfControlDisplay)x.ControlEditingType,
            TableName = x.TableName,
            ColumnName = x.ColumnName
        })?.ToList();

        if (lstUserDefFormDesignerValue != null && lstUserDefFormDesignerValue.Count > 0)
        {
            var lstUserDefInfosIOModelValue = DicUserDefInfosInfo[userDefInfosTable];
            foreach (var item in lstUserDefFormDesignerValue)
            {
                // The match is the object stored in the dictionary list, so edits in the rendered
                // field change DicUserDefInfosInfo directly, and the save then reads from it. An
                // entry without a match keeps null and is skipped by the renderer.
                item.UserDefInfosInfo = lstUserDefInfosIOModelValue
                                            .Where(x => x.ColumnName == item.ColumnName).FirstOrDefault();
            }

            LstFormDesignerWithValue?.AddRange(lstUserDefFormDesignerValue);
        }
    }
    #endregion

    #region Event
    /// <summary>
    /// Puts both this form and the allocation tree into edit mode. Setting IsReadOnly to false
    /// shows the Save and Cancel buttons and hides Edit.
    /// </summary>
    private void Edit_Click()
    {
        assetAllocationTreeControl?.Edit();

        IsReadOnly = false;
        ShowBtnEdit = false;
    }
    /// <summary>
    /// Discards edits in both this form and the allocation tree, then rebuilds all entries from the
    /// snapshots.
    /// </summary>
    private void Cancel_Click()
    {
        assetAllocationTreeControl?.Cancel();

        IsReadOnly = true;
        ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;

        // A clone is used so the snapshot stays unchanged for a later cancel or change check.
        AssetFormDesignInfo = AssetFormDesignOriginalInfo.DeepClone();
        // This has to run before the list is rebuilt, so that the new entries point to the
        // restored user-defined objects and not to the edited ones.
        RestoreUserDefInfos();
        SetLstAssetFormDesignerValues();
    }

    /// <summary>
    /// Copies the snapshot back into the dictionary lists slot by slot, in enumeration order. For
    /// example, with General holding 2 items and Device holding 3, the snapshot has 5: General gets
    /// items 0 and 1, Device gets items 2 to 4. A fresh clone is used so the snapshot never becomes
    /// a live, editable object.
    /// </summary>
    private void RestoreUserDefInfos()
    {
        if (DicUserDefInfosInfo == null || LstUserDefInfosInfoOriginal == null)
            return;

        var lstOriginal = LstUserDefInfosInfoOriginal.DeepClone();
        int index = 0;
        foreach (var dicValue in DicUserDefInfosInfo)
        {
            // The index bound stops at the end of the snapshot if the lists hold more items than
            // it does.
            for (int i = 0; i < dicValue.Value.Count && index < lstOriginal.Count; i++)
                dicValue.Value[i] = lstOriginal[index++];
        }
    }


    /// <summary>
    /// Saves the form first and the allocation tree second, then merges the two results. Form
    /// NoEntrys with tree Ready gives Ready; form Ready with tree TreeChanged gives TreeChanged;
    /// form NoEntrys with tree Error gives Error, and editing stays open. After a form Error the
    /// tree is not saved.
    /// </summary>
    private async Task Store()
    {
        TypeOfStoreResult ret = await StoreFormHostDesigner();

        if (assetAllocationTreeControl != null && ret != TypeOfStoreResult.Error)
        {
            TypeOfStoreResult retAssetAllocationTreeControl = await assetAllocationTreeControl.Store(false);
            if (ret == TypeOfStoreResult.NoEntrys || retAssetAllocationTreeControl == TypeOfStoreResult.TreeChanged)
            {
                ret = retAssetAllocationTreeControl;
            }

            // A failed tree save resets the tree. The overall result keeps the form's result
            // unless that was NoEntrys.
            if (retAssetAllocationTreeControl == TypeOfStoreResult.Error)
                assetAllocationTreeControl.Cancel();
        }

        // A changed tree reloads the page at the node's route with a full load.
        if (ret == TypeOfStoreResult.TreeChanged)
        {
            Navigation.NavigateTo($"/{NodeDetailInfo?.TreeNodeID}", forceLoad: true);
        }

        // The success toast appears only when data was actually saved; NoEntrys shows nothing.
        if (ret == TypeOfStoreResult.Ready || ret == TypeOfStoreResult.TreeChanged)
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });

        // After an error the form stays in edit mode, so the user can correct the data or cancel.
        if (ret != TypeOfStoreResult.Error)
        {
            IsReadOnly = true;
            ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
        }
    }

    /// <summary>
    /// Returns NoEntrys when there is no data or nothing changed, Error when the PUT fails, and
    /// otherwise Ready or TreeChanged. The snapshots are updated only on success.
    /// </summary>
    private async Task<TypeOfStoreResult> StoreFormHostDesigner()
    {
        if (AssetFormDesignInfo == null)
            return TypeOfStoreResult.NoEntrys;

        // Only these five tables are copied back. CostCenterInfo and CompanyCodeInfo keep whatever
        // OnSelectedCostCenterItemChanged put into them.
        SetBindedValueToTableIOModel(AssetFormDesignInfo.DeviceInfo, "Device");
        SetBindedValueToTableIOModel(AssetFormDesignInfo.CommercialDevDataInfo, "CommercialDevData");
        SetBindedValueToTableIOModel(AssetFormDesignInfo.DeviceMDLogGroupInfo, "DeviceMDLogGroup");
        SetBindedValueToTableIOModel(AssetFormDesignInfo.HWMobilePhoneInfo, "HWMobilePhone");
        SetBindedValueToTableIOModel(AssetFormDesignInfo.DeviceNWNumberOfPortInfo, "DeviceNWNumberOfPort");

        // Flattened from the live dictionary lists, which already contain the user's edits.
        var lstUserDefInfosIOModel = GetFullLstUserDefInfosIOModel(DicUserDefInfosInfo);

        try
        {
            // Nothing is sent when neither the asset data nor any user-defined entry differs from
            // its snapshot. If the comparison throws, the exception is logged and the save goes
            // ahead.
            if (!(AssetFormDesignInfo.HasPropItemChanged(AssetFormDesignOriginalInfo)
                || lstUserDefInfosIOModel.HasPropItemChanged(LstUserDefInfosInfoOriginal)))
                return TypeOfStoreResult.NoEntrys;
        }
        catch (Exception ex)
        {
            LogToFileManager.LOGFILE._LogToFile(ex);
        }

        var httpClient = await GetAuthenticatedClient(apiHttpClient);
        // The whole working copy is sent, including its cost center and company code parts and the
        // name properties set by the combo boxes.
        var responseMessage = httpClient.PutAsJsonAsync("Asset/StoreAssetFormDesign", AssetFormDesignInfo);

        var ret = await apiHttpClient.GetFromJsonAsync<JsonResponse>(responseMessage);

        if (ret?.IsSuccess == true)
        {
            // The history writer is given both the saved data and the previous snapshot, so it
            // must run before the snapshot is replaced at the end of this block.
            if (UserChangeHistory_Writer != null)
                await UserChangeHistory_Writer.Store(AssetFormDesignInfo, AssetFormDesignOriginalInfo, TypeOfUserChangeHistoryHistoryEventType.Update);

            // The user-defined snapshot is refreshed only when that save reports Ready. The
            // returned code depends only on the main save and the checks below.
            if (await StoreUserDefInfos(lstUserDefInfosIOModel, UserChangeHistory_Writer))
                LstUserDefInfosInfoOriginal = GetFullLstUserDefInfosIOModel(DicUserDefInfosInfo).DeepClone();
            
            TypeOfStoreResult retCode = TypeOfStoreResult.Ready;

            // hostname changed
            if (AssetFormDesignOriginalInfo?.DeviceInfo?.HostName != AssetFormDesignInfo?.DeviceInfo?.HostName
                || AssetFormDesignOriginalInfo?.DeviceInfo?.DeviceTypeID != AssetFormDesignInfo?.DeviceInfo?.DeviceTypeID)
            {
                if (NodeDetailInfo?.TreeNodeID != null)
                    retCode = TypeOfStoreResult.TreeChanged;
            }

            // From here on, further changes are measured against the data that was just saved.
            AssetFormDesignOriginalInfo = AssetFormDesignInfo.DeepClone();

            return retCode;
        }
        else
        {
            // As on load, an unauthorized reply removes the token and redirects to login.
            if (ret != null && ret.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(responseMessage, ret?.Message);
            }
        }

        // Reached after any failed PUT, including a null reply, so Store keeps the form in edit
        // mode.
        return TypeOfStoreResult.Error;
    }

    /// <summary>
    /// Sends the user-defined entries together with their snapshot through the helper, passing
    /// false as its last argument. Returns true only when the helper reports StoreResult Ready.
    /// Error codes other than Unauthorized and Failed fall through to that check.
    /// </summary>
    private async Task<bool> StoreUserDefInfos(List<UserDefInfosIOModel> lstUserDefInfosInfo, UserChangeHistoryWriter? userChangeHistoryWriter)
    {
        var httpClient = await GetAuthenticatedClient(apiHttpClient);
        var ret = await new UserDefInfosDataHelper().StoreData(
                                                apiHttpClient,
                                                httpClient,
                                                lstUserDefInfosInfo,
                                                LstUserDefInfosInfoOriginal,
                                                userChangeHistoryWriter,
                                                false);

        if (ret?.ErrorCode != null)
        {
            switch (ret.ErrorCode)
            {
                case ErrorCodes.Unauthorized:
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    return false;
                case ErrorCodes.Failed:
                    await PopupMessageBox.ShowError(ret.ResponseMessageTask, ret.ErrorMessage);
                    // Puts the form back into view mode and shows Edit again, even though the main
                    // asset data may already have been saved.
                    ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                    IsReadOnly = true;
                    return false;
            }
        }

        if (ret?.StoreResult == TypeOfStoreResult.Ready)
            return true;

        return false;
    }

    /// <summary>
    /// Concatenates the dictionary lists in enumeration order without copying the items, so the
    /// result holds the live objects. A null dictionary gives an empty list.
    /// </summary>
    private List<UserDefInfosIOModel> GetFullLstUserDefInfosIOModel(Dictionary<TypeOfTableUserDefInfos, List<UserDefInfosIOModel>>? dicUserDefInfosInfo)
    {
        var lstUserDefInfos = new List<UserDefInfosIOModel>();
        if (dicUserDefInfosInfo == null)
            return lstUserDefInfos;

        foreach (var dicValue in dicUserDefInfosInfo)
        {
            lstUserDefInfos.AddRange(dicValue.Value);
        }
        return lstUserDefInfos;
    }
    #endregion

    #region Rights
    /// <summary>
    /// Synchronous despite returning a Task. Without RightsList, editing and reading are both
    /// denied, while the inventory-number and cost-center flags keep their default true.
    /// </summary>
    private Task CheckRights()
    {
        if (RightsList == null)
        {
            Right_Editable = false;
            Right_Readable = false;
            return Task.CompletedTask;
        }

        // Requires right 23 together with an object right that is null or Write. For example,
        // right 23 with ObjectRight null gives true; any ObjectRight other than Write gives false.
        Right_Editable = RightsList.Contains(23)
                         && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo.ObjectRight == (int)RightTypeOfObject.Write);
        Right_Readable = RightsList.Contains(196);
        Right_InvNoEditable = RightsList.Contains(104);
        Right_SelectCostCenterAccess = RightsList.Contains(287);

        return Task.CompletedTask;
    }
    #endregion

    #region Others
    /// <summary>
    /// Set by the reference capture at the end of BuildRenderTree. OpenHistory does nothing while
    /// it or the history writer is null.
    /// </summary>
    private Report_History_PopUp? report_History_PopUp;
    private async Task OpenHistory()
    {
        if (report_History_PopUp != null && UserChangeHistory_Writer != null)
        {
            await report_History_PopUp.ShowPopup(UserChangeHistory_Writer);
        }
    }

    /// <summary>
    /// Keeps the cost center and company code fields in step with the combo box selection without
    /// reloading. A null selection sets the related model properties to null.
    /// </summary>
    private void OnSelectedCostCenterItemChanged(CostCenterSelectListItem costcenter)
    {
        if (AssetFormDesignInfo != null)
        {
            AssetFormDesignInfo.CostCenterFullName = costcenter?.CostCenterFullName;
            AssetFormDesignInfo.CostCenterVATExemptionRate = costcenter?.VATExemptionRate;
            AssetFormDesignInfo.CompanyCodeFullName = costcenter?.CompanyCodeFullName;
        }

        if (AssetFormDesignInfo?.CostCenterInfo != null)
        {
            AssetFormDesignInfo.CostCenterInfo.CostCenterDescription = costcenter?.CostCenterDescription;
            // The display entry is updated as well, because the read-only text field renders from
            // its value holder and not from the model.
            SetValueConvertedInfoFormDesignerValue(costcenter?.CostCenterDescription, "CostCenter", "CostCenterDescription");
        }

        if (AssetFormDesignInfo?.CompanyCodeInfo != null)
        {
            AssetFormDesignInfo.CompanyCodeInfo.CompanyCodeCode = costcenter?.CompanyCodeCode;
            AssetFormDesignInfo.CompanyCodeInfo.CompanyCodeName = costcenter?.CompanyCodeName;

            SetValueConvertedInfoFormDesignerValue(costcenter?.CompanyCodeCode, "CompanyCode", "CompanyCodeCode");
            SetValueConvertedInfoFormDesignerValue(costcenter?.CompanyCodeName, "CompanyCode", "CompanyCodeName");
        }
    }

    /// <summary>
    /// Looks up a display entry by table and column and converts the new value into its holder
    /// using the entry's column type. CompanyCodeDescription is mapped to the Description column
    /// name.
    /// </summary>
    private void SetValueConvertedInfoFormDesignerValue(object? value, string tableName, string columnName)
    {
        FormDesignerWithValue? formDesignerWithValue;
        if (tableName == "CompanyCode" && columnName == "CompanyCodeDescription")
            formDesignerWithValue = LstFormDesignerWithValue?.Where(x => x.TableName == "CompanyCode" && x.ColumnName == "Description")?.FirstOrDefault();
        else
            formDesignerWithValue = LstFormDesignerWithValue?.Where(x => x.TableName == tableName && x.ColumnName == columnName)?.FirstOrDefault();

        if (formDesignerWithValue != null)
        {
            SetValueConvertedInfoPropertyInfoByColumnType(value,
                                            formDesignerWithValue.ColumnType,
                                            formDesignerWithValue.ValueConvertedInfo ?? new FormDesignerValueConvertedIOModel());
        }
    }
    #endregion

    #region Render
    /// <summary>
    /// Renders nothing until both the entries and the working copy exist. Sequence numbers are
    /// fixed literals, and the cell loop reuses the same numbers for every cell. Each cell's place
    /// on screen comes from its CSS grid-area, not from the order of the loop.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (LstFormDesignerWithValue == null)
            return;

        if (AssetFormDesignInfo == null)
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "max-h-assetDetailMax min-h-assetDetailMin grid " + GridStyleName + " p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
        builder.AddAttribute(4, "style", "overflow:auto");

        // Rows start at 0 and columns at 1, matching the layout positions. Each slot shows only
        // the first entry found at that position.
        for (int ftdRow = 0; ftdRow <= MaxPosFactorRow; ftdRow++)
        {
            for (int ftdColumn = 1; ftdColumn <= MaxPosFactorColumn; ftdColumn++)
            {
                var designerValue = LstFormDesignerWithValue.Where(x => x.PosFactorRow == ftdRow && x.PosFactorColumn == ftdColumn)?.FirstOrDefault();

                // Slots are skipped when they hold no entry, or an entry with neither a value
                // holder nor a user-defined object, such as an unmatched user-defined column.
                if (designerValue == null || (designerValue.ValueConvertedInfo == null && designerValue.UserDefInfosInfo == null))
                    continue;

                // Columns whose names start with DeviceUsage are never rendered.
                if (designerValue.ColumnName?.StartsWith("DeviceUsage") ?? false)
                    continue;

                // The OutDate field is shown only when a date is set.
                if (designerValue.TableName == "CommercialDevData" && designerValue.ColumnName == "OutDate"
                    && designerValue.ValueConvertedInfo?.ValueDateTime == null)
                    continue;

                int rowSpan = designerValue.VerticalHeightFactor == 0 ? 1 : designerValue.VerticalHeightFactor;
                int columnSpan = designerValue.HorizontalWidthFactor == 0 ? 1 : designerValue.HorizontalWidthFactor;
                // Rows are converted to 1-based grid lines, and a span of 0 counts as 1. For
                // example, row 0, column 2, height 0 and width 2 give grid-area:1 / 2 / span 1 /
                // span 2.
                string gridAreaStyle = $"grid-area:{ftdRow + 1} / {ftdColumn} / span {rowSpan} / span {columnSpan} !important;";

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "grid grid-cols-colcount gap-4 content-start");
                builder.AddAttribute(7, "style", gridAreaStyle);

                if (designerValue.UserDefInfosInfo != null)
                {
                    // A null ColumnSetting makes the comparison false, so the field then follows
                    // IsReadOnly alone. An AbstractRight below 3 keeps the field read-only even
                    // while editing.
                    bool userDefReadOnly = IsReadOnly || designerValue.UserDefInfosInfo.ColumnSetting?.AbstractRight < 3;

                    builder.OpenComponent<UserDefinedField>(8);
                    builder.AddComponentParameter(9, "IsReadOnly", userDefReadOnly);
                    builder.AddComponentParameter(10, "UserDefInfosInfo", designerValue.UserDefInfosInfo);
                    builder.CloseComponent();
                }
                else if (designerValue.ValueConvertedInfo != null)
                {
                    RenderValueControl(builder, designerValue, designerValue.ValueConvertedInfo);
                }

                builder.CloseElement();
            }
        }

        builder.CloseElement();

        builder.OpenElement(253, "div");
        builder.AddAttribute(254, "class", "flex px-10 pb-6");

        // The ObjectRight test repeats the one inside Right_Editable. The history button appears
        // only together with Edit.
        if (ShowBtnEdit && Right_Editable
            && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo.ObjectRight == (int)RightTypeOfObject.Write))
        {
            builder.OpenElement(255, "div");
            builder.AddAttribute(256, "class", "flex gap-x-6");

            builder.OpenComponent<DRARIRAButton>(257);
            builder.AddComponentParameter(258, "CssClass", "fcsbtn-green rounded-lg text-xl");
            builder.AddComponentParameter(259, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
            builder.AddAttribute(260, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(261, LocalizationRESX.Edit);
            }));
            builder.CloseComponent();

            builder.OpenComponent<DRARIRAButton>(263);
            builder.AddComponentParameter(264, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
            builder.AddComponentParameter(265, "style", "width: fit-content !important;");
            builder.AddComponentParameter(266, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenHistory));
            builder.AddAttribute(267, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(268, LocalizationRESX.ChangeHistory);
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }

        // Save and Cancel replace Edit while the form is in edit mode.
        if (!IsReadOnly)
        {
            builder.OpenElement(269, "div");
            builder.AddAttribute(270, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");

            builder.OpenComponent<DRARIRAButton>(271);
            builder.AddComponentParameter(272, "CssClass", "fcsbtn-green rounded-lg text-xl");
            builder.AddComponentParameter(273, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Store));
            builder.AddAttribute(274, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(275, LocalizationRESX.Save);
            }));
            builder.CloseComponent();

            builder.OpenComponent<DRARIRAButton>(277);
            builder.AddComponentParameter(278, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
            builder.AddComponentParameter(279, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
            builder.AddAttribute(280, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(281, LocalizationRESX.Cancel);
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();

        // Rendered with every form render, so report_History_PopUp is set before the history
        // button can be clicked.
        builder.OpenComponent<Report_History_PopUp>(283);
        builder.AddComponentReferenceCapture(284, value => report_History_PopUp = (Report_History_PopUp)value);
        builder.CloseComponent();

        // Defines the two-column cell layout used by every field (a 13rem label column, with the
        // rest for the control) and fixed row-span helper classes.
        builder.AddMarkupContent(286, "<style>\r\n    .grid-cols-colcount {\r\n        grid-template-columns: 13rem 1fr;\r\n    }\r\n\r\n    .row-span-rowcount2 {\r\n        grid-row: 2 / span 2;\r\n    }\r\n\r\n    .row-span-rowcount3 {\r\n        grid-row: 3 / span 3;\r\n    }\r\n\r\n    .row-span-rowcount4 {\r\n        grid-row: 4 / span 4;\r\n    }\r\n\r\n    .row-span-rowcount5 {\r\n        grid-row: 5 / span 5;\r\n    }\r\n\r\n    .row-span-rowcount6 {\r\n        grid-row: 6 / span 6;\r\n    }\r\n\r\n</style>");
    }

    /// <summary>
    /// Label display mode takes precedence over any special control: the field becomes a caption
    /// plus text and cannot be edited, even while IsReadOnly is false. Otherwise special controls
    /// go to RenderSpecialControl, and everything else to RenderEditControl.
    /// </summary>
    private void RenderValueControl(RenderTreeBuilder builder, FormDesignerWithValue designerValue, FormDesignerValueConvertedIOModel valueConvertedInfo)
    {
        if (designerValue.ControlEditingType == TypeOfControlDisplay.Label)
        {
            builder.OpenElement(11, "label");
            builder.AddAttribute(12, "class", "font-medium my-auto");
            builder.AddContent(13, designerValue.Caption);
            builder.AddContent(14, ":");
            builder.CloseElement();

            string? displayValue = valueConvertedInfo.ValueString;
            // The typed value replaces the string copy for the listed types, so numbers and dates
            // are formatted by their own ToString in the current culture.
            switch (designerValue.ColumnType)
            {
                case TypeCode.Decimal:
                    displayValue = valueConvertedInfo.ValueDecimal.ToString();
                    break;
                case TypeCode.Double:
                    displayValue = valueConvertedInfo.ValueDouble.ToString();
                    break;
                case TypeCode.Int32:
                    displayValue = valueConvertedInfo.ValueInt.ToString();
                    break;
                case TypeCode.Int64:
                    displayValue = valueConvertedInfo.ValueLong.ToString();
                    break;
                case TypeCode.Boolean:
                    displayValue = valueConvertedInfo.ValueBool.ToString();
                    break;
                case TypeCode.DateTime:
                    displayValue = valueConvertedInfo.ValueDateTime.ToString();
                    break;
            }

            // An empty user name, or one equal to SYSTEM, is shown as the localized no-logon text.
            if (designerValue.TableName == "Device" && designerValue.ColumnName == "UserName"
                && (string.IsNullOrEmpty(displayValue) || displayValue == "SYSTEM"))
            {
                displayValue = LocalizationDetailRESX.NoLogonUser;
            }
            else if (designerValue.TableName == "Device" && designerValue.ColumnName == "UpTime")
            {
                // UpTime is stored as a long and shown through UIDataHelper.CalcUpTime instead of
                // as a raw number.
                displayValue = UIDataHelper.CalcUpTime(valueConvertedInfo.ValueLong);
            }

            builder.OpenElement(15, "label");
            builder.AddAttribute(16, "class", "font-medium my-auto");
            builder.AddContent(17, displayValue);
            builder.CloseElement();
        }
        else if (designerValue.SpecialDRARIRAControlType != null)
        {
            RenderSpecialControl(builder, designerValue, valueConvertedInfo);
        }
        else
        {
            RenderEditControl(builder, designerValue, valueConvertedInfo);
        }
    }

    /// <summary>
    /// Each combo box binds its selected key to ValueInt of the entry's holder, which the save
    /// copies back to the foreign-key column. Its display text is bound to a name property on the
    /// working copy, which goes out with the PUT.
    /// </summary>
    private void RenderSpecialControl(RenderTreeBuilder builder, FormDesignerWithValue designerValue, FormDesignerValueConvertedIOModel valueConvertedInfo)
    {
        if (designerValue.SpecialDRARIRAControlType == typeof(DRARIRAComboBoxAssetType))
        {
            builder.OpenElement(18, "label");
            builder.AddAttribute(19, "class", "font-medium my-auto");
            builder.AddAttribute(20, "for", "PcAndServer-assetType");
            builder.AddContent(21, LocalizationDetailRESX.AssetType);
            builder.AddContent(22, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRAComboBoxAssetType>(24);
            // The asset type choices depend on the node's asset group.
            builder.AddComponentParameter(25, "AssetGroupID", NodeDetailInfo?.AssetType_AssetGroupID);
            builder.AddComponentParameter(26, "Id", "PcAndServer-assetType");
            builder.AddComponentParameter(27, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(28, "Value", valueConvertedInfo.ValueInt);
            builder.AddComponentParameter(29, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { valueConvertedInfo.ValueInt = value; }));
            builder.AddComponentParameter(30, "ValueExpression", (Expression<Func<int?>>)(() => valueConvertedInfo.ValueInt));
            builder.AddComponentParameter(31, "Text", AssetFormDesignInfo!.AssetType_Name);
            builder.AddComponentParameter(32, "TextChanged", EventCallback.Factory.Create<string>(this, value => { AssetFormDesignInfo!.AssetType_Name = value; }));
            builder.AddComponentParameter(33, "TextExpression", (Expression<Func<string>>)(() => AssetFormDesignInfo!.AssetType_Name));
            builder.CloseComponent();
        }
        else if (designerValue.SpecialDRARIRAControlType == typeof(DRARIRAComboBoxServiceType))
        {
            builder.OpenElement(34, "label");
            builder.AddAttribute(35, "class", "font-medium my-auto");
            builder.AddAttribute(36, "for", "Commercial-serviceType");
            builder.AddContent(37, LocalizationDetailRESX.DefaultServiceType);
            builder.AddContent(38, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRAComboBoxServiceType>(40);
            builder.AddComponentParameter(41, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(42, "Value", valueConvertedInfo.ValueInt);
            builder.AddComponentParameter(43, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { valueConvertedInfo.ValueInt = value; }));
            builder.AddComponentParameter(44, "ValueExpression", (Expression<Func<int?>>)(() => valueConvertedInfo.ValueInt));
            builder.AddComponentParameter(45, "Text", AssetFormDesignInfo!.ServiceType_Name);
            builder.AddComponentParameter(46, "TextChanged", EventCallback.Factory.Create<string>(this, value => { AssetFormDesignInfo!.ServiceType_Name = value; }));
            builder.AddComponentParameter(47, "TextExpression", (Expression<Func<string>>)(() => AssetFormDesignInfo!.ServiceType_Name));
            builder.CloseComponent();
        }
        else if (designerValue.SpecialDRARIRAControlType == typeof(DRARIRAComboBoxFinanceType))
        {
            builder.OpenElement(48, "label");
            builder.AddAttribute(49, "class", "font-medium my-auto");
            builder.AddAttribute(50, "for", "Commercial-financeType");
            builder.AddContent(51, LocalizationDetailRESX.FinanceType);
            builder.AddContent(52, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRAComboBoxFinanceType>(54);
            builder.AddComponentParameter(55, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(56, "Value", valueConvertedInfo.ValueInt);
            builder.AddComponentParameter(57, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { valueConvertedInfo.ValueInt = value; }));
            builder.AddComponentParameter(58, "ValueExpression", (Expression<Func<int?>>)(() => valueConvertedInfo.ValueInt));
            builder.AddComponentParameter(59, "Text", AssetFormDesignInfo!.FinanceType_Name);
            builder.AddComponentParameter(60, "TextChanged", EventCallback.Factory.Create<string>(this, value => { AssetFormDesignInfo!.FinanceType_Name = value; }));
            builder.AddComponentParameter(61, "TextExpression", (Expression<Func<string>>)(() => AssetFormDesignInfo!.FinanceType_Name));
            builder.CloseComponent();
        }
        else if (designerValue.SpecialDRARIRAControlType == typeof(DRARIRAComboBoxVendor))
        {
            builder.OpenElement(62, "label");
            builder.AddAttribute(63, "class", "font-medium my-auto");
            builder.AddAttribute(64, "for", "Commercial-vendor");
            builder.AddContent(65, LocalizationDetailRESX.Distributor);
            builder.AddContent(66, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRAComboBoxVendor>(68);
            builder.AddComponentParameter(69, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(70, "Value", valueConvertedInfo.ValueInt);
            builder.AddComponentParameter(71, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { valueConvertedInfo.ValueInt = value; }));
            builder.AddComponentParameter(72, "ValueExpression", (Expression<Func<int?>>)(() => valueConvertedInfo.ValueInt));
            builder.AddComponentParameter(73, "Text", AssetFormDesignInfo!.Vendor_VendorName);
            builder.AddComponentParameter(74, "TextChanged", EventCallback.Factory.Create<string>(this, value => { AssetFormDesignInfo!.Vendor_VendorName = value; }));
            builder.AddComponentParameter(75, "TextExpression", (Expression<Func<string>>)(() => AssetFormDesignInfo!.Vendor_VendorName));
            builder.CloseComponent();
        }
        else if (designerValue.SpecialDRARIRAControlType == typeof(DRARIRAComboBoxArticle))
        {
            // The article combo box needs the ArticleNo second bind for its text. Without it,
            // neither label nor control is rendered.
            var secondBind = designerValue.ValueConvertedInfoSecondBind;
            if (secondBind != null)
            {
                builder.OpenElement(76, "label");
                builder.AddAttribute(77, "class", "font-medium my-auto");
                builder.AddAttribute(78, "for", "Commercial-articleno");
                builder.AddContent(79, LocalizationDetailRESX.ArticleNumber);
                builder.AddContent(80, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRAComboBoxArticle>(82);
                builder.AddComponentParameter(83, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(84, "AllowUserInput", true);
                builder.AddComponentParameter(85, "Value", valueConvertedInfo.ValueInt);
                builder.AddComponentParameter(86, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { valueConvertedInfo.ValueInt = value; }));
                builder.AddComponentParameter(87, "ValueExpression", (Expression<Func<int?>>)(() => valueConvertedInfo.ValueInt));
                builder.AddComponentParameter(88, "Text", secondBind.ValueString);
                builder.AddComponentParameter(89, "TextChanged", EventCallback.Factory.Create<string>(this, value => { secondBind.ValueString = value; }));
                builder.AddComponentParameter(90, "TextExpression", (Expression<Func<string?>>)(() => secondBind.ValueString));
                builder.CloseComponent();
            }
        }
        else if (designerValue.SpecialDRARIRAControlType == typeof(DRARIRAComboBoxCostCenter))
        {
            builder.OpenElement(91, "label");
            builder.AddAttribute(92, "class", "font-medium my-auto");
            builder.AddAttribute(93, "for", "Commercial-costCenter");
            builder.AddContent(94, LocalizationDetailRESX.CostCenter);
            builder.AddContent(95, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRAComboBoxCostCenter>(97);
            // Selecting a cost center also needs its own right, on top of edit mode.
            builder.AddComponentParameter(98, "ReadOnly", IsReadOnly || !Right_SelectCostCenterAccess);
            // A new selection updates the related cost center and company code fields through
            // OnSelectedCostCenterItemChanged.
            builder.AddComponentParameter(99, "SelectedItemChanged", EventCallback.Factory.Create<CostCenterSelectListItem>(this, OnSelectedCostCenterItemChanged));
            builder.AddComponentParameter(100, "Value", valueConvertedInfo.ValueInt);
            builder.AddComponentParameter(101, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { valueConvertedInfo.ValueInt = value; }));
            builder.AddComponentParameter(102, "ValueExpression", (Expression<Func<int?>>)(() => valueConvertedInfo.ValueInt));
            builder.CloseComponent();
        }
        else if (designerValue.SpecialDRARIRAControlType == typeof(DRARIRANumericTaxRate))
        {
            // The tax rate control needs the LockAutoTaxRate second bind. Without it, the field
            // renders nothing.
            var secondBind = designerValue.ValueConvertedInfoSecondBind;
            if (secondBind != null)
            {
                builder.OpenElement(103, "label");
                builder.AddAttribute(104, "class", "font-medium my-auto");
                builder.AddAttribute(105, "for", "Commercial-articleno");
                builder.AddContent(106, LocalizationDetailRESX.TaxRate);
                builder.AddContent(107, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRANumericTaxRate>(109);
                builder.AddComponentParameter(110, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(111, "Value", valueConvertedInfo.ValueDouble);
                builder.AddComponentParameter(112, "ValueChanged", EventCallback.Factory.Create<double?>(this, value => { valueConvertedInfo.ValueDouble = value; }));
                builder.AddComponentParameter(113, "LockAutoTaxRate", secondBind.ValueBool);
                builder.AddComponentParameter(114, "LockAutoTaxRateChanged", EventCallback.Factory.Create<bool>(this, value => { secondBind.ValueBool = value; }));
                builder.CloseComponent();
            }
        }
        else if (designerValue.SpecialDRARIRAControlType == typeof(DRARIRAPriceComponent))
        {
            // TaxPercent comes from the TaxRate value copied into this field's second bind when
            // the entry list was built.
            var secondBind = designerValue.ValueConvertedInfoSecondBind;
            if (secondBind != null)
            {
                builder.OpenElement(115, "label");
                builder.AddAttribute(116, "class", "font-medium my-auto");
                builder.AddContent(117, designerValue.Caption);
                builder.AddContent(118, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRAPriceComponent>(120);
                builder.AddComponentParameter(121, "TaxPercent", secondBind.ValueDouble);
                builder.AddComponentParameter(122, "ReadOnly", IsReadOnly);
                // The net price is edited as a decimal and stored back into the price column
                // through ValueDecimal.
                builder.AddComponentParameter(123, "NetPrice", valueConvertedInfo.ValueDecimal);
                builder.AddComponentParameter(124, "NetPriceChanged", EventCallback.Factory.Create<decimal?>(this, value => { valueConvertedInfo.ValueDecimal = value; }));
                builder.CloseComponent();
            }
        }
        else if (designerValue.SpecialDRARIRAControlType == typeof(AssetAllocationTreeControl))
        {
            // No value holder is bound to the tree. The captured reference lets Edit, Cancel and
            // Store drive it directly.
            builder.OpenComponent<AssetAllocationTreeControl>(125);
            builder.AddComponentParameter(126, "NodeDetailInfo", NodeDetailInfo);
            builder.AddComponentReferenceCapture(127, value => assetAllocationTreeControl = (AssetAllocationTreeControl)value);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Picks the editor by column type, after handling UpTime, ScanTime and LastInventoryDate
    /// separately.
    /// </summary>
    private void RenderEditControl(RenderTreeBuilder builder, FormDesignerWithValue designerValue, FormDesignerValueConvertedIOModel valueConvertedInfo)
    {
        // InventoryNo additionally needs right 104 to be editable. Every other field follows edit
        // mode and its always-read-only flag.
        bool isFieldReadOnly = designerValue.TableName == "CommercialDevData" && designerValue.ColumnName == "InventoryNo"
            ? IsReadOnly || !Right_InvNoEditable || designerValue.IsAlwayReadOnly
            : IsReadOnly || designerValue.IsAlwayReadOnly;

        if (designerValue.TableName == "Device" && designerValue.ColumnName == "UpTime")
        {
            // Shows formatted text computed from ValueLong rather than the raw number.
            string? uptime = UIDataHelper.CalcUpTime(valueConvertedInfo.ValueLong);

            // A height up to 1 gets a single-line box. A larger height gets a memo with one more
            // row than the height, so a factor of 3 gives 4 rows.
            if (designerValue.VerticalHeightFactor <= 1)
            {
                builder.OpenElement(128, "label");
                builder.AddAttribute(129, "class", "font-medium my-auto");
                builder.AddContent(130, designerValue.Caption);
                builder.AddContent(131, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRATextBox>(133);
                builder.AddComponentParameter(134, "ReadOnly", isFieldReadOnly);
                builder.AddComponentParameter(135, "Text", uptime);
                builder.AddComponentParameter(136, "TextChanged", EventCallback.Factory.Create<string>(this, value => { uptime = value; }));
                builder.AddComponentParameter(137, "TextExpression", (Expression<Func<string?>>)(() => uptime));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(138, "label");
                builder.AddAttribute(139, "class", "font-medium mt-4");
                builder.AddContent(140, designerValue.Caption);
                builder.AddContent(141, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRAMemoEdit>(142);
                builder.AddComponentParameter(143, "Rows", designerValue.VerticalHeightFactor + 1);
                builder.AddComponentParameter(144, "ReadOnly", isFieldReadOnly);
                builder.AddComponentParameter(145, "Text", uptime);
                builder.AddComponentParameter(146, "TextChanged", EventCallback.Factory.Create<string>(this, value => { uptime = value; }));
                builder.AddComponentParameter(147, "TextExpression", (Expression<Func<string?>>)(() => uptime));
                builder.CloseComponent();
            }
            return;
        }

        if (designerValue.TableName == "Device"
            && (designerValue.ColumnName == "ScanTime" || designerValue.ColumnName == "LastInventoryDate"))
        {
            builder.OpenElement(148, "label");
            builder.AddAttribute(149, "class", "font-medium my-auto");
            builder.AddContent(150, designerValue.Caption);
            builder.AddContent(151, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRATextBox>(152);
            // Shown as text with no change callback, so these dates cannot be edited here.
            builder.AddComponentParameter(153, "Text", valueConvertedInfo.ValueDateTime.ToString());
            builder.AddComponentParameter(154, "ReadOnly", isFieldReadOnly);
            builder.CloseComponent();
            return;
        }

        switch (designerValue.ColumnType)
        {
            case TypeCode.Decimal:
                builder.OpenElement(155, "label");
                builder.AddAttribute(156, "class", "font-medium my-auto");
                builder.AddContent(157, designerValue.Caption);
                builder.AddContent(158, ":");
                builder.CloseElement();

                // Decimal values are shown with a fixed EUR suffix next to the numeric input.
                builder.OpenElement(160, "div");
                builder.AddAttribute(161, "class", "grid grid-cols-[fr_6remfr_6rem]");
                builder.OpenComponent<DRARIRANumeric<decimal?>>(162);
                builder.AddComponentParameter(163, "ReadOnly", isFieldReadOnly);
                builder.AddComponentParameter(164, "Value", valueConvertedInfo.ValueDecimal);
                builder.AddComponentParameter(165, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, value => { valueConvertedInfo.ValueDecimal = value; }));
                builder.AddComponentParameter(166, "ValueExpression", (Expression<Func<decimal?>>)(() => valueConvertedInfo.ValueDecimal));
                builder.CloseComponent();
                builder.OpenElement(168, "p");
                builder.AddAttribute(169, "class", "col-start-2 col-end-4 pl-4 my-auto");
                builder.AddContent(170, "EUR");
                builder.CloseElement();
                builder.CloseElement();
                break;

            case TypeCode.Double:
                builder.OpenElement(171, "label");
                builder.AddAttribute(172, "class", "font-medium my-auto");
                builder.AddContent(173, designerValue.Caption);
                builder.AddContent(174, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRANumeric<double?>>(176);
                builder.AddComponentParameter(177, "ReadOnly", isFieldReadOnly);
                builder.AddComponentParameter(178, "Value", valueConvertedInfo.ValueDouble);
                builder.AddComponentParameter(179, "ValueChanged", EventCallback.Factory.Create<double?>(this, value => { valueConvertedInfo.ValueDouble = value; }));
                builder.AddComponentParameter(180, "ValueExpression", (Expression<Func<double?>>)(() => valueConvertedInfo.ValueDouble));
                builder.CloseComponent();
                break;

            case TypeCode.Int32:
                builder.OpenElement(181, "label");
                builder.AddAttribute(182, "class", "font-medium my-auto");
                builder.AddContent(183, designerValue.Caption);
                builder.AddContent(184, ":");
                builder.CloseElement();

                // PhysMem gets an MB suffix and the plain format "0", while other integers use the
                // grouped format "n0".
                if (designerValue.ColumnName == "PhysMem")
                {
                    builder.OpenElement(185, "div");
                    builder.AddAttribute(186, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
                    builder.OpenComponent<DRARIRANumeric<int?>>(187);
                    builder.AddComponentParameter(188, "DisplayFormat", "0");
                    builder.AddComponentParameter(189, "ReadOnly", isFieldReadOnly);
                    builder.AddComponentParameter(190, "Value", valueConvertedInfo.ValueInt);
                    builder.AddComponentParameter(191, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { valueConvertedInfo.ValueInt = value; }));
                    builder.AddComponentParameter(192, "ValueExpression", (Expression<Func<int?>>)(() => valueConvertedInfo.ValueInt));
                    builder.CloseComponent();
                    builder.AddMarkupContent(194, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
                    builder.CloseElement();
                    break;
                }

                builder.OpenComponent<DRARIRANumeric<int?>>(195);
                builder.AddComponentParameter(196, "ReadOnly", isFieldReadOnly);
                builder.AddComponentParameter(197, "DisplayFormat", "n0");
                builder.AddComponentParameter(198, "Value", valueConvertedInfo.ValueInt);
                builder.AddComponentParameter(199, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { valueConvertedInfo.ValueInt = value; }));
                builder.AddComponentParameter(200, "ValueExpression", (Expression<Func<int?>>)(() => valueConvertedInfo.ValueInt));
                builder.CloseComponent();
                break;

            case TypeCode.Int64:
                builder.OpenElement(201, "label");
                builder.AddAttribute(202, "class", "font-medium my-auto");
                builder.AddContent(203, designerValue.Caption);
                builder.AddContent(204, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRANumeric<long?>>(206);
                builder.AddComponentParameter(207, "ReadOnly", isFieldReadOnly);
                builder.AddComponentParameter(208, "DisplayFormat", "n0");
                builder.AddComponentParameter(209, "Value", valueConvertedInfo.ValueLong);
                builder.AddComponentParameter(210, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => { valueConvertedInfo.ValueLong = value; }));
                builder.AddComponentParameter(211, "ValueExpression", (Expression<Func<long?>>)(() => valueConvertedInfo.ValueLong));
                builder.CloseComponent();
                break;

            case TypeCode.Boolean:
                builder.OpenElement(212, "label");
                builder.AddAttribute(213, "class", "font-medium my-auto");
                builder.AddContent(214, designerValue.Caption);
                builder.AddContent(215, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRACheckBox<bool>>(217);
                builder.AddComponentParameter(218, "ReadOnly", isFieldReadOnly);
                builder.AddComponentParameter(219, "Checked", valueConvertedInfo.ValueBool);
                builder.AddComponentParameter(220, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => { valueConvertedInfo.ValueBool = value; }));
                builder.AddComponentParameter(221, "CheckedExpression", (Expression<Func<bool>>)(() => valueConvertedInfo.ValueBool));
                builder.CloseComponent();
                break;

            case TypeCode.DateTime:
                builder.OpenElement(222, "label");
                builder.AddAttribute(223, "class", "font-medium my-auto");
                builder.AddContent(224, designerValue.Caption);
                builder.AddContent(225, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRADatePicker<DateTime?>>(227);
                builder.AddComponentParameter(228, "ReadOnly", isFieldReadOnly);
                builder.AddComponentParameter(229, "Date", valueConvertedInfo.ValueDateTime);
                builder.AddComponentParameter(230, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => { valueConvertedInfo.ValueDateTime = value; }));
                builder.AddComponentParameter(231, "DateExpression", (Expression<Func<DateTime?>>)(() => valueConvertedInfo.ValueDateTime));
                builder.CloseComponent();
                break;

            default:
                // Strings and all other types use a text box, or a memo when the layout height is
                // above 1, with the row count derived as for UpTime.
                if (designerValue.VerticalHeightFactor <= 1)
                {
                    builder.OpenElement(232, "label");
                    builder.AddAttribute(233, "class", "font-medium my-auto");
                    builder.AddContent(234, designerValue.Caption);
                    builder.AddContent(235, ":");
                    builder.CloseElement();

                    builder.OpenComponent<DRARIRATextBox>(237);
                    builder.AddComponentParameter(238, "ReadOnly", isFieldReadOnly);
                    builder.AddComponentParameter(239, "Text", valueConvertedInfo.ValueString);
                    builder.AddComponentParameter(240, "TextChanged", EventCallback.Factory.Create<string>(this, value => { valueConvertedInfo.ValueString = value; }));
                    builder.AddComponentParameter(241, "TextExpression", (Expression<Func<string?>>)(() => valueConvertedInfo.ValueString));
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenElement(242, "label");
                    builder.AddAttribute(243, "class", "font-medium mt-4");
                    builder.AddContent(244, designerValue.Caption);
                    builder.AddContent(245, ":");
                    builder.CloseElement();

                    builder.OpenComponent<DRARIRAMemoEdit>(246);
                    builder.AddComponentParameter(247, "Rows", designerValue.VerticalHeightFactor + 1);
                    builder.AddComponentParameter(248, "ReadOnly", IsReadOnly);
                    builder.AddComponentParameter(249, "Text", valueConvertedInfo.ValueString);
                    builder.AddComponentParameter(250, "TextChanged", EventCallback.Factory.Create<string>(this, value => { valueConvertedInfo.ValueString = value; }));
                    builder.AddComponentParameter(251, "TextExpression", (Expression<Func<string?>>)(() => valueConvertedInfo.ValueString));
                    builder.CloseComponent();
                }
                break;
        }
    }
    #endregion
}
