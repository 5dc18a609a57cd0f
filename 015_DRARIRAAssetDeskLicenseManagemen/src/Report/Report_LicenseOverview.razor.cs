/*
 * Backs a license overview report page built on a data grid. OnInitializedAsync first builds a
 * grid setting that holds the report endpoint, the filter parameters, the column layout callbacks,
 * a detail-row template for bundle children and the cell styling callback. It then loads the
 * company codes into checkbox options. The checkbox options, the selected company code string and
 * the without-licenses flag are shared by the checkbox helpers and the search handler. On search,
 * those values are packed into a new filter dictionary on the same grid setting, and the grid is
 * asked to reload from the API.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.LicenseManagement.Logging;
using DRARIRA.AssetDesk.LicenseManagement.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using System.Net.Http.Json;
using AntDesign;
using DRARIRA.CommonFunct.Classes;
using System.Text.Json;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DevExpress.Blazor;
using Microsoft.JSInterop;
using System.Linq;
using Color = System.Drawing.Color;
using DRARIRA.AssetDesk.Controls.Controllers;

namespace DRARIRA.AssetDesk.LicenseManagement.Report;


public partial class Report_LicenseOverview : ComponentBase
{

    #region injects 

    [Inject] protected LocalizationDataHelper? DBLocalizationData { get; set; }

    [Inject] protected NavigationManager Navigation { get; set; }
    [Inject] protected IJSRuntime? JsRuntime { get; set; }
    [Inject] protected HttpClient httpClient { get; set; }
    [Inject] protected ApiHttpClientFactory apiHttpClient { get; set; }

    #endregion
    DRARIRADxReportGridExpando? DRARIRADxReportGridExpando;
    /// <summary>
    /// Stays null until OnInitializedAsync runs, so OnClick_SearchButton checks it before replacing
    /// the filter parameters.
    /// </summary>
    GridSetting? gridSetting = null;


    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    /// <summary>
    /// Holds the message of the last failed company code load and is not cleared on success.
    /// </summary>
    protected string errorMessage;
    protected override async Task OnInitializedAsync()
    {
        // The filter dictionary copies the current values of selectedCCs (null) and
        // showWithoutLicenses (false) when it is built. Changing those fields later does not
        // update it, which is why OnClick_SearchButton assigns a fresh dictionary. The detail-row
        // template reuses CustomizeElement, so child grids get the same cell colouring as the main
        // grid.
        gridSetting = new GridSetting()
        {
            Name = "LicenseOverviewReport",
            Caption = ADLicenseManagementRESX.LicenseOverview,
            GridUISettingID = 300,
            RequestUri = "ReportLicenseOverview/GetByFilter",
            RequestParametersForFilter = new Dictionary<string, KeyValuePair<TypeCode, object>>
            {
                {"CompanyCodeIDs", new KeyValuePair<TypeCode, object>(TypeCode.String,selectedCCs)},
                {"IsShowSWCatWithoutLic", new KeyValuePair<TypeCode, object>(TypeCode.Boolean,showWithoutLicenses)}
            },
            OnCreateColumnSetting = CreateColumnSetting,
            OnCustomizeElement = CustomizeElement,
            OpenTreeBtn = false,
            SetHeaderInControl = false,
            GridSetDetailRowTemplate = new GridSettingDetailRowTemplate()
            {
                CaptionHeaderChildData = ADLicenseManagementRESX.LMOverview_Bundle,
                OnCreateColumnSettingChild = CreateColumnSettingChild,
                OnGetGridChildData = GetGridChildData,
                OnCustomizeElement = CustomizeElement
            },
        };
        // Runs after the grid setting exists, so a failed or unauthorized company code request
        // does not leave gridSetting null.
        await BuildCheckBox();
    }

    #region build CheckBoxes
    protected async Task BuildCheckBox()
    {
        // The request task is not awaited here. It goes to apiHttpClient for JSON reading, and the
        // same object is passed to the error popup on failure.
        var CCResponse = (await apiHttpClient.GetAuthenticatedClient()).GetAsync("CompanyCode");
        var _response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<CompanyCodeIOModel>>>(CCResponse);
        if (_response?.IsSuccess == true)
        {
            int index = 0;
            string info = "";
            // Sorting by code fixes both the checkbox order and the order of entries in the
            // popover text.
            var lst = _response.Data?.OrderBy(x => x.CompanyCodeCode);
            var cnt = lst == null ? 0 : lst.Count();
            var companyCodeOptions = new CheckboxOption<string>[cnt];
            lst.ForEach(x =>
            {
                // An entry with ID 0 gets the localized "none" name. This only affects the popover
                // text, because the checkbox label uses the code.
                if (x.CompanyCodeID == 0)
                {
                    x.CompanyCodeName = ADLicenseManagementRESX.txtNone;
                }
                // The checkbox value is the ID as a string, which OnClick_SearchButton later joins
                // into the filter string.
                companyCodeOptions[index] = new CheckboxOption<string>
                {
                    Label = x.CompanyCodeCode,
                    Value = x.CompanyCodeID.ToString(),
                };
                // With codes A (Alpha) and B (Beta), info becomes "A: Alpha  ||  B: Beta  ||  ".
                // The Remove below cuts the trailing six-character separator, leaving "A: Alpha
                // ||  B: Beta".
                info = info + x.CompanyCodeCode + ": " + x.CompanyCodeName + "  ||  ";
                index++;

            });
            cCOptions = companyCodeOptions;
            info = info.Remove(info.Length - 6); // remove "  ||  " at the end of the string
            popOverInfo = info;
        }
        else if (_response?.ErrorCode == ErrorCodes.Unauthorized)
        {
            // On an unauthorized answer the stored token is dropped and a full page load to the
            // login redirect is forced, rather than showing an error.
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
        }
        else
        {
            errorMessage = _response?.Message;
            await PopupMessageBox.ShowError(CCResponse, _response?.Message);
        }
    }


    CheckboxOption<string>[] cCOptions;
    string? popOverInfo;
    string selectedCCs;
    bool showWithoutLicenses;
    /// <summary>
    /// True only when some but not all options are checked. With 3 options and 1 checked it is
    /// true. With 0 or 3 checked it is false, as it also is before the options are loaded.
    /// </summary>
    bool indeterminateChecks
    {
        get
        {
            if (cCOptions != null)
            {
                if (cCOptions.Count(o => o.Checked) > 0)
                {
                    return cCOptions.Count(o => o.Checked) < cCOptions.Count();
                }
                return false;
            }
            return false;
        }
    }
    /// <summary>
    /// All returns true for an empty array, so zero loaded options count as all checked. A null
    /// array counts as not checked.
    /// </summary>
    bool allAreChecked
    {
        get
        {
            if (cCOptions != null)
            {
                return cCOptions.All(o => o.Checked);
            }
            return false;
        }
    }

    #endregion

    #region CreateColumnSetting
    /// <summary>
    /// The field names must match the keys in the row dictionaries returned by the report endpoint.
    /// CustomizeElement and CreateColumnSettingChild look columns up by these same names, so
    /// renaming one here means changing them there too.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSetting(
        List<Dictionary<string, object>> lstgridData,
        Dictionary<string, TypeCode>? dicColumnTypeCode = null,
        object lstUserDefInfosSettingIOModel = null)
    {
        var colSet = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

        colSet.Add(ADLicenseManagementRESX.gridBandProduct, "CatalogNo", ADLicenseManagementRESX.CatalogNumber, false, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandProduct, "ProdName", ADLicenseManagementRESX.Name, true, null, "250");
        colSet.Add(ADLicenseManagementRESX.gridBandProduct, "ProdVersion", ADLicenseManagementRESX.Version, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandProduct, "ProdVendor", ADLicenseManagementRESX.Vendor, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandProduct, "UpdatedAt", ADLicenseManagementRESX.LastUpdate, false, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandProduct, "IsLicenseRequired", ADLicenseManagementRESX.LicenseRequired, false, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "SupportTo", ADLicenseManagementRESX.SupportTo, false, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandProduct, "CategoryName", ADLicenseManagementRESX.Category, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandTarget, "Affected", ADLicenseManagementRESX.Affected, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "SWLicenseMetricName", ADLicenseManagementRESX.Metric, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesRequirement", ADLicenseManagementRESX.Requirement, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesAllocated", ADLicenseManagementRESX.Allocated, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesUsed", ADLicenseManagementRESX.Used, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesDifference", ADLicenseManagementRESX.Difference, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesBought", ADLicenseManagementRESX.Bought, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesUsable", ADLicenseManagementRESX.Usable, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesFree", ADLicenseManagementRESX.Free, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesPlusMinus", ADLicenseManagementRESX.LicensesPlusMinus, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "Threshold", ADLicenseManagementRESX.Threshold, true, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesValuePotential", ADLicenseManagementRESX.LicensesPotential, false, null, "150px");
        colSet.Add(ADLicenseManagementRESX.gridBandLicense, "LicensesValueRisk", ADLicenseManagementRESX.LicensesRisk, false, null, "150px");

        return colSet.LstGridColumnSetting;
    }

    /// <summary>
    /// Derives the bundle child grid's columns from the parent's column list. Returns null when no
    /// list is given.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSettingChild(List<GridColumnSetting> gridColumnSettingLst)
    {
        if (gridColumnSettingLst == null)
        {
            return null;
        }

        // ToList makes a new list, so removing the metric column does not shrink the list the
        // caller passed in.
        var gridSetLocal = gridColumnSettingLst.ToList();

        // First throws when no column has this field name, so the parent layout must keep the
        // SWLicenseMetricName column.
        var current = gridSetLocal.Where(x => x.FieldName == "SWLicenseMetricName").First();
        if (current != null)
        {
            gridSetLocal.Remove(current);
        }

        // Same rule for IsLicenseRequired: the column must exist, and it is made visible in the
        // child grid.
        var current2 = gridSetLocal.Where(x => x.FieldName == "IsLicenseRequired").First();
        if (current2 != null)
        {
            current2.Visible = true;
        }
        return gridSetLocal;
    }
    #endregion

    #region GetGridChildData
    /// <summary>
    /// Turns the child response into a lookup from bundle catalog ID to child grid data. The grid
    /// matches each key against the parent row's SWCatalogID. Returns null when the input is null,
    /// is of another type, or yields no data rows.
    /// </summary>
    private GridSettingDetailRowTemplateData? GetGridChildData(object rtExpandoData)
    {
        GridSettingDetailRowTemplateData? DataForDetailRow = null;
        try
        {
            if (rtExpandoData == null)
            {
                return null;
            }

            if (!(rtExpandoData is RtReportExpandoDataChildResponseModel))
            {
                return null;
            }
            RtReportExpandoDataChildResponseModel _rtDataChild = (RtReportExpandoDataChildResponseModel)rtExpandoData;

            #region  convert to  ExpandoListForBulk
            ExpandoDataHelper expandoData = new(_rtDataChild.Data, _rtDataChild.DicColumnTypeCode);
            var lstData = expandoData.DataAsListDictionary;

            #region GROUP BY DATA
            // For example, rows with BundleSWCatalogID 5, 5 and 7 give two entries: 5 with two
            // rows and 7 with one row.
            Dictionary<object, List<Dictionary<string, object>>> DicGroupBy = new();
            if (lstData != null)
            {
                DataForDetailRow = new GridSettingDetailRowTemplateData()
                {
                    PKNameOfGridData = "SWCatalogID",
                    DataByPK = new()
                };
                foreach (var data in lstData)
                {
                    // Rows without a BundleSWCatalogID key are skipped and appear under no parent.
                    if (data.ContainsKey("BundleSWCatalogID"))
                    {
                        var VarKey = data["BundleSWCatalogID"];
                        // An existing key reuses its stored list, so the Add below grows the
                        // dictionary entry in place. A null key gets a throwaway list that is
                        // never stored, so such rows are dropped.
                        List<Dictionary<string, object>>? lst = ((VarKey != null) && (DicGroupBy.ContainsKey(VarKey))) ? DicGroupBy[VarKey] : new();
                        lst.Add(data);

                        // if key not already exist in the dictionary, add it with the according list data
                        if (VarKey != null && !DicGroupBy.ContainsKey(VarKey))
                        {
                            DicGroupBy.Add(VarKey, lst);
                        }
                    }

                }

                // Each group becomes one child grid, keyed by the bundle catalog ID it was grouped
                // on.
                foreach (var _groupedData in DicGroupBy)
                {
                    GridSettingDetailRowTemplateDxGridData gridData = new GridSettingDetailRowTemplateDxGridData()
                    { // grouped by BundleSWCatalogID
                        GridData = _groupedData.Value.ToArray().ToExpandoListForBulk<object>()
                    };
                    DataForDetailRow.DataByPK.Add(_groupedData.Key, gridData);
                }
            }
            #endregion
            #endregion
        }
        catch (Exception ex)
        {
            // After a logged exception, the method returns whatever was built so far. That may be
            // null or a lookup holding only part of the groups.
            LogToFileAssetDeskLicenseManagement.LOGFILE._LogToFile(ex);
        }

        return DataForDetailRow;
    }
    #endregion

    #region GridCustomizeElement  
    /// <summary>
    /// Styles grid elements for both the main and the detail grids. Any exception, such as a failed
    /// value conversion or column cast, is swallowed, and the element keeps its default style.
    /// </summary>
    public void CustomizeElement(GridCustomizeElementEventArgs e)
    
    {
        try
        {
            // Detail rows get their background and then leave at the next check, because only data
            // cells are styled further.
            if (e.ElementType == GridElementType.DetailRow)
            {
                e.Style = "background:#e5e4e2; ";
            }

            // Only data cells are styled past this point.
            if (e.ElementType != GridElementType.DataCell)
            {
                return;
            }
            IGridDataColumn col = (IGridDataColumn)e.Column;
            if (col == null)
            {
                e.Style = "visibility: hidden";
                return;
            }
            switch (col.FieldName)
            {
                case "LicensesDifference":
                    // Is the LicensesDifference field's value equals 0, the cell's background is set to green.
                    int val = Convert.ToInt32(e.Grid.GetRowValue(e.VisibleIndex, "LicensesDifference"));
                    if (val == 0)
                    {
                        e.Style = "background: lightgreen";
                    }
                    else if (val > 0) //  Is the LicensesDifference field's value greater than 0, the cell's background is set to yellow.
                    {
                        e.Style = "background: #ffffb0";
                    }
                    break;

                case "LicensesPlusMinus":
                    // Is the LicensesPlusMinus field's value equals 0, the cell's background is set to green.
                    int valPlMin = Convert.ToInt32(e.Grid.GetRowValue(e.VisibleIndex, "LicensesPlusMinus"));
                    if (valPlMin == 0)
                    {
                        e.Style = "background: lightgreen";
                    }
                    else if (valPlMin > 0) // Is the LicensesPlusMinus field's value greater than 0, the cell's background is set to yellow.
                    {
                        e.Style = "background: #ffffb0";
                    }
                    else // Is the LicensesPlusMinus field's value lower than 0, the cell's background is set to red. 
                    {
                        e.Style = "background: #ff7e75";
                    }
                    break;

                case "Threshold":
                    // if the license plusminus value is greater or equal the value set in treshold column => set background to green
                    // if the license plusminus value is lower than the value set in treshold column => set background to red
                    int threshold = Convert.ToInt32(e.Grid.GetRowValue(e.VisibleIndex, "Threshold"));
                    var licPM = Convert.ToInt32(e.Grid.GetRowValue(e.VisibleIndex, "LicensesPlusMinus"));
                    if (licPM >= threshold)
                    {
                        e.Style = "background: lightgreen";
                    }
                    else
                    {
                        e.Style = "background: #ff7e75 ";
                    }
                    break;

                // These two columns share one rule: they set the text colour, not the background.
                case "ProdName":
                case "CategoryName":
                    // Color the cell corresponding to the color set at the hersteller table field "color"
                    var dataItem = e.Grid.GetDataItem(e.VisibleIndex);
                    if (dataItem is null) return;

                    var dataRowItem = dataItem as IDictionary<string, object>;
                    if (dataRowItem != null)
                    {
                        if (!dataRowItem.ContainsKey("Color")) { return; }
                        var colorValue = dataRowItem["Color"];
                        if (colorValue != null)
                        {
                            // The stored value is read as a packed ARGB integer. For example,
                            // -16776961 gives A 255, R 0, G 0, B 255, and the style becomes
                            // "color: rgba(0,0,255,255);".
                            Color color = Color.FromArgb(Convert.ToInt32(colorValue.ToString()));
                            // For a colour that is not a known named colour, Name is the hex form
                            // of its ARGB value. So a stored value of 0 yields "0" and no colour
                            // is applied.
                            if (color.Name != "0")
                            {
                                string Style = "color: " + $"rgba({color.R},{color.G},{color.B},{color.A})" + ";";
                                e.Style = Style;
                            }
                        }
                    }
                    break;

            }
        }
        catch
        {

        }
    }
    #endregion

    #region additional search params logic
    /// <summary>
    /// Reads the state once before changing anything. If all options are checked, all are
    /// unchecked. If none or only some are checked, all become checked.
    /// </summary>
    void SetCheckForAllCompanyCodes()
    {
        var checkAll = allAreChecked;
        cCOptions.ForEach(o => o.Checked = !checkAll);
    }

    void OnCheckChanged_WithoutLicenses()
    {
        // Only flips the flag; the grid keeps its old filter until the search button rebuilds it.
        showWithoutLicenses = !showWithoutLicenses;
    }

    async Task OnClick_SearchButton()
    {
        // This is true when all or none of the options are checked. Both cases send a null company
        // code filter, so checking nothing gives the same request as checking everything.
        if (allAreChecked || (!allAreChecked && !indeterminateChecks))
        {
            selectedCCs = null;
        }
        else
        {
            // Checked IDs are wrapped in # marks. With IDs 2 and 7 checked, the string becomes
            // "#2#7#".
            var str = "#";
            cCOptions.ForEach(x =>
            {
                if (x.Checked) { str = str + x.Value + "#"; };
            });
            selectedCCs = str;
        }
        if (gridSetting != null)
        {
            // A new dictionary is needed because the one built in OnInitializedAsync holds the
            // values from page load.
            gridSetting.RequestParametersForFilter = new()
            {
                {"CompanyCodeIDs", new KeyValuePair<TypeCode, object>(TypeCode.String,selectedCCs)},
                {"IsShowSWCatWithoutLic", new KeyValuePair<TypeCode, object>(TypeCode.Boolean,showWithoutLicenses)}
            };
            // The reload happens only once the grid component reference has been assigned. Before
            // that, the new filter waits on the setting until the grid loads.
            if (DRARIRADxReportGridExpando != null)
            {
                await DRARIRADxReportGridExpando.LoadDataFromAPI(false, false);
            }
        }
    }
    #endregion
}
