/*
 * Lists the contracts assigned to one reference, given by AssignRefType and AssignRefID, as a
 * configured grid. Each time the parameters are set, OnParametersSetAsync builds a new
 * GridSetting. That setting carries a POST body with the reference and the two filter strings, the
 * request URI, the CSS values and CreateColumnSetting as its column callback. The callback is run
 * by whatever consumes the setting, with the row data and an optional column type map, and it
 * returns the fixed column list.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Text.Json;

namespace DRARIRA.AssetDesk.Contract.Components.ContractListOnTarget
{
    public partial class ContractList : ComponentBase
    {

        #region Parameter
        /// <summary>
        /// AssignRefType and AssignRefID are copied into the POST body unchanged; a null
        /// AssignRefID is passed on as null.
        /// </summary>
        [Parameter]
        public int AssignRefType { get; set; }
        [Parameter]
        public long? AssignRefID { get; set; }
        /// <summary>
        /// Both filter strings go into the body as given, with no parsing or check here.
        /// </summary>
        [Parameter]
        public string ValidContractStatus { get; set; } = null!;
        [Parameter]
        public string ValidContractGroupTypes { get; set; } = null!;

        /// <summary>
        /// Css für die com bei der anzeige des Grid Excel like
        /// </summary>
        [Parameter]
        public string DxGridDivClass { get; set; } = null!;

        /// <summary>
        /// Css für den Grid Container
        /// </summary>
        [Parameter]
        public string DxGridDivStyle { get; set; } = "overflow:overlay";
        #endregion Parameter

        #region Inject
        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; } = null!;

        [Inject]
        SaleTaxHelper SaleTaxClassic { get; set; } = null!;

        [Inject]
        private NavigationManager Navigation { get; set; } = null!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = null!;

        [Inject]
        private HttpClient httpClient { get; set; } = null!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
        #endregion Inject

        #region Private Fields
        /// <summary>
        /// Holds null until the first OnParametersSetAsync finishes, and is replaced with a new
        /// instance on each later run.
        /// </summary>
        private GridSetting gridSetting = null!;
        #endregion Private Fields

        #region Lifecycle
        /// <summary>
        /// Because this runs on every parameter change, the grid setting always reflects the
        /// current parameter values rather than the first ones.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            try
            {
                // Task.Run only builds two objects on a thread pool thread; the component
                // continues once they are assigned.
                await Task.Run(() =>
                {
                    ContractSqlParamsIOModel lAssetSerialNoSqlParamsIOModel = new ContractSqlParamsIOModel()
                    {
                        AssignRefID = AssignRefID,
                        AssignRefType = AssignRefType,
                        ValidContractStatus = ValidContractStatus,
                        ValidContractGroupTypes = ValidContractGroupTypes
                    };

                    // Name, caption, the 501 setting ID and the URI are fixed, so every instance
                    // of this component targets the same endpoint and stored grid settings.
                    gridSetting = new GridSetting()
                    {
                        Name = "ContractList",
                        Caption = ADContractRESX.ContractList_Title,
                        GridUISettingID = 501,
                        PostBody = lAssetSerialNoSqlParamsIOModel,
                        RequestUri = $"Contract/contract-by-reftype",
                        OnCreateColumnSetting = CreateColumnSetting,
                        DxGridDivClass = DxGridDivClass,
                        DxGridDivStyleContainer = DxGridDivStyle,
                        OpenTreeBtn = false
                    };
                });

            }
            catch (Exception Ex)
            {
                // The exception is logged and swallowed, so gridSetting keeps its earlier value,
                // or null on a first failure.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(Ex);
            }
        }
        #endregion Lifecycle

        /// <summary>
        /// Its signature lets it be handed to OnCreateColumnSetting, and the two optional
        /// parameters may be left out.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData
            , Dictionary<string, TypeCode>? dicColumnTypeCode = null
            , object? lstUserDefInfosSettingIOModel = null)
        {

            // The row data and the optional type map are handed to the list, so Add calls can draw
            // on them.
            GridColumnSettingList gridListe = new(lstgridData, dicColumnTypeCode);

            // The first ten columns pass true as the third argument and the last five pass false.
            gridListe.Add("ContractGroupName", ADContractRESX.ContractGroup, true);
            gridListe.Add("InventoryNo", ADContractRESX.InventoryNo, true);
            gridListe.Add("ContractNo", ADContractRESX.ContractNo, true);
            gridListe.Add("ResponsibleEmployee", ADContractRESX.ResponsibleEmployee, true);
            gridListe.Add("Description", ADContractRESX.Caption, true);
            gridListe.Add("Partner", ADContractRESX.Partner, true);
            gridListe.Add("Contract_Warranty", ADContractRESX.Contract_Warranty, true);
            gridListe.Add("ValidFrom", ADContractRESX.ValidFrom, true);
            gridListe.Add("ValidTo", ADContractRESX.ValidTo, true);
            gridListe.Add("ContractStatusName", ADContractRESX.ContractStatus, true);
            gridListe.Add("LicenseQuantity", ADContractRESX.LicenseQuantity, false);
            gridListe.Add("CostCenterName", ADContractRESX.CostCenter, false);
            // Only the two money columns set an explicit Decimal type code; all other columns
            // leave typeCode unset.
            gridListe.Add("ContractValue", ADContractRESX.ContractValue, false, typeCode: TypeCode.Decimal);
            gridListe.Add("ContractValueWithTax", ADContractRESX.ContractValueWithTax, false, typeCode: TypeCode.Decimal);
            gridListe.Add("WarrantyTo", ADContractRESX.WarrantyTo, false);


            // The list's LstGridColumnSetting is returned rather than the GridColumnSettingList
            // wrapper.
            return gridListe.LstGridColumnSetting;
        }

    }
}
