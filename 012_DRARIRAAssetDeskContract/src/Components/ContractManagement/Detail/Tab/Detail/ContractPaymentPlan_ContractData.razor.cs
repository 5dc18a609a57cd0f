/*
 * Plain data holder for the payment-plan view: the chosen cost center, an optional country ID and
 * the contract model, all with public setters.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.CommonFunct;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail
{
    public class ContractPaymentPlan_ContractData
    {
        public CostCenterSelectListItem CostCenterSelectedItem { get; set; }
        /// <summary>
        /// Nullable, so a missing country stays null.
        /// </summary>
        public int? CountryID { get; set; }
        public ContractIOModel ContractInfo { get; set; } //Hier kommt die Vertragsinstance von BLLContract
    }
}
