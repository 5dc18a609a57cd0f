namespace DRARIRA.AssetDesk.Orga.Resources {
    using System;
    
    
    public partial class RightRESX {
        
        public static string NameOfField {
            get {
                return ResourceManager.GetString("NameOfField", resourceCulture);
            }
        }
        
        public static string NETACCESS {
            get {
                return ResourceManager.GetString("NETACCESS", resourceCulture);
            }
        }
        
        public static string Network {
            get {
                return ResourceManager.GetString("Network", resourceCulture);
            }
        }
        
        public static string NewAddObject_AlreadyAssigned {
            get {
                return ResourceManager.GetString("NewAddObject_AlreadyAssigned", resourceCulture);
            }
        }
        
        public static string NewAddObject_AssignMultiple {
            get {
                return ResourceManager.GetString("NewAddObject_AssignMultiple", resourceCulture);
            }
        }
        
        public static string NewAddObject_NotAssigned {
            get {
                return ResourceManager.GetString("NewAddObject_NotAssigned", resourceCulture);
            }
        }
        
        public static string NewArticle {
            get {
                return ResourceManager.GetString("NewArticle", resourceCulture);
            }
        }
        
        public static string NewArticleGroup {
            get {
                return ResourceManager.GetString("NewArticleGroup", resourceCulture);
            }
        }
        
        public static string NewArticleSalePrice {
            get {
                return ResourceManager.GetString("NewArticleSalePrice", resourceCulture);
            }
        }
        
        public static string NewAssetNumber {
            get {
                return ResourceManager.GetString("NewAssetNumber", resourceCulture);
            }
        }
        
        public static string NewBudget {
            get {
                return ResourceManager.GetString("NewBudget", resourceCulture);
            }
        }
        
        public static string NewBudgetCostType {
            get {
                return ResourceManager.GetString("NewBudgetCostType", resourceCulture);
            }
        }
        
        public static string NewBudgetValue {
            get {
                return ResourceManager.GetString("NewBudgetValue", resourceCulture);
            }
        }
        
        public static string NewChattelType {
            get {
                return ResourceManager.GetString("NewChattelType", resourceCulture);
            }
        }
        
        public static string NewCircularCostsTemplate {
            get {
                return ResourceManager.GetString("NewCircularCostsTemplate", resourceCulture);
            }
        }
        
        public static string NewCircularCostsTemplateEnBlocDevice {
            get {
                return ResourceManager.GetString("NewCircularCostsTemplateEnBlocDevice", resourceCulture);
            }
        }
        
        public static string NewCircularCostsTemplateEnBlocDevices {
            get {
                return ResourceManager.GetString("NewCircularCostsTemplateEnBlocDevices", resourceCulture);
            }
        }
        
        public static string NewCircularCostsTemplateEnBlocEmployee {
            get {
                return ResourceManager.GetString("NewCircularCostsTemplateEnBlocEmployee", resourceCulture);
            }
        }
        
        public static string NewCircularCostsTemplateEnBlocEmployees {
            get {
                return ResourceManager.GetString("NewCircularCostsTemplateEnBlocEmployees", resourceCulture);
            }
        }
        
        public static string NewCompStockForerun {
            get {
                return ResourceManager.GetString("NewCompStockForerun", resourceCulture);
            }
        }
        
        public static string NewCompStockForerunForDevice {
            get {
                return ResourceManager.GetString("NewCompStockForerunForDevice", resourceCulture);
            }
        }
        
        public static string NewContactPerson {
            get {
                return ResourceManager.GetString("NewContactPerson", resourceCulture);
            }
        }
        
        public static string NewContractMobile {
            get {
                return ResourceManager.GetString("NewContractMobile", resourceCulture);
            }
        }
        
        public static string NewDelivererAllocation {
            get {
                return ResourceManager.GetString("NewDelivererAllocation", resourceCulture);
            }
        }
        
        public static string NewDetection {
            get {
                return ResourceManager.GetString("NewDetection", resourceCulture);
            }
        }
        
        public static string NewDeviceType {
            get {
                return ResourceManager.GetString("NewDeviceType", resourceCulture);
            }
        }
        
        public static string NewDeviceUsage {
            get {
                return ResourceManager.GetString("NewDeviceUsage", resourceCulture);
            }
        }
        
        public static string NewInspectionLabel {
            get {
                return ResourceManager.GetString("NewInspectionLabel", resourceCulture);
            }
        }
        
        public static string NewInstalledApp {
            get {
                return ResourceManager.GetString("NewInstalledApp", resourceCulture);
            }
        }
        
        public static string NewInstalledSW {
            get {
                return ResourceManager.GetString("NewInstalledSW", resourceCulture);
            }
        }
        
        public static string NewMobile {
            get {
                return ResourceManager.GetString("NewMobile", resourceCulture);
            }
        }
        
        public static string NewNewDetection {
            get {
                return ResourceManager.GetString("NewNewDetection", resourceCulture);
            }
        }
        
        public static string NewObjectBook {
            get {
                return ResourceManager.GetString("NewObjectBook", resourceCulture);
            }
        }
        
        public static string NewObjectBookDistributionKey {
            get {
                return ResourceManager.GetString("NewObjectBookDistributionKey", resourceCulture);
            }
        }
        
        public static string NewObjectBookEnBlocObjects {
            get {
                return ResourceManager.GetString("NewObjectBookEnBlocObjects", resourceCulture);
            }
        }
        
        public static string NewObjectBookEnBlocSWLicenses {
            get {
                return ResourceManager.GetString("NewObjectBookEnBlocSWLicenses", resourceCulture);
            }
        }
        
        public static string NewOwnDeliveryAddress {
            get {
                return ResourceManager.GetString("NewOwnDeliveryAddress", resourceCulture);
            }
        }
        
        public static string NewPriceList {
            get {
                return ResourceManager.GetString("NewPriceList", resourceCulture);
            }
        }
        
        public static string NewPriceListItem {
            get {
                return ResourceManager.GetString("NewPriceListItem", resourceCulture);
            }
        }
        
        public static string NewServiceType {
            get {
                return ResourceManager.GetString("NewServiceType", resourceCulture);
            }
        }
        
        public static string NewUnit {
            get {
                return ResourceManager.GetString("NewUnit", resourceCulture);
            }
        }
        
        public static string NewUser {
            get {
                return ResourceManager.GetString("NewUser", resourceCulture);
            }
        }
        
        public static string NewUserRole {
            get {
                return ResourceManager.GetString("NewUserRole", resourceCulture);
            }
        }
        
        public static string NewVendor {
            get {
                return ResourceManager.GetString("NewVendor", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NodeType_Category {
            get {
                return ResourceManager.GetString("NodeType_Category", resourceCulture);
            }
        }
        
        public static string NodeType_Right {
            get {
                return ResourceManager.GetString("NodeType_Right", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NotAssigned {
            get {
                return ResourceManager.GetString("NotAssigned", resourceCulture);
            }
        }
        
        public static string Notice {
            get {
                return ResourceManager.GetString("Notice", resourceCulture);
            }
        }
        
        public static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        public static string NumberGenerator {
            get {
                return ResourceManager.GetString("NumberGenerator", resourceCulture);
            }
        }
        
        public static string Numeric {
            get {
                return ResourceManager.GetString("Numeric", resourceCulture);
            }
        }
        
        public static string NWElement {
            get {
                return ResourceManager.GetString("NWElement", resourceCulture);
            }
        }
        
        public static string Object {
            get {
                return ResourceManager.GetString("Object", resourceCulture);
            }
        }
        
        public static string ObjectBook {
            get {
                return ResourceManager.GetString("ObjectBook", resourceCulture);
            }
        }
        
        public static string ObjectBookCosts {
            get {
                return ResourceManager.GetString("ObjectBookCosts", resourceCulture);
            }
        }
        
        public static string ObjectChattelsType {
            get {
                return ResourceManager.GetString("ObjectChattelsType", resourceCulture);
            }
        }
        
        public static string Objects {
            get {
                return ResourceManager.GetString("Objects", resourceCulture);
            }
        }
        
        public static string ObjectsAndChattels {
            get {
                return ResourceManager.GetString("ObjectsAndChattels", resourceCulture);
            }
        }
        
        public static string ObjectsAndClouds {
            get {
                return ResourceManager.GetString("ObjectsAndClouds", resourceCulture);
            }
        }
        
        public static string ObjectsofGroup {
            get {
                return ResourceManager.GetString("ObjectsofGroup", resourceCulture);
            }
        }
        
        public static string ObjectType {
            get {
                return ResourceManager.GetString("ObjectType", resourceCulture);
            }
        }
        
        public static string OnlyAssetDeskTracker {
            get {
                return ResourceManager.GetString("OnlyAssetDeskTracker", resourceCulture);
            }
        }
        
        public static string OnlyText {
            get {
                return ResourceManager.GetString("OnlyText", resourceCulture);
            }
        }
        
        public static string OperatingSystem {
            get {
                return ResourceManager.GetString("OperatingSystem", resourceCulture);
            }
        }
        
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        public static string Organisation {
            get {
                return ResourceManager.GetString("Organisation", resourceCulture);
            }
        }
        
        public static string Organisation1 {
            get {
                return ResourceManager.GetString("Organisation1", resourceCulture);
            }
        }
        
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        public static string Overview {
            get {
                return ResourceManager.GetString("Overview", resourceCulture);
            }
        }
        
        public static string Partner {
            get {
                return ResourceManager.GetString("Partner", resourceCulture);
            }
        }
        
        public static string PartNumber {
            get {
                return ResourceManager.GetString("PartNumber", resourceCulture);
            }
        }
        
        public static string PerCW {
            get {
                return ResourceManager.GetString("PerCW", resourceCulture);
            }
        }
        
        public static string Peripherie {
            get {
                return ResourceManager.GetString("Peripherie", resourceCulture);
            }
        }
        
        public static string PeripherieCamera {
            get {
                return ResourceManager.GetString("PeripherieCamera", resourceCulture);
            }
        }
        
        public static string PeripherieUSB {
            get {
                return ResourceManager.GetString("PeripherieUSB", resourceCulture);
            }
        }
        
        public static string Photo {
            get {
                return ResourceManager.GetString("Photo", resourceCulture);
            }
        }
        
        public static string Photo1 {
            get {
                return ResourceManager.GetString("Photo1", resourceCulture);
            }
        }
        
        public static string PhysMem {
            get {
                return ResourceManager.GetString("PhysMem", resourceCulture);
            }
        }
        
        public static string Portname {
            get {
                return ResourceManager.GetString("Portname", resourceCulture);
            }
        }
        
        public static string PowerState {
            get {
                return ResourceManager.GetString("PowerState", resourceCulture);
            }
        }
        
        public static string PriceList {
            get {
                return ResourceManager.GetString("PriceList", resourceCulture);
            }
        }
        
        public static string PrimBusType {
            get {
                return ResourceManager.GetString("PrimBusType", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string Printer {
            get {
                return ResourceManager.GetString("Printer", resourceCulture);
            }
        }
        
        public static string PrinterName {
            get {
                return ResourceManager.GetString("PrinterName", resourceCulture);
            }
        }
        
        public static string PrinterNetwork {
            get {
                return ResourceManager.GetString("PrinterNetwork", resourceCulture);
            }
        }
        
        public static string Process {
            get {
                return ResourceManager.GetString("Process", resourceCulture);
            }
        }
        
        public static string ProcessNo {
            get {
                return ResourceManager.GetString("ProcessNo", resourceCulture);
            }
        }
        
        public static string ProdName {
            get {
                return ResourceManager.GetString("ProdName", resourceCulture);
            }
        }
        
        public static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        public static string Protocol {
            get {
                return ResourceManager.GetString("Protocol", resourceCulture);
            }
        }
        
        public static string Purchase {
            get {
                return ResourceManager.GetString("Purchase", resourceCulture);
            }
        }
        
        public static string Purchase1 {
            get {
                return ResourceManager.GetString("Purchase1", resourceCulture);
            }
        }
        
        public static string PurchaseComplaint {
            get {
                return ResourceManager.GetString("PurchaseComplaint", resourceCulture);
            }
        }
        
        public static string PurchaseOrder {
            get {
                return ResourceManager.GetString("PurchaseOrder", resourceCulture);
            }
        }
        
        public static string PurchaserGroup {
            get {
                return ResourceManager.GetString("PurchaserGroup", resourceCulture);
            }
        }
        
        public static string QuotationText {
            get {
                return ResourceManager.GetString("QuotationText", resourceCulture);
            }
        }
        
        public static string RAM {
            get {
                return ResourceManager.GetString("RAM", resourceCulture);
            }
        }
        
        public static string Receipt {
            get {
                return ResourceManager.GetString("Receipt", resourceCulture);
            }
        }
        
        public static string Region {
            get {
                return ResourceManager.GetString("Region", resourceCulture);
            }
        }
        
        public static string RemainingAmount {
            get {
                return ResourceManager.GetString("RemainingAmount", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsComplaintContentOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsComplaintContentOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsComplaintSubjectOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsComplaintSubjectOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsContractContentOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsContractContentOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsContractSubjectOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsContractSubjectOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsDeviceMaintenanceContentOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsDeviceMaintenanceContentOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsDeviceMaintenanceSubjectOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsDeviceMaintenanceSubjectOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsDeviceWarrantyContentOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsDeviceWarrantyContentOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsDeviceWarrantySubjectOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsDeviceWarrantySubjectOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsOrderContentOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsOrderContentOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsOrderSubjectOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsOrderSubjectOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsSaleInvoiceContentOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsSaleInvoiceContentOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsSaleInvoiceSubjectOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsSaleInvoiceSubjectOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsSaleOfferContentOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsSaleOfferContentOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsSaleOfferSubjectOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsSaleOfferSubjectOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsSaleOrderContentOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsSaleOrderContentOld", resourceCulture);
            }
        }
        
        public static string RemindEmailSettingsSaleOrderSubjectOld {
            get {
                return ResourceManager.GetString("RemindEmailSettingsSaleOrderSubjectOld", resourceCulture);
            }
        }
        
        public static string Removal {
            get {
                return ResourceManager.GetString("Removal", resourceCulture);
            }
        }
        
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        public static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        public static string Report_Chattel {
            get {
                return ResourceManager.GetString("Report_Chattel", resourceCulture);
            }
        }
        
        public static string Report_Chattel_HistoryGroupAllocation {
            get {
                return ResourceManager.GetString("Report_Chattel_HistoryGroupAllocation", resourceCulture);
            }
        }
        
        public static string Report_Chattel_Overview {
            get {
                return ResourceManager.GetString("Report_Chattel_Overview", resourceCulture);
            }
        }
        
        public static string Report_Chattel_Type {
            get {
                return ResourceManager.GetString("Report_Chattel_Type", resourceCulture);
            }
        }
        
        public static string REPORT_CONTRACTMANAGEMENT_ContractCashFlow {
            get {
                return ResourceManager.GetString("REPORT_CONTRACTMANAGEMENT_ContractCashFlow", resourceCulture);
            }
        }
        
        public static string REPORT_CONTRACTMANAGEMENT_REPORT_ContractEmployee {
            get {
                return ResourceManager.GetString("REPORT_CONTRACTMANAGEMENT_REPORT_ContractEmployee", resourceCulture);
            }
        }
        
        public static string REPORT_CONTRACTMANAGEMENT_REPORT_ContractObject {
            get {
                return ResourceManager.GetString("REPORT_CONTRACTMANAGEMENT_REPORT_ContractObject", resourceCulture);
            }
        }
        
        public static string REPORT_CONTRACTMANAGEMENT_REPORT_ContractPartner {
            get {
                return ResourceManager.GetString("REPORT_CONTRACTMANAGEMENT_REPORT_ContractPartner", resourceCulture);
            }
        }
        
        public static string REPORT_CONTRACTMANAGEMENT_REPORT_ContractSWLicenses {
            get {
                return ResourceManager.GetString("REPORT_CONTRACTMANAGEMENT_REPORT_ContractSWLicenses", resourceCulture);
            }
        }
        
        public static string REPORT_CONTRACTMANAGEMENT_REPORT_ExpiringContracts {
            get {
                return ResourceManager.GetString("REPORT_CONTRACTMANAGEMENT_REPORT_ExpiringContracts", resourceCulture);
            }
        }
        
        public static string Report_CPUIDCPU {
            get {
                return ResourceManager.GetString("Report_CPUIDCPU", resourceCulture);
            }
        }
        
        public static string Report_CPUIDMainboard {
            get {
                return ResourceManager.GetString("Report_CPUIDMainboard", resourceCulture);
            }
        }
        
        public static string Report_CPUIDRAM {
            get {
                return ResourceManager.GetString("Report_CPUIDRAM", resourceCulture);
            }
        }
        
        public static string Report_Device {
            get {
                return ResourceManager.GetString("Report_Device", resourceCulture);
            }
        }
        
        public static string Report_Device_ConnectionInfo {
            get {
                return ResourceManager.GetString("Report_Device_ConnectionInfo", resourceCulture);
            }
        }
        
        public static string Report_Device_HistoryGroupAllocation {
            get {
                return ResourceManager.GetString("Report_Device_HistoryGroupAllocation", resourceCulture);
            }
        }
        
        public static string Report_Device_InspectionLabel {
            get {
                return ResourceManager.GetString("Report_Device_InspectionLabel", resourceCulture);
            }
        }
        
        public static string Report_Device_IPRange {
            get {
                return ResourceManager.GetString("Report_Device_IPRange", resourceCulture);
            }
        }
        
        public static string Report_Device_Localization {
            get {
                return ResourceManager.GetString("Report_Device_Localization", resourceCulture);
            }
        }
        
        public static string Report_Device_Overview {
            get {
                return ResourceManager.GetString("Report_Device_Overview", resourceCulture);
            }
        }
        
        public static string Report_Device_Type {
            get {
                return ResourceManager.GetString("Report_Device_Type", resourceCulture);
            }
        }
        
        public static string Report_Device_VM {
            get {
                return ResourceManager.GetString("Report_Device_VM", resourceCulture);
            }
        }
        
        public static string Report_Enterprise {
            get {
                return ResourceManager.GetString("Report_Enterprise", resourceCulture);
            }
        }
        
        public static string Report_Enterprise_Asset_Localization {
            get {
                return ResourceManager.GetString("Report_Enterprise_Asset_Localization", resourceCulture);
            }
        }
        
        public static string Report_EnterpriseAsset {
            get {
                return ResourceManager.GetString("Report_EnterpriseAsset", resourceCulture);
            }
        }
        
        public static string Report_EnterpriseAssetOverview {
            get {
                return ResourceManager.GetString("Report_EnterpriseAssetOverview", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_Battery {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_Battery", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_CDROM {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_CDROM", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_CHASSIS {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_CHASSIS", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_CPU {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_CPU", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_CPU_PLUS {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_CPU_PLUS", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_DisplayAdapter {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_DisplayAdapter", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_HDD {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_HDD", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_Mainboard {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_Mainboard", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_Mainboard_PLUS {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_Mainboard_PLUS", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_Monitor {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_Monitor", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_NWCard {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_NWCard", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_Printer {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_Printer", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_RAM {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_RAM", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_RAM_PLUS {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_RAM_PLUS", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_SoundCard {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_SoundCard", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Detail_USB {
            get {
                return ResourceManager.GetString("Report_Hardware_Detail_USB", resourceCulture);
            }
        }
        
        public static string Report_Hardware_History {
            get {
                return ResourceManager.GetString("Report_Hardware_History", resourceCulture);
            }
        }
        
        public static string Report_Hardware_Manufacturer {
            get {
                return ResourceManager.GetString("Report_Hardware_Manufacturer", resourceCulture);
            }
        }
        
        public static string Report_Hardware_UsedHarddisk {
            get {
                return ResourceManager.GetString("Report_Hardware_UsedHarddisk", resourceCulture);
            }
        }
        
        public static string Report_Helpdesk {
            get {
                return ResourceManager.GetString("Report_Helpdesk", resourceCulture);
            }
        }
        
        public static string Report_Helpdesk_Costs {
            get {
                return ResourceManager.GetString("Report_Helpdesk_Costs", resourceCulture);
            }
        }
        
        public static string Report_Helpdesk_TicketEvents {
            get {
                return ResourceManager.GetString("Report_Helpdesk_TicketEvents", resourceCulture);
            }
        }
        
        public static string Report_Helpdesk_Tickets {
            get {
                return ResourceManager.GetString("Report_Helpdesk_Tickets", resourceCulture);
            }
        }
        
        public static string REPORT_LM_REPORT_EmployeeSWLicenses {
            get {
                return ResourceManager.GetString("REPORT_LM_REPORT_EmployeeSWLicenses", resourceCulture);
            }
        }
        
        public static string Report_LM_SWlicensesBlocked {
            get {
                return ResourceManager.GetString("Report_LM_SWlicensesBlocked", resourceCulture);
            }
        }
        
        public static string Report_Mobile_Overview {
            get {
                return ResourceManager.GetString("Report_Mobile_Overview", resourceCulture);
            }
        }
        
        public static string Report_MobileDevice {
            get {
                return ResourceManager.GetString("Report_MobileDevice", resourceCulture);
            }
        }
        
        public static string Report_MobileHardware_Battery {
            get {
                return ResourceManager.GetString("Report_MobileHardware_Battery", resourceCulture);
            }
        }
        
        public static string Report_MobileHardware_Camera {
            get {
                return ResourceManager.GetString("Report_MobileHardware_Camera", resourceCulture);
            }
        }
        
        public static string Report_MobileHardware_Display {
            get {
                return ResourceManager.GetString("Report_MobileHardware_Display", resourceCulture);
            }
        }
        
        public static string Report_MobileHardware_Memory {
            get {
                return ResourceManager.GetString("Report_MobileHardware_Memory", resourceCulture);
            }
        }
        
        public static string Report_MobileHardware_Phone {
            get {
                return ResourceManager.GetString("Report_MobileHardware_Phone", resourceCulture);
            }
        }
        
        public static string Report_MobileHardware_Sensor {
            get {
                return ResourceManager.GetString("Report_MobileHardware_Sensor", resourceCulture);
            }
        }
        
        public static string Report_MobileSoftware_Apps {
            get {
                return ResourceManager.GetString("Report_MobileSoftware_Apps", resourceCulture);
            }
        }
        
        public static string Report_MobileSoftware_OS {
            get {
                return ResourceManager.GetString("Report_MobileSoftware_OS", resourceCulture);
            }
        }
        
        public static string Report_OS {
            get {
                return ResourceManager.GetString("Report_OS", resourceCulture);
            }
        }
        
        public static string Report_OS_BIOS {
            get {
                return ResourceManager.GetString("Report_OS_BIOS", resourceCulture);
            }
        }
        
        public static string Report_OS_LocalAdmin {
            get {
                return ResourceManager.GetString("Report_OS_LocalAdmin", resourceCulture);
            }
        }
        
        public static string Report_OS_LocalUser {
            get {
                return ResourceManager.GetString("Report_OS_LocalUser", resourceCulture);
            }
        }
        
        public static string Report_OS_Overview {
            get {
                return ResourceManager.GetString("Report_OS_Overview", resourceCulture);
            }
        }
        
        public static string Report_OS_ServicePack {
            get {
                return ResourceManager.GetString("Report_OS_ServicePack", resourceCulture);
            }
        }
        
        public static string Report_OS_WindowsUpdate {
            get {
                return ResourceManager.GetString("Report_OS_WindowsUpdate", resourceCulture);
            }
        }
        
        public static string Report_Other {
            get {
                return ResourceManager.GetString("Report_Other", resourceCulture);
            }
        }
        
        public static string Report_Other_ChangeOfLocation {
            get {
                return ResourceManager.GetString("Report_Other_ChangeOfLocation", resourceCulture);
            }
        }
        
        public static string Report_Other_ComponentCosts {
            get {
                return ResourceManager.GetString("Report_Other_ComponentCosts", resourceCulture);
            }
        }
        
        public static string Report_Other_Employee {
            get {
                return ResourceManager.GetString("Report_Other_Employee", resourceCulture);
            }
        }
        
        public static string Report_Other_NewSystem {
            get {
                return ResourceManager.GetString("Report_Other_NewSystem", resourceCulture);
            }
        }
        
        public static string Report_OtherObjects {
            get {
                return ResourceManager.GetString("Report_OtherObjects", resourceCulture);
            }
        }
        
        public static string Report_OtherObjects_Overview {
            get {
                return ResourceManager.GetString("Report_OtherObjects_Overview", resourceCulture);
            }
        }
        
        public static string Report_PrintInvoice_Overview {
            get {
                return ResourceManager.GetString("Report_PrintInvoice_Overview", resourceCulture);
            }
        }
        
        public static string Report_Sale_BookingData {
            get {
                return ResourceManager.GetString("Report_Sale_BookingData", resourceCulture);
            }
        }
        
        public static string Report_Sale_DeliveryNote {
            get {
                return ResourceManager.GetString("Report_Sale_DeliveryNote", resourceCulture);
            }
        }
        
        public static string Report_Sale_PeriodicInvoice {
            get {
                return ResourceManager.GetString("Report_Sale_PeriodicInvoice", resourceCulture);
            }
        }
        
        public static string Report_Sale_SaledTime {
            get {
                return ResourceManager.GetString("Report_Sale_SaledTime", resourceCulture);
            }
        }
        
        public static string Report_Services {
            get {
                return ResourceManager.GetString("Report_Services", resourceCulture);
            }
        }
        
        public static string Report_Services_Overview {
            get {
                return ResourceManager.GetString("Report_Services_Overview", resourceCulture);
            }
        }
        
        public static string Report_Software_ByCatalog {
            get {
                return ResourceManager.GetString("Report_Software_ByCatalog", resourceCulture);
            }
        }
        
        public static string Report_Software_EnvironmentService {
            get {
                return ResourceManager.GetString("Report_Software_EnvironmentService", resourceCulture);
            }
        }
        
        public static string Report_Software_History {
            get {
                return ResourceManager.GetString("Report_Software_History", resourceCulture);
            }
        }
        
        public static string Report_Software_Hotfixes {
            get {
                return ResourceManager.GetString("Report_Software_Hotfixes", resourceCulture);
            }
        }
        
        public static string Report_Software_InstalledSW {
            get {
                return ResourceManager.GetString("Report_Software_InstalledSW", resourceCulture);
            }
        }
        
        public static string Report_Software_NetworkingSW {
            get {
                return ResourceManager.GetString("Report_Software_NetworkingSW", resourceCulture);
            }
        }
        
        public static string Report_Software_ServerFeature {
            get {
                return ResourceManager.GetString("Report_Software_ServerFeature", resourceCulture);
            }
        }
        
        public static string Report_Software_SWCopy {
            get {
                return ResourceManager.GetString("Report_Software_SWCopy", resourceCulture);
            }
        }
        
        public static string Report_Software_SWFeatures {
            get {
                return ResourceManager.GetString("Report_Software_SWFeatures", resourceCulture);
            }
        }
        
        public static string Report_UserDefined {
            get {
                return ResourceManager.GetString("Report_UserDefined", resourceCulture);
            }
        }
        
        public static string Report1 {
            get {
                return ResourceManager.GetString("Report1", resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        public static string RequestForProposal {
            get {
                return ResourceManager.GetString("RequestForProposal", resourceCulture);
            }
        }
        
        public static string ReservationPortal {
            get {
                return ResourceManager.GetString("ReservationPortal", resourceCulture);
            }
        }
        
        public static string ReservationPortalRelease {
            get {
                return ResourceManager.GetString("ReservationPortalRelease", resourceCulture);
            }
        }
    }
}
