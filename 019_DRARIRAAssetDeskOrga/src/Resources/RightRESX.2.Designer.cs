#pragma warning disable 1591

namespace DRARIRA.AssetDesk.Orga.Resources {
    
    
    public partial class RightRESX {

        public static string Reservations {
            get {
                return ResourceManager.GetString("Reservations", resourceCulture);
            }
        }
        
        public static string ReservedLCase {
            get {
                return ResourceManager.GetString("ReservedLCase", resourceCulture);
            }
        }
        
        public static string Responsible {
            get {
                return ResourceManager.GetString("Responsible", resourceCulture);
            }
        }
        
        public static string Revenues {
            get {
                return ResourceManager.GetString("Revenues", resourceCulture);
            }
        }
        
        public static string Revision {
            get {
                return ResourceManager.GetString("Revision", resourceCulture);
            }
        }
        
        public static string RFIDTemplate {
            get {
                return ResourceManager.GetString("RFIDTemplate", resourceCulture);
            }
        }
        
        public static string RightAD_ADLOADER_DataTransfer {
            get {
                return ResourceManager.GetString("RightAD_ADLOADER_DataTransfer", resourceCulture);
            }
        }
        
        public static string RightAD_ADLOADER_EditGroupsOfDataTransfer {
            get {
                return ResourceManager.GetString("RightAD_ADLOADER_EditGroupsOfDataTransfer", resourceCulture);
            }
        }
        
        public static string RightAD_ADLOADER_Read {
            get {
                return ResourceManager.GetString("RightAD_ADLOADER_Read", resourceCulture);
            }
        }
        
        public static string RightAD_ADLOADER_UserEdit {
            get {
                return ResourceManager.GetString("RightAD_ADLOADER_UserEdit", resourceCulture);
            }
        }
        
