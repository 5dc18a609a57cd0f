/*
 * Backs the overview tab of a contract detail form: it loads one contract from the API or builds a
 * new one with defaults, keeps a deep copy as the baseline for change checks, and saves it back.
 * OnParametersSetAsync loads data once per component instance, using the type name in
 * DetailDataInfo.LstNotReload as a loaded marker that OnInitializedAsync clears. Combo-box
 * handlers update partner, country, contact and display texts, and pass country and cost center
 * into the shared payment-plan data object. Store validates, can fetch a generated number, PUTs
 * the contract, lets the four child lists save and writes a change-history entry. Payment-plan
 * totals are summed into the contract only while the auto-calc flags are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent;
using DRARIRA.AssetDesk.Controls.Helper;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Helper;

using DRARIRA.CommonFunct.Classes;

using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;

using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using static DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractIOModel;
using DRARIRA.AssetDesk;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.AssetDesk.Contract.Resources;
using e = DRARIRA.AssetDesk.Contract.Resources.ADContractRESX;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    public partial class Contract_Overview: DRARIRAEditFormTemplateAPI, IFormDetail
    {

        #region Parameter

        /// <summary>
        /// Shared detail-form state: PKID selects the record (null for a new contract), DemoMode
        /// and OnlyRightRead force read-only, and LstNotReload holds the names of tabs that have
        /// already loaded.
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Cascaded permission codes; until this list arrives OnParametersSetAsync does nothing,
        /// and CheckRights derives the two flags below from it.
        /// </summary>
        [CascadingParameter]
        List<Int32> IFormDetail.RightsList { get; set; }
        /// <summary>
        /// Set by CheckRights when the rights list contains 101.
        /// </summary>
        bool IFormDetail.Right_Readable { get; set; }
        /// <summary>
        /// Set by CheckRights when the rights list contains 102; together with the demo and
        /// read-only flags it decides IsReadOnly.
        /// </summary>
        bool IFormDetail.Right_Editable { get; set; }


        /// <summary>
        /// Set by OnCheckChanged_GenerateName; when true, Store does not require InventoryNo and
        /// asks the API for a new number instead.
        /// </summary>
        private Boolean generateName { get; set; } = false;
        #endregion


        #region Property

        // Haupt-Eigenschaft
        public ContractIOModel ContractInfo { get; set; }

        // Original-Datenobjekt für Änderungsverfolgung
        private ContractIOModel ContractInfoOriginal { get; set; }

        // Weitere Unterelemente
        private Contract_Overview_ListAppointment contract_Overview_ListAppointment { get; set; }
        /// <summary>
        /// Child list components, each with its own Store that the main Store calls after the
        /// contract itself is saved; any that is still null is skipped.
        /// </summary>
        private Contract_Overview_ListMemo contract_Overview_ListMemo { get; set; }
        private Contract_Overview_ListResponsible contract_Overview_ListResponsible { get; set; }
        private Contract_Overview_ListPaymentPlan contract_Overview_ListPaymentPlan { get; set; }



        /// <summary>
        /// Cascaded dialog used for validation messages and API errors.
        /// </summary>
        [CascadingParameter]
        DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Receives the newly selected contract group; it is invoked without a null check, so it
        /// must be set wherever the contract-group combo can fire.
        /// </summary>
        [Parameter]
        public Action<ContractGroupSelectListItem> OnContractGroupSelectItemChanged { get; set; }

        private String CompanyCodeFullName { get; set; }

        /// <summary>
        /// Last vendor chosen; its phone is combined with the contact person's phone.
        /// </summary>
        private VendorSelectListItem VendorSelectedItem { get; set; }

        /// <summary>
        /// Country of whichever vendor or company code was chosen last; copied into the
        /// payment-plan data and passed on to the total helpers.
        /// </summary>
        private Int32? CountryID { get; set; }

        /// <summary>
        /// Set only when a new contract is created.
        /// </summary>
        private Boolean SelectFirstEntryContractGroupID { get; set; }

        /// <summary>
        /// Starts true so nothing is editable before the rights have been checked.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;

        /// <summary>
        /// Item counts reported by the child lists through the OnCount*Changed handlers.
        /// </summary>
        private Int32? _countResponsible { get; set; } = 0;
        private Int32? _countPaymentPlan { get; set; } = 0;
        private Int32? _countAppointment { get; set; } = 0;
        private Int32? _countMemo { get; set; } = 0;

        #endregion


        #region Members

        /// <summary>
        /// Holds the same ContractInfo instance plus the country and cost center that the total
        /// helpers read; it stays null until OnParametersSetAsync builds it, which is why the
        /// handlers check it first.
        /// </summary>
        private ContractPaymentPlan_ContractData _contractPaymentPlan_ContractDataInfo;
        protected string errorMessage;
        private ContractGroupSelectListItem _currentContractGroup;
        /// <summary>
        /// Reference to the contact-person combo, reset when the vendor changes.
        /// </summary>
        private DRARIRAComboBoxVendorContactPerson drariraComboBoxVendorContactPerson;

        /// <summary>
        /// Fixed value/text pairs for the four combo boxes, filled once in OnInitializedAsync.
        /// </summary>
        private List<TypeOfContractTypeCombo> TypeOfContractTypeComboData = new List<TypeOfContractTypeCombo>();
        private List<TypeOfContractTypeCombo> TypeOfContractRiskClassComboData = new List<TypeOfContractTypeCombo>();
        private List<TypeOfContractTypeCombo> TypeOfContractStatusComboData = new List<TypeOfContractTypeCombo>();
        private List<TypeOfContractTypeCombo> TypeOfContractUnitComboData = new List<TypeOfContractTypeCombo>();

        /// <summary>
        /// CSS classes of the three required fields; Store hands them by reference to
        /// ValidateField, which can change them.
        /// </summary>
        private string css_InventoryNum = "text-black";
        private string css_Desc = "text-black";
        private string css_Partner = "text-black";

        /// <summary>
        /// One combo entry: numeric code and localized label.
        /// </summary>
        public record TypeOfContractTypeCombo(int value, string displayText);

        #endregion


        #region Methods

        /// <summary>
        /// Removing the type name from LstNotReload makes a freshly created instance of this tab
        /// load its data again in OnParametersSetAsync, even if an earlier instance had marked it
        /// as loaded.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if(DetailDataInfo is not null)
            {
                if(DetailDataInfo.LstNotReload.Contains(GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Remove(GetType().Name);
                }
            }

            // Init ComboData for contract type
            TypeOfContractTypeComboData.Add(new TypeOfContractTypeCombo(1, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractType_Incoming));
            TypeOfContractTypeComboData.Add(new TypeOfContractTypeCombo(2, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractType_Outgoing));

            TypeOfContractRiskClassComboData.Add(new TypeOfContractTypeCombo(1, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractRiskClass_Normal));
            TypeOfContractRiskClassComboData.Add(new TypeOfContractTypeCombo(2, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractRiskClass_Medium));
            TypeOfContractRiskClassComboData.Add(new TypeOfContractTypeCombo(3, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractRiskClass_High));

            // Status entries are listed with codes 4, 5, 6 before 1, 2, 3, so display order is not
            // numeric order; a new contract starts with status 4, the first entry.
            TypeOfContractStatusComboData.Add(new TypeOfContractTypeCombo(4, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractStatus_Design));
            TypeOfContractStatusComboData.Add(new TypeOfContractTypeCombo(5, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractStatus_InNegotiation));
            TypeOfContractStatusComboData.Add(new TypeOfContractTypeCombo(6, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractStatus_Release));
            TypeOfContractStatusComboData.Add(new TypeOfContractTypeCombo(1, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractStatus_Active));
            TypeOfContractStatusComboData.Add(new TypeOfContractTypeCombo(2, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractStatus_Canceled));
            TypeOfContractStatusComboData.Add(new TypeOfContractTypeCombo(3, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractStatus_Ended));

            TypeOfContractUnitComboData.Add(new TypeOfContractTypeCombo(1, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Unit_Years));
            TypeOfContractUnitComboData.Add(new TypeOfContractTypeCombo(2, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Unit_Quarters));
            TypeOfContractUnitComboData.Add(new TypeOfContractTypeCombo(3, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Unit_Months));
            TypeOfContractUnitComboData.Add(new TypeOfContractTypeCombo(4, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Unit_Weeks));
            TypeOfContractUnitComboData.Add(new TypeOfContractTypeCombo(5, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Unit_Days));

            await base.OnInitializedAsync();
        }
        /// <summary>
        /// Runs on every parameter update but loads only once: the type name is added to
        /// LstNotReload before loading, so later calls skip the load and do not overwrite edits in
        /// ContractInfo. Without RightsList the call does nothing and a later update tries again.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo is not null && ((IFormDetail)this).RightsList is not null)
            {
                if (!DetailDataInfo.LstNotReload.Contains(GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Add(GetType().Name);

                    // Set Rights
                    await CheckRights();

                    // Any one of missing edit right, demo mode or the read-only-only flag makes
                    // the form read-only.
                    IsReadOnly = !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode ||  DetailDataInfo.OnlyRightRead;

                    // A null PKID means a new contract: it gets defaults and no
                    // ContractInfoOriginal, so all logic that reads the loaded copy sees null.
                    if (DetailDataInfo.PKID is null)
                    {
                        // Both dates are today with the time cut to midnight.
                        ContractInfo = new ContractIOModel()
                        {
                            PartnerRefType = 1,
                            SignedAt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                            ValidFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                            PeriodUnit = 3,
                            ExtPeriodUnit = 1,
                            EndCancelPeriod = 3,
                            EndCancelUnit = 3,
                            EndRemindUnit = 3,
                            ContractType = 1,
                            RiskClass = 1,
                            ContractStatus = 4,
                            WarrantyUnit = 1,
                            WarrRemindUnit = 1,
                            IsAutoCalcContractValue = true,
                            IsAutoCalcPaymentValueCurrentYear = true
                        };

                        // The tax rate is looked up for the valid-from date with no country, since
                        // no partner is chosen yet.
                        ContractInfo.TaxRate = await SaleTaxClassic.GetTaxByCountryID(null, ContractInfo.ValidFrom, TypeOfSaleTaxKey.ContractPartner);

                        AddLocalizationString();
                        SelectFirstEntryContractGroupID = true;
                        _contractPaymentPlan_ContractDataInfo = new ContractPaymentPlan_ContractData()
                        {
                            ContractInfo = ContractInfo
                        };
                    }
                    else // Load record info
                    {
                        string pathString = $"Contract/{DetailDataInfo.PKID}";
                        HttpClient auth = await GetAuthenticatedClient(apiHttpClient);
                        // The request task is started without awaiting and handed to the factory's
                        // GetFromJsonAsync, which yields the wrapped JsonResponse.
                        var result = auth.GetAsync(pathString);


                        var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<ContractIOModel>>(result);

                        if (response?.IsSuccess == true)
                        {
                            ContractInfo = response.Data;
                            AddLocalizationString();
                            // The clone is the baseline that Cancel and Store compare against;
                            // taking it after AddLocalizationString keeps the filled-in texts from
                            // counting as changes.
                            ContractInfoOriginal = ContractInfo?.DeepClone();
                            _contractPaymentPlan_ContractDataInfo = new ContractPaymentPlan_ContractData()
                            {
                                ContractInfo = ContractInfo
                            };

                        }
                        else if (response != null && response.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // An Unauthorized reply drops the stored access token and forces a
                            // full page load of the login redirect.
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await PopupMessageBox.ShowError(result, response?.Message);
                        }
                    }

                }
            }

        }
        /// <summary>
        /// Fills each *_Text field from ColumnEntryDic, keyed by a category name and the numeric
        /// code; all unit fields share the ContractUnit category. Does nothing when ContractInfo is
        /// null.
        /// </summary>
        void AddLocalizationString()
        {
            if (ContractInfo != null)
            {
                ContractInfo.RiskClass_Text = ColumnEntryDic.Current.CorrectDisplayText("RiskClassName", ContractInfo.RiskClass);
                ContractInfo.PeriodUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.PeriodUnit);
                ContractInfo.EndCancelUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.EndCancelUnit);
                ContractInfo.EndRemindUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.EndRemindUnit);
                ContractInfo.WarrantyUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.WarrantyUnit);
                ContractInfo.WarrRemindUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.WarrRemindUnit);
                ContractInfo.ContractType_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractTypeName", ContractInfo.ContractType);
                ContractInfo.PartnerRefType_Text = ColumnEntryDic.Current.CorrectDisplayText("PartnerType", ContractInfo.PartnerRefType);
                ContractInfo.ContractStatus_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractStatusName", ContractInfo.ContractStatus);
            }

        }

        [CascadingParameter]
        DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

        /// <summary>
        /// Delegates the comparison of current and loaded data to the cascaded
        /// EditFormWarningDataChanged and returns its result; for a new contract the loaded data is
        /// null.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(ContractInfo, ContractInfoOriginal);

        }

        /// <summary>
        /// Keeps the chosen group and passes it on to the parent.
        /// </summary>
        private void OnSelectedItemChangedHandler_ContractGroup(ContractGroupSelectListItem contractGroup)
        {
            _currentContractGroup = contractGroup;

            OnContractGroupSelectItemChanged.Invoke(contractGroup);

        }

        /// <summary>
        /// Acts only on a real change of type: partner and contact fields are cleared and
        /// PartnerRefType follows the type, 2 for type 2 and 1 otherwise. Example: switching from 1
        /// to 2 clears PartnerRefID and sets PartnerRefType to 2 with its text.
        /// </summary>
        private void OnSelectedContractContractTypeValueChanged(Int32 contractType)
        {
            if (ContractInfo != null)
            {
                if (ContractInfo.ContractType != contractType)
                {
                    ContractInfo.PartnerRefID = null;
                    ContractInfo.Partner_Text = null;
                    ContractInfo.PartnerContactName = null;
                    ContractInfo.PartnerContactPhone = null;
                    ContractInfo.PartnerRefType = contractType == 2 ? 2 : 1;
                    ContractInfo.PartnerRefType_Text = ColumnEntryDic.Current.CorrectDisplayText("PartnerType", ContractInfo.PartnerRefType);
                    ContractInfo.ContractType = contractType;
                    ContractInfo.ContractType_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractTypeName", ContractInfo.ContractType);
                    
                }
            }

        }

        /// <summary>
        /// Takes the country from the vendor (null when the vendor is cleared) and mirrors it into
        /// the payment-plan data.
        /// </summary>
        private void OnSelectedContractVendorItemChanged(VendorSelectListItem vendor)
        {
            VendorSelectedItem = vendor;

            CountryID = vendor?.CountryID;

            if (_contractPaymentPlan_ContractDataInfo is not null)
            {
                _contractPaymentPlan_ContractDataInfo.CountryID = CountryID;
            }
            if (ContractInfo is not null && ContractInfoOriginal is not null)
            {
                // When the loaded copy has no partner text yet, the vendor's short name is written
                // to both copy and current contract, keeping them equal so this fill alone does
                // not look like an edit.
                if (ContractInfoOriginal.Partner_Text is null)
                {
                    ContractInfoOriginal.Partner_Text = vendor?.VendorNameShort;
                    ContractInfo.Partner_Text = vendor?.VendorNameShort;
                }
            }
            if (ContractInfo is not null)
            {
                // A null vendor compares unequal to any set PartnerRefID, so clearing the vendor
                // also clears the contact; on a change SelectFirstValueVendorContactPersonIfNull
                // is raised.
                if (ContractInfo.PartnerRefID != vendor?.VendorID)
                {
                    if (drariraComboBoxVendorContactPerson != null)
                    {
                        drariraComboBoxVendorContactPerson.ResetFirstValue();
                    }
                    ContractInfo.PartnerContactName = null;
                    ContractInfo.PartnerContactPhone = null;
                    ContractInfo.Partner_Text = vendor?.VendorNameShort;

                    SelectFirstValueVendorContactPersonIfNull = true;

                }
            }

        }

        /// <summary>
        /// Counterpart for company-code partners: the current Partner_Text is always replaced,
        /// while the loaded copy only gets the name when it is still empty.
        /// </summary>
        private void OnSelectedContractCompanyCodeItemChanged(CompanyCodeSelectListItem companycode)
        {
            CountryID = companycode?.CountryID;
            if (_contractPaymentPlan_ContractDataInfo is not null)
            {
                _contractPaymentPlan_ContractDataInfo.CountryID = CountryID;
            }
            if (ContractInfoOriginal is not null)
            {
                if (ContractInfoOriginal.Partner_Text is null)
                {
                    ContractInfoOriginal.Partner_Text = companycode?.CompanyCodeFullName;
                }
            }
            if (ContractInfo is not null)
            {
                ContractInfo.Partner_Text = companycode?.CompanyCodeFullName;
            }

        }

        /// <summary>
        /// Stores the new risk class and refreshes its display text.
        /// </summary>
        private void OnSelectedContractRiskClassItemChanged(Int32 value)
        {
            if (ContractInfo is not null)
            {
                ContractInfo.RiskClass = value;
                ContractInfo.RiskClass_Text = ColumnEntryDic.Current.CorrectDisplayText("RiskClassName", ContractInfo.RiskClass);
            }

        }

        /// <summary>
        /// Raised when the vendor changes and cleared as soon as a contact person is chosen.
        /// </summary>
        private Boolean SelectFirstValueVendorContactPersonIfNull { get; set; } = false;

        private void OnSelectedContractContractStatusItemChanged(Int32 value)
        {
            if (ContractInfo is not null)
            {
                ContractInfo.ContractStatus = value;
                ContractInfo.ContractStatus_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractStatusName", ContractInfo.ContractStatus);
            }

        }

        /// <summary>
        /// Shows the vendor phone with the contact's phone in parentheses: vendor 0123 and contact
        /// 456 give 0123 (456), a vendor without phone gives 456, a contact without phone leaves
        /// 0123. A null contact only clears the flag. Assumes ContractInfo is loaded.
        /// </summary>
        private void OnSelectedContractVendorContactPersonItemChanged(ContactPersonIOModel contactPerson)
        {
            SelectFirstValueVendorContactPersonIfNull = false;
            if (contactPerson is not null)
            {
                ContractInfo.PartnerContactPhone = VendorSelectedItem?.Phone != null
                    ? VendorSelectedItem?.Phone + (contactPerson?.ContactPhone == null ? null : $" ({contactPerson?.ContactPhone})")
                    : contactPerson?.ContactPhone;
            }
        }

        private void OnSelectedContractVendorContactPersonItemCleared()
        {
            ContractInfo.PartnerContactPhone = null;
        }

        /// <summary>
        /// Puts the cost center, whose VAT exemption rate the total helpers read, into the
        /// payment-plan data and sets IsRefreshCashFlow on the contract.
        /// </summary>
        private void OnSelectedCostCenterChanged(CostCenterSelectListItem costCenter)
        {
            CompanyCodeFullName = costCenter?.CompanyCodeFullName;

            if (_contractPaymentPlan_ContractDataInfo is not null)
            {
                _contractPaymentPlan_ContractDataInfo.CostCenterSelectedItem = costCenter;
            }

            ContractInfo.IsRefreshCashFlow = true;
        }


        /// <summary>
        /// Re-renders this component; usable as a plain callback.
        /// </summary>
        private void RaiseStateHasChanged()
        {
            StateHasChanged();
        }

        private void OnCheckChanged_GenerateName(Boolean value)
        {
            this.generateName = value;

        }

        /// <summary>
        /// Synchronous despite returning a Task: code 102 in the rights list grants editing and 101
        /// reading; a null list leaves both flags unchanged.
        /// </summary>
        public Task CheckRights()
        {
            
            if (((IFormDetail)this).RightsList == null) { return Task.CompletedTask; }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(102);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(101);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns NoDataChanged without any API call when the contract equals the loaded copy.
        /// Otherwise it validates, may fetch a generated InventoryNo, PUTs the contract and, on
        /// success, saves the child lists and writes history. Every failure, including a null
        /// ContractInfo, ends as RequiredInputMissing.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            errorMessage = string.Empty;

            if (!DataIsChangedHelper.HasPropItemChanged(ContractInfo, ContractInfoOriginal))
            {
                return TypeOfStoreResult.NoDataChanged;
            }

            if (ContractInfo != null)
            {
                StringBuilder message = new StringBuilder();

                // With name generation on, the number comes from the server later, so the field is
                // not required and its highlight is reset to black.
                if (!generateName)
                {
                    ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(ContractInfo.InventoryNo), DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.InternalNumber, ref css_InventoryNum, message);
                }
                else
                {
                    css_InventoryNum = "text-black";
                }
            
                // ValidateField gets the failure condition, the field caption, the field's CSS
                // class by reference and the shared message; a non-empty message afterwards stops
                // the save. A PartnerRefID of 0 counts as missing just like null.
                ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(ContractInfo.Description), DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Caption, ref css_Desc, message);
                ValidateFieldHelper.ValidateField(ContractInfo.PartnerRefID is null || ContractInfo.PartnerRefID == 0, DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Partner, ref css_Partner, message);


            

                if (message.Length > 0)
                {
                    // All missing fields are reported in one dialog before returning.
                    await PopupMessageBox.Show("Asset.Desk WEB", message.ToString(), DRARIRAPopupMessageBox.ButtonOk);
                    return TypeOfStoreResult.RequiredInputMissing;
                }




                HttpClient auth = await GetAuthenticatedClient(apiHttpClient);

                // Wenn automatisch öbe Method angefordert wird, eine Nummern holen
                if (this.generateName)
                {
                    // The number is requested for the contract's group; only the first returned
                    // string is used, and an empty list leaves InventoryNo null.
                    var result = auth.GetAsync($"AssetNumber/GetNewAssetNumber/2/1/{ContractInfo.ContractGroupID}");

                    var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<String>>>(result);

                    if (response is not null && response?.IsSuccess == true && response.Data is not null)
                    {
                        ContractInfo.InventoryNo = response.Data.FirstOrDefault();

                        
                    }
                    else
                    {
                        if (response != null && response.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // Same logout path as in loading; the save is reported as not done.
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                            return TypeOfStoreResult.RequiredInputMissing;
                        }
                        await PopupMessageBox.ShowError(result, response?.Message);


                        return TypeOfStoreResult.RequiredInputMissing;
                    }




                }


                // The same PUT serves create and update; for a create the response Data carries
                // the new key.
                var result1 = auth.PutAsJsonAsync($"Contract", ContractInfo);

                var response1 = await apiHttpClient.GetFromJsonAsync<JsonResponse>(result1);

                if (response1?.IsSuccess == true)
                {
                    
                    // The event type must be decided before the new key is written into ContractID
                    // below, since afterwards it would no longer be 0.
                    TypeOfUserChangeHistoryHistoryEventType historyEventType = ContractInfo.ContractID == 0 ?
                    TypeOfUserChangeHistoryHistoryEventType.Created :
                    TypeOfUserChangeHistoryHistoryEventType.Changed;

                    if (DetailDataInfo is not null)
                    {
                        if (response1.Data is not null)
                        {
                            // Only a long in Data is taken as the new key: PKID gets it and
                            // ContractID its Int32 conversion, so a later Store on this instance
                            // records a change instead of a creation.
                            if (response1.Data is long) // Create
                            {
                                DetailDataInfo.PKID = Convert.ToInt64(response1.Data);
                                ContractInfo.ContractID = Convert.ToInt32(DetailDataInfo.PKID);


                            }
                        }
                    }

                    // Responsible
                    if (contract_Overview_ListResponsible != null)
                    {
                        // The child lists save only after the contract succeeded and, for a new
                        // contract, after its key is set; their results do not affect the returned
                        // value.
                        await contract_Overview_ListResponsible.Store();
                    }
                    // Payment
                    if (contract_Overview_ListPaymentPlan != null)
                    {
                        await contract_Overview_ListPaymentPlan.Store();
                    }
                    // Appointment
                    if (contract_Overview_ListAppointment != null)
                    {
                        await contract_Overview_ListAppointment.Store();
                    }
                    // Memo
                    if (contract_Overview_ListMemo != null)
                    {
                        await contract_Overview_ListMemo.Store();
                    }
                    // History compares snapshots of current and loaded data converted to the
                    // history model; for a new contract the loaded snapshot comes from null.
                    ContractUserChangeHistoryIOModel userChangeHistoryModel = ModelDataHelper. DataToClass<ContractUserChangeHistoryIOModel>(ContractInfo);
                    ContractUserChangeHistoryIOModel userChangeHistoryModelOld = ModelDataHelper.DataToClass<ContractUserChangeHistoryIOModel>(ContractInfoOriginal);

                    // The writer is keyed by the contract's number and ID, which are final at this
                    // point.
                    await new UserChangeHistoryWriter(auth, ADManagerSetClassic, TypeOfUserChangeHistory.Contract, ContractInfo.InventoryNo, ContractInfo.ContractID)
                        .Store(userChangeHistoryModel, userChangeHistoryModelOld, historyEventType);

                    return TypeOfStoreResult.Successed;

                }
                else
                {
                    if (response1 != null && response1.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        // Unauthorized drops the token and redirects; any other failure shows the
                        // API message.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(result1, response1?.Message);
                    }

                    return TypeOfStoreResult.RequiredInputMissing;
                }
                
            }

            // Reached only when ContractInfo is null but a change was reported.
            return TypeOfStoreResult.RequiredInputMissing;
        }
        /// <summary>
        /// Re-renders only when the reported count differs, so repeated reports of the same count
        /// cost no render; the other three count handlers follow the same pattern.
        /// </summary>
        private void OnCountResponsibleChanged(int count)
        {
            if (_countResponsible != count)
            {
                _countResponsible = count;
                StateHasChanged();
            }
        }
        private void OnCountPaymentPlanChanged(int count)
        {
            if (_countPaymentPlan != count)
            {
                _countPaymentPlan = count;
                StateHasChanged();
            }
        }
        private void OnCountAppointmentChanged(int count)
        {
            if (_countAppointment != count)
            {
                _countAppointment = count;
                StateHasChanged();
            }
        }
        private void OnCountMemoChanged(int count)
        {
            if (_countMemo != count)
            {
                _countMemo = count;
                StateHasChanged();
            }
        }

        /// <summary>
        /// Umschaltung Vertagswert IST-Wert
        /// </summary>
        private async Task ClickAutoCalc_ContractValue()
        {
            // Switching auto-calc on recomputes from the cached payment plans; switching it off
            // restores the loaded values, which for a new contract means null since there is no
            // loaded copy.
            if (ContractInfo is not null)
            {
                ContractInfo.IsAutoCalcContractValue = !ContractInfo.IsAutoCalcContractValue;

                if (ContractInfo.IsAutoCalcContractValue == true)
                {
                    await SetTotalValues(contractPaymentPlans);
                }
                else
                {
                    ContractInfo.ContractValue = ContractInfoOriginal?.ContractValue;
                    ContractInfo.ContractValueWithTax = ContractInfoOriginal?.ContractValueWithTax;
                }
            }

        }



        /// <summary>
        /// Umschaltung Zahlungswert aktuelles Jahr IST-Wert
        /// </summary>
        private async Task ClickAutoCalc_PaymentValueCurrentYear()
        {
            // Same toggle for the current-year payment values, with the same restore from the
            // loaded copy.
            if (ContractInfo is not null)
            {
                ContractInfo.IsAutoCalcPaymentValueCurrentYear = !ContractInfo.IsAutoCalcPaymentValueCurrentYear;

                if (ContractInfo.IsAutoCalcPaymentValueCurrentYear == true)
                {
                    await SetCurrrentYearPayments(contractPaymentPlans);
                }
                else
                {
                    ContractInfo.PaymentValueCurrentYear = ContractInfoOriginal?.PaymentValueCurrentYear;
                    ContractInfo.PaymentValueCurrentYearWithTax = ContractInfoOriginal?.PaymentValueCurrentYearWithTax;
                }
            }

        }


        /// <summary>
        /// Plans last passed to InitPaymentMethodList, kept so the toggles can recompute; while
        /// empty the totals come out as 0.
        /// </summary>
        private List<ContractPaymentPlanIOModel> contractPaymentPlans { get; set; } = new List<ContractPaymentPlanIOModel>();


        /// <summary>
        /// Caches the plans and recomputes both totals; each applies only while its auto-calc flag
        /// is set.
        /// </summary>
        private async Task InitPaymentMethodList(List<ContractPaymentPlanIOModel> paymentPlans)
        {
            contractPaymentPlans = paymentPlans;

           

            await SetTotalValues(paymentPlans);
            await SetCurrrentYearPayments(paymentPlans);
        }


        /// <summary>
        /// Sums the helper's PaymentTotalValue and PaymentTotalValueWithTax over all plans, a null
        /// entry counting as 0. Example: plans giving 100/119 and 50/59.5 yield 150 and 178.5.
        /// Nothing changes when auto-calc is off.
        /// </summary>
        private async Task SetTotalValues(List<ContractPaymentPlanIOModel> paymentPlans)
        {
            if (ContractInfo is not null && ContractInfo.IsAutoCalcContractValue == true)
            {
                // Starting at 0 matters: adding to a null decimal? would keep the result null.
                ContractInfo.ContractValue = 0;
                ContractInfo.ContractValueWithTax = 0;

                foreach (var item in paymentPlans)
                {
                    Dictionary<String, decimal?> totalValues = await ContractPaymentPlanTotalValueHelper.CalcReturnTotalValue(ContractInfo, item,
                        _contractPaymentPlan_ContractDataInfo?.CostCenterSelectedItem?.VATExemptionRate , SaleTaxClassic, _contractPaymentPlan_ContractDataInfo?.CountryID);
                    // A null result for a plan adds nothing.
                    if (totalValues is not null)
                    {
                        ContractInfo.ContractValue += totalValues["PaymentTotalValue"] ?? 0;
                        ContractInfo.ContractValueWithTax += totalValues["PaymentTotalValueWithTax"] ?? 0;

                    }
                }
            }
        }

        private async Task SetCurrrentYearPayments(List<ContractPaymentPlanIOModel> paymentPlans)
        {
            // Totals are built in locals and written back once after the loop; a null total is
            // stored as 0.
            if (ContractInfo is not null && ContractInfo.IsAutoCalcPaymentValueCurrentYear == true)
            {
                ContractInfo.PaymentValueCurrentYear = 0;
                ContractInfo.PaymentValueCurrentYearWithTax = 0;

                // Launch variables if you just want the values in 1. year (with TAX and NETTO)
                decimal? onlyCurrentTotalYearValue = 0;
                decimal? onlyCurrentTotalYearValueWithTax = 0;

                foreach (var item in paymentPlans)
                {


                    // The helper adds to both running totals and returns them, and they are
                    // assigned back. Without a country the default country's rate is taken, as for the contract's value.
                    (onlyCurrentTotalYearValue, onlyCurrentTotalYearValueWithTax) = await ContractPaymentPlanTotalValueHelper.GetTotalValueFromCurrentYear(onlyCurrentTotalYearValue, onlyCurrentTotalYearValueWithTax, _contractPaymentPlan_ContractDataInfo?.CountryID, ContractInfo, item, _contractPaymentPlan_ContractDataInfo?.CostCenterSelectedItem?.VATExemptionRate, SaleTaxClassic);

                }

                ContractInfo.PaymentValueCurrentYear = onlyCurrentTotalYearValue ?? 0;
                ContractInfo.PaymentValueCurrentYearWithTax = onlyCurrentTotalYearValueWithTax ?? 0;
            }
        }


        #endregion

        #region DI

        /// <summary>
        /// Passed to the change-history writer in Store.
        /// </summary>
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }

        /// <summary>
        /// Tax lookup for new contracts and the total helpers.
        /// </summary>
        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }

        /// <summary>
        /// Used for the forced login redirect after an Unauthorized reply.
        /// </summary>
        [Inject] private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Removes the access token from the browser's localStorage.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }

        [Inject] private HttpClient httpClient { get; set; }
        /// <summary>
        /// Provides the authenticated client and parses the responses of requests started on it.
        /// </summary>
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }


        #endregion

    }

}
