/*
 * Backs a contract detail tab that holds five assignment lists: SIM, contract, software licence,
 * object and employee. Store asks each list that is present to save, in that fixed order, and
 * folds their results into one TypeOfStoreResult. The count handlers keep one count per list and
 * re-render the tab when a count changes.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    public partial class Contract_Assignments
    {
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }
        [Parameter]
        public int? ContractGroupTypeID { get; set; }
        [Parameter]
        public bool? IsReadOnly { get; set; } = null;
        [Parameter]
        public ContractIOModel ContractInfo { get; set; } = null;

        /// <summary>
        /// Supplied by an ancestor's cascading value, not by an attribute that the parent sets
        /// directly.
        /// </summary>
        [CascadingParameter]
        public LicenseDataManagerAssetDesk? LicenseData { get; set; }

        /// <summary>
        /// The five per-list counts start at 0 and are updated by the matching OnCount…Changed
        /// handler below.
        /// </summary>
        private int? _countSIM { get; set; } = 0;
        private int? _countContract { get; set; } = 0;
        private int? _countSWLicense { get; set; } = 0;
        private int? _countObject { get; set; } = 0;
        private int? _countEmployee { get; set; } = 0;

        #region components
        /// <summary>
        /// Any of these list references may be null; Store skips a null one rather than failing.
        /// </summary>
        private Contract_Assignment_ListSIM? contract_Assignment_ListSIM { get; set; }

        private Contract_Assignment_ListContract? contract_Assignment_ListContract { get; set; }

        private Contract_Assignment_ListSWLicense? contract_Assignment_ListSWLicense { get; set; }

        private Contract_Assignment_ListObject? contract_Assignment_ListObject { get; set; }

        private Contract_Assignment_ListEmployee? contract_Assignment_ListEmployee { get; set; }
        #endregion

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

        [Inject]
        private SaleTaxHelper SaleTaxClassic { get; set; } = default!;

        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        private HttpClient httpClient { get; set; } = default!;

        [Inject]
        private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; } = default!;

        #region methods
        protected string? errorMessage;


        /// <summary>
        /// Saves the lists one after another, awaiting each, and never stops early, so a failure in
        /// one list still lets the rest store. Trace: SIM gives NotChanged, Contract gives X,
        /// SWLicense gives NotChanged, Object gives Failed and Employee gives X. The result is
        /// Failed, because Failed replaces X and a later X cannot replace Failed. With no lists
        /// present the result stays NotChanged.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            var ret = TypeOfStoreResult.NotChanged;
            // spolecny prochazeni pro kazdou komponentu
            // pak je nutne dat jeste jeden if na kazdou
            // toto je pro lepsi skladabilitu a lepsi prehlednost
            if (contract_Assignment_ListSIM != null)
            {
                var tmpRet = await contract_Assignment_ListSIM.Store();
                // The first result other than NotChanged wins, except that a later failure is
                // always reported.
                if (ret == TypeOfStoreResult.NotChanged)
                    ret = tmpRet;
            }
            if (contract_Assignment_ListContract != null)
            {
                var tmpRet = await contract_Assignment_ListContract.Store();
                // From here on a Failed result overrides any earlier value. The SIM branch has no
                // such check because ret is always still NotChanged there.
                if (ret == TypeOfStoreResult.NotChanged || tmpRet == TypeOfStoreResult.Failed)
                    ret = tmpRet;
            }
            if (contract_Assignment_ListSWLicense != null)
            {
                var tmpRet = await contract_Assignment_ListSWLicense.Store();
                if (ret == TypeOfStoreResult.NotChanged || tmpRet == TypeOfStoreResult.Failed)
                    ret = tmpRet;
            }
            if (contract_Assignment_ListObject != null)
            {
                var tmpRet = await contract_Assignment_ListObject.Store();
                if (ret == TypeOfStoreResult.NotChanged || tmpRet == TypeOfStoreResult.Failed)
                    ret = tmpRet;
            }
            if (contract_Assignment_ListEmployee != null)
            {
                var tmpRet = await contract_Assignment_ListEmployee.Store();
                if (ret == TypeOfStoreResult.NotChanged || tmpRet == TypeOfStoreResult.Failed)
                    ret = tmpRet;
            }

            return ret;
        }

        /// <summary>
        /// Stores the new count and re-renders only on a real change, so repeated reports of the
        /// same count cause no extra render. The other four handlers follow the same rule for their
        /// own list.
        /// </summary>
        private void OnCountSIMChanged(int count)
        {
            // _countSIM is int?, so a null value always compares as different from count and is
            // replaced.
            if (_countSIM != count)
            {
                _countSIM = count;
                StateHasChanged();
            }
        }
        private void OnCountContractChanged(int count)
        {
            if (_countContract != count)
            {
                _countContract = count;
                StateHasChanged();
            }
        }
        private void OnCountSWLicenseChanged(int count)
        {
            if (_countSWLicense != count)
            {
                _countSWLicense = count;
                StateHasChanged();
            }
        }
        private void OnCountObjectChanged(int count)
        {
            if (_countObject != count)
            {
                _countObject = count;
                StateHasChanged();
            }
        }
        private void OnCountEmployeeChanged(int count)
        {
            if (_countEmployee != count)
            {
                _countEmployee = count;
                StateHasChanged();
            }
        }
        #endregion
    }
}
