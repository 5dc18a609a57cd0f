/*
 * Holds a contract and a read-only flag passed in by a parent component, and on initialization
 * fills a list pairing license-type codes 1 to 4 with localized labels.
 */
using Microsoft.AspNetCore.Components;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Contract.Resources;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    public partial class Contract_Overview_LicenseData : ComponentBase
    {
        [Parameter]
        public ContractIOModel ContractInfo { get; set; }

        /// <summary>
        /// Defaults to true, so the view stays read-only unless the parent passes false.
        /// </summary>
        [Parameter]
        public bool IsReadOnly { get; set; } = true;

        List<TypeOfLicenseTypeCombo> TypeOfLicenseTypeComboData = new List<TypeOfLicenseTypeCombo>();

        public record TypeOfLicenseTypeCombo(int? value, string displayText);

        /// <summary>
        /// Blazor runs this once per component instance, so the four entries are added only once.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            TypeOfLicenseTypeComboData.Add(new TypeOfLicenseTypeCombo(1 , ADContractRESX.Purchase));
            TypeOfLicenseTypeComboData.Add(new TypeOfLicenseTypeCombo(2, ADContractRESX.Rent));
            TypeOfLicenseTypeComboData.Add(new TypeOfLicenseTypeCombo(3, ADContractRESX.Leasing));
            TypeOfLicenseTypeComboData.Add(new TypeOfLicenseTypeCombo(4, ADContractRESX.Others));

            return base.OnInitializedAsync();
        }
    }
}
