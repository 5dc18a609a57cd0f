namespace DRARIRA.AssetDesk.Orga.Resources {
    using System;
    
    
    public partial class RightRESX {
        
        public static string RightAD_TREE_VIEW_HideDepartmentsOnTree {
            get {
                return ResourceManager.GetString("RightAD_TREE_VIEW_HideDepartmentsOnTree", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_VIEW_HideRoomsOnTree {
            get {
                return ResourceManager.GetString("RightAD_TREE_VIEW_HideRoomsOnTree", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_VIEW_InactiveObjects {
            get {
                return ResourceManager.GetString("RightAD_TREE_VIEW_InactiveObjects", resourceCulture);
            }
        }
        
        public static string RightAD_TREE_VIEW_Objects {
            get {
                return ResourceManager.GetString("RightAD_TREE_VIEW_Objects", resourceCulture);
            }
        }
        
        public static string Rights {
            get {
                return ResourceManager.GetString("Rights", resourceCulture);
            }
        }
        
        public static string Roles {
            get {
                return ResourceManager.GetString("Roles", resourceCulture);
            }
        }
        
        public static string Room {
            get {
                return ResourceManager.GetString("Room", resourceCulture);
            }
        }
        
        public static string RoomActionStock {
            get {
                return ResourceManager.GetString("RoomActionStock", resourceCulture);
            }
        }
        
        public static string RoomAndRoomType {
            get {
                return ResourceManager.GetString("RoomAndRoomType", resourceCulture);
            }
        }
        
        public static string RoomConnections {
            get {
                return ResourceManager.GetString("RoomConnections", resourceCulture);
            }
        }
        
        public static string RoomLabel {
            get {
                return ResourceManager.GetString("RoomLabel", resourceCulture);
            }
        }
        
        public static string RoomNotification {
            get {
                return ResourceManager.GetString("RoomNotification", resourceCulture);
            }
        }
        
        public static string RoomPlan {
            get {
                return ResourceManager.GetString("RoomPlan", resourceCulture);
            }
        }
        
        public static string Rooms {
            get {
                return ResourceManager.GetString("Rooms", resourceCulture);
            }
        }
        
        public static string RVPLending {
            get {
                return ResourceManager.GetString("RVPLending", resourceCulture);
            }
        }
        
        public static string Sale {
            get {
                return ResourceManager.GetString("Sale", resourceCulture);
            }
        }
        
        public static string Sale1 {
            get {
                return ResourceManager.GetString("Sale1", resourceCulture);
            }
        }
        
        public static string SaleCredit {
            get {
                return ResourceManager.GetString("SaleCredit", resourceCulture);
            }
        }
        
        public static string SaleInvoice {
            get {
                return ResourceManager.GetString("SaleInvoice", resourceCulture);
            }
        }
        
        public static string SaleInvoiceRevision {
            get {
                return ResourceManager.GetString("SaleInvoiceRevision", resourceCulture);
            }
        }
        
        public static string SaleOffer {
            get {
                return ResourceManager.GetString("SaleOffer", resourceCulture);
            }
        }
        
        public static string SaleOrder {
            get {
                return ResourceManager.GetString("SaleOrder", resourceCulture);
            }
        }
        
        public static string SaleOutgoingGoods {
            get {
                return ResourceManager.GetString("SaleOutgoingGoods", resourceCulture);
            }
        }
        
        public static string SaleScalePrice {
            get {
                return ResourceManager.GetString("SaleScalePrice", resourceCulture);
            }
        }
        
        public static string ScreenResolution {
            get {
                return ResourceManager.GetString("ScreenResolution", resourceCulture);
            }
        }
        
        public static string ScreenSize {
            get {
                return ResourceManager.GetString("ScreenSize", resourceCulture);
            }
        }
        
        public static string SearchType_CostCenter {
            get {
                return ResourceManager.GetString("SearchType_CostCenter", resourceCulture);
            }
        }
        
        public static string SearchType_ObjectGroup {
            get {
                return ResourceManager.GetString("SearchType_ObjectGroup", resourceCulture);
            }
        }
        
        public static string SearchType_ObjectType {
            get {
                return ResourceManager.GetString("SearchType_ObjectType", resourceCulture);
            }
        }
        
        public static string SearchType_ServiceType {
            get {
                return ResourceManager.GetString("SearchType_ServiceType", resourceCulture);
            }
        }
        
        public static string SecBusType {
            get {
                return ResourceManager.GetString("SecBusType", resourceCulture);
            }
        }
        
        public static string SelectableValue {
            get {
                return ResourceManager.GetString("SelectableValue", resourceCulture);
            }
        }
        
        public static string Serialnumber {
            get {
                return ResourceManager.GetString("Serialnumber", resourceCulture);
            }
        }
        
        public static string ServiceType {
            get {
                return ResourceManager.GetString("ServiceType", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string ShareName {
            get {
                return ResourceManager.GetString("ShareName", resourceCulture);
            }
        }
        
        public static string ShortName {
            get {
                return ResourceManager.GetString("ShortName", resourceCulture);
            }
        }
        
        public static string Show {
            get {
                return ResourceManager.GetString("Show", resourceCulture);
            }
        }
        
        public static string ShowCompanyCodes {
            get {
                return ResourceManager.GetString("ShowCompanyCodes", resourceCulture);
            }
        }
        
        public static string ShowCostCenters {
            get {
                return ResourceManager.GetString("ShowCostCenters", resourceCulture);
            }
        }
        
        public static string ShowLocations {
            get {
                return ResourceManager.GetString("ShowLocations", resourceCulture);
            }
        }
        
        public static string Signature {
            get {
                return ResourceManager.GetString("Signature", resourceCulture);
            }
        }
        
        public static string Software {
            get {
                return ResourceManager.GetString("Software", resourceCulture);
            }
        }
        
        public static string SoftwareCatalog {
            get {
                return ResourceManager.GetString("SoftwareCatalog", resourceCulture);
            }
        }
        
        public static string SoftwareCategory {
            get {
                return ResourceManager.GetString("SoftwareCategory", resourceCulture);
            }
        }
        
        public static string SoftwareDatabase {
            get {
                return ResourceManager.GetString("SoftwareDatabase", resourceCulture);
            }
        }
        
        public static string SoftwareLicense {
            get {
                return ResourceManager.GetString("SoftwareLicense", resourceCulture);
            }
        }
        
        public static string SoftwareLicenses {
            get {
                return ResourceManager.GetString("SoftwareLicenses", resourceCulture);
            }
        }
        
        public static string SpecialPayment {
            get {
                return ResourceManager.GetString("SpecialPayment", resourceCulture);
            }
        }
        
        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        public static string StartScan {
            get {
                return ResourceManager.GetString("StartScan", resourceCulture);
            }
        }
        
        public static string Stock {
            get {
                return ResourceManager.GetString("Stock", resourceCulture);
            }
        }
        
        public static string StockCheck {
            get {
                return ResourceManager.GetString("StockCheck", resourceCulture);
            }
        }
        
        public static string StockRoom {
            get {
                return ResourceManager.GetString("StockRoom", resourceCulture);
            }
        }
        
        public static string strAddFromActiveDirectory {
            get {
                return ResourceManager.GetString("strAddFromActiveDirectory", resourceCulture);
            }
        }
        
        public static string strBookResults {
            get {
                return ResourceManager.GetString("strBookResults", resourceCulture);
            }
        }
        
        public static string strCompileScriptsOracle {
            get {
                return ResourceManager.GetString("strCompileScriptsOracle", resourceCulture);
            }
        }
        
        public static string strCreateEmptyDB {
            get {
                return ResourceManager.GetString("strCreateEmptyDB", resourceCulture);
            }
        }
        
        public static string strDays {
            get {
                return ResourceManager.GetString("strDays", resourceCulture);
            }
        }
        
        public static string strDisposal {
            get {
                return ResourceManager.GetString("strDisposal", resourceCulture);
            }
        }
        
        public static string strDropResults {
            get {
                return ResourceManager.GetString("strDropResults", resourceCulture);
            }
        }
        
        public static string strERRORAmountIsMissing {
            get {
                return ResourceManager.GetString("strERRORAmountIsMissing", resourceCulture);
            }
        }
        
        public static string strERRORPriceListIsNULL {
            get {
                return ResourceManager.GetString("strERRORPriceListIsNULL", resourceCulture);
            }
        }
        
        public static string strERRORToCostCenterIsNULL {
            get {
                return ResourceManager.GetString("strERRORToCostCenterIsNULL", resourceCulture);
            }
        }
        
        public static string strFormDesignerEnBloc {
            get {
                return ResourceManager.GetString("strFormDesignerEnBloc", resourceCulture);
            }
        }
        
        public static string strHalfYearly {
            get {
                return ResourceManager.GetString("strHalfYearly", resourceCulture);
            }
        }
        
        public static string strInherited {
            get {
                return ResourceManager.GetString("strInherited", resourceCulture);
            }
        }
        
        public static string strInheritedByDialog {
            get {
                return ResourceManager.GetString("strInheritedByDialog", resourceCulture);
            }
        }
        
        public static string strInitializeTree {
            get {
                return ResourceManager.GetString("strInitializeTree", resourceCulture);
            }
        }
        
        public static string strINSTALLFromADManager {
            get {
                return ResourceManager.GetString("strINSTALLFromADManager", resourceCulture);
            }
        }
        
        public static string strINSTALLMissing {
            get {
                return ResourceManager.GetString("strINSTALLMissing", resourceCulture);
            }
        }
        
        public static string strINSTALLMissings {
            get {
                return ResourceManager.GetString("strINSTALLMissings", resourceCulture);
            }
        }
        
        public static string strInvoice {
            get {
                return ResourceManager.GetString("strInvoice", resourceCulture);
            }
        }
        
        public static string strIPRANGE {
            get {
                return ResourceManager.GetString("strIPRANGE", resourceCulture);
            }
        }
        
        public static string strLicenses {
            get {
                return ResourceManager.GetString("strLicenses", resourceCulture);
            }
        }
        
        public static string strLoadData {
            get {
                return ResourceManager.GetString("strLoadData", resourceCulture);
            }
        }
        
        public static string strLoadDictionary {
            get {
                return ResourceManager.GetString("strLoadDictionary", resourceCulture);
            }
        }
        
        public static string strLoadTree {
            get {
                return ResourceManager.GetString("strLoadTree", resourceCulture);
            }
        }
        
        public static string strMonthly {
            get {
                return ResourceManager.GetString("strMonthly", resourceCulture);
            }
        }
        
        public static string strOf {
            get {
                return ResourceManager.GetString("strOf", resourceCulture);
            }
        }
        
        public static string strOldDBVersion {
            get {
                return ResourceManager.GetString("strOldDBVersion", resourceCulture);
            }
        }
        
        public static string strOpenDB {
            get {
                return ResourceManager.GetString("strOpenDB", resourceCulture);
            }
        }
        
        public static string strOS {
            get {
                return ResourceManager.GetString("strOS", resourceCulture);
            }
        }
        
        public static string strOtherAssets {
            get {
                return ResourceManager.GetString("strOtherAssets", resourceCulture);
            }
        }
        
        public static string strPlaceToSaveTreeExport {
            get {
                return ResourceManager.GetString("strPlaceToSaveTreeExport", resourceCulture);
            }
        }
        
        public static string strPleaseSelectImportDir {
            get {
                return ResourceManager.GetString("strPleaseSelectImportDir", resourceCulture);
            }
        }
        
        public static string strPleaseWait {
            get {
                return ResourceManager.GetString("strPleaseWait", resourceCulture);
            }
        }
        
        public static string strProcessScriptsOracle {
            get {
                return ResourceManager.GetString("strProcessScriptsOracle", resourceCulture);
            }
        }
        
        public static string strProcessScriptsSQL {
            get {
                return ResourceManager.GetString("strProcessScriptsSQL", resourceCulture);
            }
        }
        
        public static string strQuarterly {
            get {
                return ResourceManager.GetString("strQuarterly", resourceCulture);
            }
        }
        
        public static string strReminderCancellationPeriod {
            get {
                return ResourceManager.GetString("strReminderCancellationPeriod", resourceCulture);
            }
        }
        
        public static string strReminderCancellationPeriodAt {
            get {
                return ResourceManager.GetString("strReminderCancellationPeriodAt", resourceCulture);
            }
        }
        
        public static string strReminderContractRunningOut {
            get {
                return ResourceManager.GetString("strReminderContractRunningOut", resourceCulture);
            }
        }
        
        public static string strReminderContractRunningOutAt {
            get {
                return ResourceManager.GetString("strReminderContractRunningOutAt", resourceCulture);
            }
        }
        
        public static string strReminderMaintenanceEnd {
            get {
                return ResourceManager.GetString("strReminderMaintenanceEnd", resourceCulture);
            }
        }
        
        public static string strReminderMaintenanceEndAt {
            get {
                return ResourceManager.GetString("strReminderMaintenanceEndAt", resourceCulture);
            }
        }
        
        public static string strReminderManualRemind {
            get {
                return ResourceManager.GetString("strReminderManualRemind", resourceCulture);
            }
        }
        
        public static string strReminderManualRemindAt {
            get {
                return ResourceManager.GetString("strReminderManualRemindAt", resourceCulture);
            }
        }
        
        public static string strReminderWarrantyEnd {
            get {
                return ResourceManager.GetString("strReminderWarrantyEnd", resourceCulture);
            }
        }
        
        public static string strReminderWarrantyEndAt {
            get {
                return ResourceManager.GetString("strReminderWarrantyEndAt", resourceCulture);
            }
        }
        
        public static string strRootName {
            get {
                return ResourceManager.GetString("strRootName", resourceCulture);
            }
        }
        
        public static string strSearch {
            get {
                return ResourceManager.GetString("strSearch", resourceCulture);
            }
        }
        
        public static string strSearchText {
            get {
                return ResourceManager.GetString("strSearchText", resourceCulture);
            }
        }
        
        public static string strSecondRemaining {
            get {
                return ResourceManager.GetString("strSecondRemaining", resourceCulture);
            }
        }
        
        public static string strSecondsRemaining {
            get {
                return ResourceManager.GetString("strSecondsRemaining", resourceCulture);
            }
        }
        
        public static string strStartMigration {
            get {
                return ResourceManager.GetString("strStartMigration", resourceCulture);
            }
        }
        
        public static string strUsed {
            get {
                return ResourceManager.GetString("strUsed", resourceCulture);
            }
        }
        
        public static string strWrite {
            get {
                return ResourceManager.GetString("strWrite", resourceCulture);
            }
        }
        
        public static string strYearly {
            get {
                return ResourceManager.GetString("strYearly", resourceCulture);
            }
        }
        
        public static string SW {
            get {
                return ResourceManager.GetString("SW", resourceCulture);
            }
        }
        
        public static string SWCatalogSoftwareAllocation {
            get {
                return ResourceManager.GetString("SWCatalogSoftwareAllocation", resourceCulture);
            }
        }
        
        public static string SWCatalogToObject {
            get {
                return ResourceManager.GetString("SWCatalogToObject", resourceCulture);
            }
        }
        
        public static string SWLicenseManagment {
            get {
                return ResourceManager.GetString("SWLicenseManagment", resourceCulture);
            }
        }
        
        public static string SystemInfo {
            get {
                return ResourceManager.GetString("SystemInfo", resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return ResourceManager.GetString("Tag", resourceCulture);
            }
        }
        
        public static string TaxValue_Full {
            get {
                return ResourceManager.GetString("TaxValue_Full", resourceCulture);
            }
        }
        
        public static string TaxValue_None {
            get {
                return ResourceManager.GetString("TaxValue_None", resourceCulture);
            }
        }
        
        public static string TaxValue_Reduced {
            get {
                return ResourceManager.GetString("TaxValue_Reduced", resourceCulture);
            }
        }
        
        public static string TermsOfPayment {
            get {
                return ResourceManager.GetString("TermsOfPayment", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string Textgroup {
            get {
                return ResourceManager.GetString("Textgroup", resourceCulture);
            }
        }
        
        public static string TicketOrderNumber {
            get {
                return ResourceManager.GetString("TicketOrderNumber", resourceCulture);
            }
        }
        
        public static string ToolTipArticleStatusActivated {
            get {
                return ResourceManager.GetString("ToolTipArticleStatusActivated", resourceCulture);
            }
        }
        
        public static string ToolTipArticleStatusDeactivated {
            get {
                return ResourceManager.GetString("ToolTipArticleStatusDeactivated", resourceCulture);
            }
        }
        
        public static string ToolTipChattels {
            get {
                return ResourceManager.GetString("ToolTipChattels", resourceCulture);
            }
        }
        
        public static string ToolTipCompanyCode {
            get {
                return ResourceManager.GetString("ToolTipCompanyCode", resourceCulture);
            }
        }
        
        public static string ToolTipDepartment {
            get {
                return ResourceManager.GetString("ToolTipDepartment", resourceCulture);
            }
        }
        
        public static string ToolTipITDiagrams {
            get {
                return ResourceManager.GetString("ToolTipITDiagrams", resourceCulture);
            }
        }
        
        public static string ToolTipLocalisation {
            get {
                return ResourceManager.GetString("ToolTipLocalisation", resourceCulture);
            }
        }
        
        public static string ToolTipMobileDevices {
            get {
                return ResourceManager.GetString("ToolTipMobileDevices", resourceCulture);
            }
        }
        
        public static string ToolTipObjects {
            get {
                return ResourceManager.GetString("ToolTipObjects", resourceCulture);
            }
        }
        
        public static string ToolTipObjectsAndChattels {
            get {
                return ResourceManager.GetString("ToolTipObjectsAndChattels", resourceCulture);
            }
        }
        
        public static string ToolTipUsage {
            get {
                return ResourceManager.GetString("ToolTipUsage", resourceCulture);
            }
        }
        
        public static string ToolTipWithoutAndVAT {
            get {
                return ResourceManager.GetString("ToolTipWithoutAndVAT", resourceCulture);
            }
        }
        
        public static string TopologyView {
            get {
                return ResourceManager.GetString("TopologyView", resourceCulture);
            }
        }
        
        public static string Tree {
            get {
                return ResourceManager.GetString("Tree", resourceCulture);
            }
        }
        
        public static string Tree1 {
            get {
                return ResourceManager.GetString("Tree1", resourceCulture);
            }
        }
        
        public static string TreeNode_Forerun {
            get {
                return ResourceManager.GetString("TreeNode_Forerun", resourceCulture);
            }
        }
        
        public static string TreeNode_GlobalNetwork {
            get {
                return ResourceManager.GetString("TreeNode_GlobalNetwork", resourceCulture);
            }
        }
        
        public static string TreeNode_IncomingGoods {
            get {
                return ResourceManager.GetString("TreeNode_IncomingGoods", resourceCulture);
            }
        }
        
        public static string TreeNode_NewADEmployees {
            get {
                return ResourceManager.GetString("TreeNode_NewADEmployees", resourceCulture);
            }
        }
        
        public static string TreeNode_NotAssigned {
            get {
                return ResourceManager.GetString("TreeNode_NotAssigned", resourceCulture);
            }
        }
        
        public static string UniqueID {
            get {
                return ResourceManager.GetString("UniqueID", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        public static string Unit_Days {
            get {
                return ResourceManager.GetString("Unit_Days", resourceCulture);
            }
        }
        
        public static string Unit_Hours {
            get {
                return ResourceManager.GetString("Unit_Hours", resourceCulture);
            }
        }
        
        public static string Unit_Minutes {
            get {
                return ResourceManager.GetString("Unit_Minutes", resourceCulture);
            }
        }
        
        public static string Unit_Months {
            get {
                return ResourceManager.GetString("Unit_Months", resourceCulture);
            }
        }
        
        public static string Unit_Quarters {
            get {
                return ResourceManager.GetString("Unit_Quarters", resourceCulture);
            }
        }
        
        public static string Unit_Weeks {
            get {
                return ResourceManager.GetString("Unit_Weeks", resourceCulture);
            }
        }
        
        public static string Unit_Years {
            get {
                return ResourceManager.GetString("Unit_Years", resourceCulture);
            }
        }
        
        public static string UnitPrice {
            get {
                return ResourceManager.GetString("UnitPrice", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        public static string Usage {
            get {
                return ResourceManager.GetString("Usage", resourceCulture);
            }
        }
        
        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        public static string UserDefined {
            get {
                return ResourceManager.GetString("UserDefined", resourceCulture);
            }
        }
        
        public static string Values_WithoutVAT {
            get {
                return ResourceManager.GetString("Values_WithoutVAT", resourceCulture);
            }
        }
        
        public static string Values_WithVAT {
            get {
                return ResourceManager.GetString("Values_WithVAT", resourceCulture);
            }
        }
        
        public static string VariableDescriptionM {
            get {
                return ResourceManager.GetString("VariableDescriptionM", resourceCulture);
            }
        }
        
        public static string VariableDescriptionMM {
            get {
                return ResourceManager.GetString("VariableDescriptionMM", resourceCulture);
            }
        }
        
        public static string VariableDescriptionQ {
            get {
                return ResourceManager.GetString("VariableDescriptionQ", resourceCulture);
            }
        }
        
        public static string VariableDescriptionQQ {
            get {
                return ResourceManager.GetString("VariableDescriptionQQ", resourceCulture);
            }
        }
        
        public static string VariableDescriptionYY {
            get {
                return ResourceManager.GetString("VariableDescriptionYY", resourceCulture);
            }
        }
        
        public static string VariableDescriptionYYYY {
            get {
                return ResourceManager.GetString("VariableDescriptionYYYY", resourceCulture);
            }
        }
        
        public static string VariableValue {
            get {
                return ResourceManager.GetString("VariableValue", resourceCulture);
            }
        }
        
        public static string Vendor {
            get {
                return ResourceManager.GetString("Vendor", resourceCulture);
            }
        }
        
        public static string VendorName {
            get {
                return ResourceManager.GetString("VendorName", resourceCulture);
            }
        }
        
        public static string VendorNumber {
            get {
                return ResourceManager.GetString("VendorNumber", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        public static string View_Objects_Active {
            get {
                return ResourceManager.GetString("View_Objects_Active", resourceCulture);
            }
        }
        
        public static string View_Objects_All {
            get {
                return ResourceManager.GetString("View_Objects_All", resourceCulture);
            }
        }
        
        public static string View_Objects_Error {
            get {
                return ResourceManager.GetString("View_Objects_Error", resourceCulture);
            }
        }
        
        public static string View_Objects_Inactive {
            get {
                return ResourceManager.GetString("View_Objects_Inactive", resourceCulture);
            }
        }
        
        public static string View_Objects_Virtual {
            get {
                return ResourceManager.GetString("View_Objects_Virtual", resourceCulture);
            }
        }
        
        public static string View_Virtual_ByHost {
            get {
                return ResourceManager.GetString("View_Virtual_ByHost", resourceCulture);
            }
        }
        
        public static string View_Virtual_ByType {
            get {
                return ResourceManager.GetString("View_Virtual_ByType", resourceCulture);
            }
        }
        
        public static string Virtualsystem {
            get {
                return ResourceManager.GetString("Virtualsystem", resourceCulture);
            }
        }
        
        public static string VLAN {
            get {
                return ResourceManager.GetString("VLAN", resourceCulture);
            }
        }
        
        public static string Without {
            get {
                return ResourceManager.GetString("Without", resourceCulture);
            }
        }
        
        public static string WithoutVAT {
            get {
                return ResourceManager.GetString("WithoutVAT", resourceCulture);
            }
        }
        
        public static string WithVAT {
            get {
                return ResourceManager.GetString("WithVAT", resourceCulture);
            }
        }
        
        public static string XXXClone {
            get {
                return ResourceManager.GetString("XXXClone", resourceCulture);
            }
        }
        
        public static string XXXDispose {
            get {
                return ResourceManager.GetString("XXXDispose", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