        public static string RightAD_AdminAccess {
            get {
                return ResourceManager.GetString("RightAD_AdminAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_FirstCollection_Check {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_FirstCollection_Check", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_FirstCollection_Transfer {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_FirstCollection_Transfer", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_InventoryData_InventoryToMobile {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_InventoryData_InventoryToMobile", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_InventoryData_RearrangementFromMobile {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_InventoryData_RearrangementFromMobile", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_StockCheck_Archiv {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_StockCheck_Archiv", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_StockCheck_Check {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_StockCheck_Check", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_StockCheck_InventoryStock {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_StockCheck_InventoryStock", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_StockCheck_RollingInvWithoutTreeLock {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_StockCheck_RollingInvWithoutTreeLock", resourceCulture);
            }
        }
        
        public static string RightAD_ADMOBILE_StockCheck_Transfer {
            get {
                return ResourceManager.GetString("RightAD_ADMOBILE_StockCheck_Transfer", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_ActivateDeactivateAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_ActivateDeactivateAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_DirectScanOverAssetDeskManagerAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_DirectScanOverAssetDeskManagerAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_DiscoverAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_DiscoverAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_InstallADLocatorAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_InstallADLocatorAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_InstallFCSAIXAgentAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_InstallFCSAIXAgentAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_InstallDRARIRALinuxAgentAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_InstallDRARIRALinuxAgentAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_InstallDRARIRAWindowsAgentAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_InstallDRARIRAWindowsAgentAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_InstallTightVNCAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_InstallTightVNCAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_InstallWMItoNTAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_InstallWMItoNTAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_DEVICE_SetPasswordAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_DEVICE_SetPasswordAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_GENERAL_DBSettingAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_GENERAL_DBSettingAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_GENERAL_SettingAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_GENERAL_SettingAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ADTRACKER_StartAccess {
            get {
                return ResourceManager.GetString("RightAD_ADTRACKER_StartAccess", resourceCulture);
            }
        }
        
        public static string RightAD_ASSET_ActivateDeactivateAccess {
            get {
                return ResourceManager.GetString("RightAD_ASSET_ActivateDeactivateAccess", resourceCulture);
            }
        }
        
        public static string RightAD_COMPONENTS_DEVICE_Delete {
            get {
                return ResourceManager.GetString("RightAD_COMPONENTS_DEVICE_Delete", resourceCulture);
            }
        }
        
        public static string RightAD_COMPONENTS_DEVICE_Edit {
            get {
                return ResourceManager.GetString("RightAD_COMPONENTS_DEVICE_Edit", resourceCulture);
            }
        }
        
        public static string RightAD_COMPONENTS_DEVICE_ManualInput {
            get {
                return ResourceManager.GetString("RightAD_COMPONENTS_DEVICE_ManualInput", resourceCulture);
            }
        }
        
        public static string RightAD_COMPONENTS_DEVICE_Remove {
            get {
                return ResourceManager.GetString("RightAD_COMPONENTS_DEVICE_Remove", resourceCulture);
            }
        }
        
        public static string RightAD_COMPONENTS_STOCK_Delete {
            get {
                return ResourceManager.GetString("RightAD_COMPONENTS_STOCK_Delete", resourceCulture);
            }
        }
        
        public static string RightAD_COMPONENTS_STOCK_Input {
            get {
                return ResourceManager.GetString("RightAD_COMPONENTS_STOCK_Input", resourceCulture);
            }
        }
        
        public static string RightAD_COMPONENTS_STOCK_Removal {
            get {
                return ResourceManager.GetString("RightAD_COMPONENTS_STOCK_Removal", resourceCulture);
            }
        }
        
        public static string RightAD_CONTRACTMANAGEMENT_CashFlow {
            get {
                return ResourceManager.GetString("RightAD_CONTRACTMANAGEMENT_CashFlow", resourceCulture);
            }
        }
        
        public static string RightAD_CONTRACTMANAGEMENT_ContractCashFlow {
            get {
                return ResourceManager.GetString("RightAD_CONTRACTMANAGEMENT_ContractCashFlow", resourceCulture);
            }
        }
        
        public static string RightAD_CONTRACTMANAGEMENT_Evaluations {
            get {
                return ResourceManager.GetString("RightAD_CONTRACTMANAGEMENT_Evaluations", resourceCulture);
            }
        }
        
        public static string RightAD_CONTRACTMANAGEMENT_REPORT_ContractEmployee {
            get {
                return ResourceManager.GetString("RightAD_CONTRACTMANAGEMENT_REPORT_ContractEmployee", resourceCulture);
            }
        }
        
        public static string RightAD_CONTRACTMANAGEMENT_REPORT_ContractObject {
            get {
                return ResourceManager.GetString("RightAD_CONTRACTMANAGEMENT_REPORT_ContractObject", resourceCulture);
            }
        }
        
        public static string RightAD_CONTRACTMANAGEMENT_REPORT_ContractPartner {
            get {
                return ResourceManager.GetString("RightAD_CONTRACTMANAGEMENT_REPORT_ContractPartner", resourceCulture);
            }
        }
        
        public static string RightAD_CONTRACTMANAGEMENT_REPORT_ContractSWLicenses {
            get {
                return ResourceManager.GetString("RightAD_CONTRACTMANAGEMENT_REPORT_ContractSWLicenses", resourceCulture);
            }
        }
        
        public static string RightAD_CONTRACTMANAGEMENT_REPORT_ExpiringContracts {
            get {
                return ResourceManager.GetString("RightAD_CONTRACTMANAGEMENT_REPORT_ExpiringContracts", resourceCulture);
            }
        }
        
        public static string RightAD_EXTRAS_CreateUserDefinedFields {
            get {
                return ResourceManager.GetString("RightAD_EXTRAS_CreateUserDefinedFields", resourceCulture);
            }
        }
        
        public static string RightAD_EXTRAS_FormManagement {
            get {
                return ResourceManager.GetString("RightAD_EXTRAS_FormManagement", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_DBSettingAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_DBSettingAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_DEVICE_DisplayCostCenter {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_DEVICE_DisplayCostCenter", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_DEVICE_DisplayDefaultServiceType {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_DEVICE_DisplayDefaultServiceType", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_DEVICE_InventoryNoAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_DEVICE_InventoryNoAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_DEVICE_SelectCostCenterAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_DEVICE_SelectCostCenterAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_DEVICE_VIEW_ObjectComponents {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_DEVICE_VIEW_ObjectComponents", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_DEVICE_VIEW_ObjectSysteminfo {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_DEVICE_VIEW_ObjectSysteminfo", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_ImportAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_ImportAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_InstallDeskAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_InstallDeskAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_ReadAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_ReadAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_RemindingAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_RemindingAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_SettingAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_SettingAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_UserAdministrationAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_UserAdministrationAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_WriteAccess {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_WriteAccess", resourceCulture);
            }
        }
        
        public static string RightAD_GENERAL_WriteDeviceData {
            get {
                return ResourceManager.GetString("RightAD_GENERAL_WriteDeviceData", resourceCulture);
            }
        }
        
        public static string RightAD_HelpDesk {
            get {
                return ResourceManager.GetString("RightAD_HelpDesk", resourceCulture);
            }
        }
        
        public static string RightAD_HW_LogicalDisk_BitLocker_DisplayRecoveryPassword {
            get {
                return ResourceManager.GetString("RightAD_HW_LogicalDisk_BitLocker_DisplayRecoveryPassword", resourceCulture);
            }
        }
        
        public static string RightAD_LICENSEMANAGEMENT_REPORT_SWLicensesBlocked {
            get {
                return ResourceManager.GetString("RightAD_LICENSEMANAGEMENT_REPORT_SWLicensesBlocked", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_ApplicationMetering {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_ApplicationMetering", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_COMMERCIALANALYSIS_CalculatedDepreciation {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_COMMERCIALANALYSIS_CalculatedDepreciation", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_COMMERCIALANALYSIS_CircularCosts {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_COMMERCIALANALYSIS_CircularCosts", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_COMMERCIALANALYSIS_CostAnalysis {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_COMMERCIALANALYSIS_CostAnalysis", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_COMMERCIALANALYSIS_HelpDeskCosts {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_COMMERCIALANALYSIS_HelpDeskCosts", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_COMMERCIALANALYSIS_InternalInvoicing {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_COMMERCIALANALYSIS_InternalInvoicing", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_COMMERCIALANALYSIS_Leasing {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_COMMERCIALANALYSIS_Leasing", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_Forerun {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_Forerun", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_LICENSEMANAGEMENT_LicenseAllocation {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_LICENSEMANAGEMENT_LicenseAllocation", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_LICENSEMANAGEMENT_LicenseAllocationOverview {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_LICENSEMANAGEMENT_LicenseAllocationOverview", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_LICENSEMANAGEMENT_SoftwareMapping {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_LICENSEMANAGEMENT_SoftwareMapping", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_PROTOCOLHANDOVER_Receipt_Create {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_PROTOCOLHANDOVER_Receipt_Create", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_PROTOCOLHANDOVER_Receipt_Send {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_PROTOCOLHANDOVER_Receipt_Send", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_REPORT_DevicesDistributor {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_REPORT_DevicesDistributor", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_RVP_ReleaseAsset {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_RVP_ReleaseAsset", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_RVP_ReleaseProperties {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_RVP_ReleaseProperties", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_RVP_ReleaseRoom {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_RVP_ReleaseRoom", resourceCulture);
            }
        }
        
        public static string RightAD_LIFECYCLE_RVP_Reservation_HandoverReturn {
            get {
                return ResourceManager.GetString("RightAD_LIFECYCLE_RVP_Reservation_HandoverReturn", resourceCulture);
            }
        }
        
        public static string RightAD_LM_REPORT_EmployeeSWLicenses {
            get {
                return ResourceManager.GetString("RightAD_LM_REPORT_EmployeeSWLicenses", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_Add {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_Add", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_Delete {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_Delete", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_Edit {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_Edit", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EditObjectDetails {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EditObjectDetails", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EMPLOYEE_Read_TabContract {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EMPLOYEE_Read_TabContract", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EMPLOYEE_Read_TabDocument {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EMPLOYEE_Read_TabDocument", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EMPLOYEE_Read_TabGeneral {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EMPLOYEE_Read_TabGeneral", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EMPLOYEE_Read_TabInvoicing {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EMPLOYEE_Read_TabInvoicing", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EMPLOYEE_Read_TabPhotos {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EMPLOYEE_Read_TabPhotos", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EMPLOYEE_Read_TabSignature {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EMPLOYEE_Read_TabSignature", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EMPLOYEE_Read_TabSoftware {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EMPLOYEE_Read_TabSoftware", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_EMPLOYEE_Read_TabUserDefField {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_EMPLOYEE_Read_TabUserDefField", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_NewEdit {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_NewEdit", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_Read {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_Read", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_ReadDisplay {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_ReadDisplay", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_ROOM_StockAccess {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_ROOM_StockAccess", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_SwitchEditUser {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_SwitchEditUser", resourceCulture);
            }
        }
        
        public static string RightAD_MASTERDATA_VENDOR_LockVendorAccess {
            get {
                return ResourceManager.GetString("RightAD_MASTERDATA_VENDOR_LockVendorAccess", resourceCulture);
            }
        }
        
        public static string RightAD_PURCHASE_ArticleOrderInfoAccess {
            get {
                return ResourceManager.GetString("RightAD_PURCHASE_ArticleOrderInfoAccess", resourceCulture);
            }
        }
        
        public static string RightAD_PURCHASE_CancelDeliveryReceipt {
            get {
                return ResourceManager.GetString("RightAD_PURCHASE_CancelDeliveryReceipt", resourceCulture);
            }
        }
        
        public static string RightAD_PURCHASE_DeliveryReceipt {
            get {
                return ResourceManager.GetString("RightAD_PURCHASE_DeliveryReceipt", resourceCulture);
            }
        }
        
        public static string RightAD_PURCHASE_PROCESS_Delete {
            get {
                return ResourceManager.GetString("RightAD_PURCHASE_PROCESS_Delete", resourceCulture);
            }
        }
        
        public static string RightAD_PURCHASE_PROCESS_NewEdit {
            get {
                return ResourceManager.GetString("RightAD_PURCHASE_PROCESS_NewEdit", resourceCulture);
            }
        }
        
        public static string RightAD_PURCHASE_PurchaseOrderAccess {
            get {
                return ResourceManager.GetString("RightAD_PURCHASE_PurchaseOrderAccess", resourceCulture);
            }
        }
        
        public static string RightAD_PURCHASE_RequestsForProposalAccess {
            get {
                return ResourceManager.GetString("RightAD_PURCHASE_RequestsForProposalAccess", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_Chattel {
            get {
                return ResourceManager.GetString("RightAD_REPORT_Chattel", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_Device {
            get {
                return ResourceManager.GetString("RightAD_REPORT_Device", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_Enterprise {
            get {
                return ResourceManager.GetString("RightAD_REPORT_Enterprise", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_Hardware {
            get {
                return ResourceManager.GetString("RightAD_REPORT_Hardware", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_OS {
            get {
                return ResourceManager.GetString("RightAD_REPORT_OS", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_Other {
            get {
                return ResourceManager.GetString("RightAD_REPORT_Other", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_OtherObjects {
            get {
                return ResourceManager.GetString("RightAD_REPORT_OtherObjects", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_ReportGenerator {
            get {
                return ResourceManager.GetString("RightAD_REPORT_ReportGenerator", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_ReportGenerator_DeleteReport {
            get {
                return ResourceManager.GetString("RightAD_REPORT_ReportGenerator_DeleteReport", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_ReportGenerator_EditReport {
            get {
                return ResourceManager.GetString("RightAD_REPORT_ReportGenerator_EditReport", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_ReportGenerator_NewReport {
            get {
                return ResourceManager.GetString("RightAD_REPORT_ReportGenerator_NewReport", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_Software {
            get {
                return ResourceManager.GetString("RightAD_REPORT_Software", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_TEMPLATE_Publish {
            get {
                return ResourceManager.GetString("RightAD_REPORT_TEMPLATE_Publish", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_TEMPLATE_Publish_AllRoles {
            get {
                return ResourceManager.GetString("RightAD_REPORT_TEMPLATE_Publish_AllRoles", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_TEMPLATE_Publish_AllUser {
            get {
                return ResourceManager.GetString("RightAD_REPORT_TEMPLATE_Publish_AllUser", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_TEMPLATE_Publish_OverwriteExisting {
            get {
                return ResourceManager.GetString("RightAD_REPORT_TEMPLATE_Publish_OverwriteExisting", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_TEMPLATE_Publish_OverwriteExistingOtherUser {
            get {
                return ResourceManager.GetString("RightAD_REPORT_TEMPLATE_Publish_OverwriteExistingOtherUser", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_TEMPLATE_Publish_OwnRoles {
            get {
                return ResourceManager.GetString("RightAD_REPORT_TEMPLATE_Publish_OwnRoles", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_TEMPLATE_Publish_OwnUser {
            get {
                return ResourceManager.GetString("RightAD_REPORT_TEMPLATE_Publish_OwnUser", resourceCulture);
            }
        }
        
        public static string RightAD_REPORT_UserDefined {
            get {
                return ResourceManager.GetString("RightAD_REPORT_UserDefined", resourceCulture);
            }
        }
        
        public static string RightAD_SALE_PerformDelivery {
            get {
                return ResourceManager.GetString("RightAD_SALE_PerformDelivery", resourceCulture);
            }
        }
        
        public static string RightAD_SERVITYLOADER_DataTransfer {
            get {
                return ResourceManager.GetString("RightAD_SERVITYLOADER_DataTransfer", resourceCulture);
            }
        }
        
        public static string RightAD_SERVITYLOADER_EditDataTransfer {
            get {
                return ResourceManager.GetString("RightAD_SERVITYLOADER_EditDataTransfer", resourceCulture);
            }
        }
        
        public static string RightAD_SERVITYLOADER_Read {
            get {
                return ResourceManager.GetString("RightAD_SERVITYLOADER_Read", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_AllCompanyCodesAccess {
            get {
                return ResourceManager.GetString("RightAD_TREE_AllCompanyCodesAccess", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_AllLogGroupsAccess {
            get {
                return ResourceManager.GetString("RightAD_TREE_AllLogGroupsAccess", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_OPTION_CreateGroups {
            get {
                return ResourceManager.GetString("RightAD_TREE_OPTION_CreateGroups", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_OPTION_CreateObjects {
            get {
                return ResourceManager.GetString("RightAD_TREE_OPTION_CreateObjects", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_OPTION_DeleteGroups {
            get {
                return ResourceManager.GetString("RightAD_TREE_OPTION_DeleteGroups", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_OPTION_DeleteObjects {
            get {
                return ResourceManager.GetString("RightAD_TREE_OPTION_DeleteObjects", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_OPTION_GenerateTree {
            get {
                return ResourceManager.GetString("RightAD_TREE_OPTION_GenerateTree", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_OPTION_MoveGroups {
            get {
                return ResourceManager.GetString("RightAD_TREE_OPTION_MoveGroups", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_OPTION_MoveObjects {
            get {
                return ResourceManager.GetString("RightAD_TREE_OPTION_MoveObjects", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_PRINT_GOODSRECEIPTSLIP_AskForPrintAfterMovingObjects {
            get {
                return ResourceManager.GetString("RightAD_TREE_PRINT_GOODSRECEIPTSLIP_AskForPrintAfterMovingObjects", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_PRINT_GOODSRECEIPTSLIP_GoodsReceiptSlip {
            get {
                return ResourceManager.GetString("RightAD_TREE_PRINT_GOODSRECEIPTSLIP_GoodsReceiptSlip", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_PRINT_Label {
            get {
                return ResourceManager.GetString("RightAD_TREE_PRINT_Label", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_PRINT_Other {
            get {
                return ResourceManager.GetString("RightAD_TREE_PRINT_Other", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_TOOLS {
            get {
                return ResourceManager.GetString("RightAD_TREE_TOOLS", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_VIEW_Chattels {
            get {
                return ResourceManager.GetString("RightAD_TREE_VIEW_Chattels", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_VIEW_CompanyCodeTree {
            get {
                return ResourceManager.GetString("RightAD_TREE_VIEW_CompanyCodeTree", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_VIEW_DepartmentTree {
            get {
                return ResourceManager.GetString("RightAD_TREE_VIEW_DepartmentTree", resourceCulture);
            }
        }
    }
}
