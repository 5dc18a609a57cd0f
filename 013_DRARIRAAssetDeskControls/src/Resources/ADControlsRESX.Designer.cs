namespace DRARIRA.AssetDesk.Controls.Resources {
    public class ADControlsRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX", typeof(ADControlsRESX).Assembly);

        public static string ADUser => ResourceManager.GetString("ADUser");
        public static string AssetGroup => ResourceManager.GetString("AssetGroup");
        public static string AssetType => ResourceManager.GetString("AssetType");
        public static string BOOL_false => ResourceManager.GetString("BOOL_false");
        public static string BOOL_true => ResourceManager.GetString("BOOL_true");
        public static string City => ResourceManager.GetString("City");
        public static string Close => ResourceManager.GetString("Close");
        public static string ContactPerson => ResourceManager.GetString("ContactPerson");
        public static string Costs_Long => ResourceManager.GetString("Costs_Long");
        public static string Costs_Short => ResourceManager.GetString("Costs_Short");
        public static string Country => ResourceManager.GetString("Country");
        public static string DataRow_CanNotDelete => ResourceManager.GetString("DataRow_CanNotDelete");
        public static string Date => ResourceManager.GetString("Date");
        public static string Description => ResourceManager.GetString("Description");
        public static string DirectDial => ResourceManager.GetString("DirectDial");
        public static string Email => ResourceManager.GetString("Email");
        public static string ErrorOnLoadingData => ResourceManager.GetString("ErrorOnLoadingData");
        public static string Fax => ResourceManager.GetString("Fax");
        public static string FromDateTime => ResourceManager.GetString("FromDateTime");
        public static string gridBandUserDefChattel => ResourceManager.GetString("gridBandUserDefChattel");
        public static string gridBandUserDefContract => ResourceManager.GetString("gridBandUserDefContract");
        public static string gridBandUserDefDevice => ResourceManager.GetString("gridBandUserDefDevice");
        public static string gridBandUserDefGeneral => ResourceManager.GetString("gridBandUserDefGeneral");
        public static string gridBandUserDefSWLicenses => ResourceManager.GetString("gridBandUserDefSWLicenses");
        public static string GroupID => ResourceManager.GetString("GroupID");
        public static string GroupName => ResourceManager.GetString("GroupName");
        public static string History => ResourceManager.GetString("History");
        public static string HistoryPopup_AllAssets => ResourceManager.GetString("HistoryPopup_AllAssets");
        public static string HistoryPopup_AllContracts => ResourceManager.GetString("HistoryPopup_AllContracts");
        public static string HistoryPopup_FilterReport => ResourceManager.GetString("HistoryPopup_FilterReport");
        public static string HistoryPopup_TotalPeriod => ResourceManager.GetString("HistoryPopup_TotalPeriod");
        public static string MasterData_CanNotDelete => ResourceManager.GetString("MasterData_CanNotDelete");
        public static string Mobile => ResourceManager.GetString("Mobile");
        public static string MovementReason => ResourceManager.GetString("MovementReason");
        public static string Name => ResourceManager.GetString("Name");
        public static string NewVal => ResourceManager.GetString("NewVal");
        public static string Number => ResourceManager.GetString("Number");
        public static string OldVal => ResourceManager.GetString("OldVal");
        public static string OU => ResourceManager.GetString("OU");
        public static string Phone => ResourceManager.GetString("Phone");
        public static string PreName => ResourceManager.GetString("PreName");
        public static string Property => ResourceManager.GetString("Property");
        public static string Remark => ResourceManager.GetString("Remark");
        public static string RoomType => ResourceManager.GetString("RoomType");
        public static string Search => ResourceManager.GetString("Search");
        public static string ServiceType => ResourceManager.GetString("ServiceType");
        public static string ServiceType_Description => ResourceManager.GetString("ServiceType_Description");
        public static string ShortName => ResourceManager.GetString("ShortName");
        public static string TermsName => ResourceManager.GetString("TermsName");
        public static string TermsOfPayment => ResourceManager.GetString("TermsOfPayment");
        public static string TermsText => ResourceManager.GetString("TermsText");
        public static string Title => ResourceManager.GetString("Title");
        public static string ToDateTime => ResourceManager.GetString("ToDateTime");
        public static string Unit_Days => ResourceManager.GetString("Unit_Days");
        public static string Unit_Hours => ResourceManager.GetString("Unit_Hours");
        public static string Unit_Minutes => ResourceManager.GetString("Unit_Minutes");
        public static string User => ResourceManager.GetString("User");
        public static string Username => ResourceManager.GetString("Username");
        public static string Vendor => ResourceManager.GetString("Vendor");
        public static string VendorName => ResourceManager.GetString("VendorName");
        public static string VendorNumber => ResourceManager.GetString("VendorNumber");
        public static string Zipcode => ResourceManager.GetString("Zipcode");
    }
}
