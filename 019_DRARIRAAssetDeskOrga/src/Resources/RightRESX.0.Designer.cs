namespace DRARIRA.AssetDesk.Orga.Resources {
    public partial class RightRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Orga.Resources.RightRESX", typeof(RightRESX).Assembly);

        public static string AvailableGroups => ResourceManager.GetString("AvailableGroups", resourceCulture);
        public static string Caption => ResourceManager.GetString("Caption", resourceCulture);
        public static string CompanyCode => ResourceManager.GetString("CompanyCode", resourceCulture);
        public static string CompanyCodes => ResourceManager.GetString("CompanyCodes", resourceCulture);
        public static string ContractNumber => ResourceManager.GetString("ContractNumber", resourceCulture);
        public static string Groups => ResourceManager.GetString("Groups", resourceCulture);
        public static string InternalNumber => ResourceManager.GetString("InternalNumber", resourceCulture);
    }
}
