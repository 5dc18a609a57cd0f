namespace DRARIRA.AssetDesk.Contract.Resources {
    public class ADLicenseRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX", typeof(ADLicenseRESX).Assembly);

        public static string AllocationPeriod => ResourceManager.GetString("AllocationPeriod");
        public static string Bought => ResourceManager.GetString("Bought");
        public static string CatalogNumber => ResourceManager.GetString("CatalogNumber");
        public static string Category => ResourceManager.GetString("Category");
        public static string DeliveryNote => ResourceManager.GetString("DeliveryNote");
        public static string Department => ResourceManager.GetString("Department");
        public static string Description => ResourceManager.GetString("Description");
        public static string ExtOrderNumber => ResourceManager.GetString("ExtOrderNumber");
        public static string InventoryNo => ResourceManager.GetString("InventoryNo");
        public static string InvoiceDate => ResourceManager.GetString("InvoiceDate");
        public static string InvoiceNumber => ResourceManager.GetString("InvoiceNumber");
        public static string IsActivated => ResourceManager.GetString("IsActivated");
        public static string IsLicenseRequired => ResourceManager.GetString("IsLicenseRequired");
        public static string Language => ResourceManager.GetString("Language");
        public static string LastUpdate => ResourceManager.GetString("LastUpdate");
        public static string LicenseGroup => ResourceManager.GetString("LicenseGroup");
        public static string LicenseKey => ResourceManager.GetString("LicenseKey");
        public static string LicenseRule_IsAutoallocate => ResourceManager.GetString("LicenseRule_IsAutoallocate");
        public static string LicenseRule_IsAutoAllocateByCompanyCode => ResourceManager.GetString("LicenseRule_IsAutoAllocateByCompanyCode");
        public static string LicenseRule_IsAutoallocateToolTip => ResourceManager.GetString("LicenseRule_IsAutoallocateToolTip");
        public static string LicenseRule_IsBackupLicense => ResourceManager.GetString("LicenseRule_IsBackupLicense");
        public static string LicenseRule_IsBackupLicenseToolTip => ResourceManager.GetString("LicenseRule_IsBackupLicenseToolTip");
        public static string LicenseRule_IsBundleDowngrade => ResourceManager.GetString("LicenseRule_IsBundleDowngrade");
        public static string LicenseRule_IsBundleDowngradeToolTip => ResourceManager.GetString("LicenseRule_IsBundleDowngradeToolTip");
        public static string LicenseRule_IsOEMLicense => ResourceManager.GetString("LicenseRule_IsOEMLicense");
        public static string LicenseRule_IsOEMLicenseToolTip => ResourceManager.GetString("LicenseRule_IsOEMLicenseToolTip");
        public static string LicenseRule_IsSecondaryUseRight => ResourceManager.GetString("LicenseRule_IsSecondaryUseRight");
        public static string LicenseRule_IsSecondaryUseRightToolTip => ResourceManager.GetString("LicenseRule_IsSecondaryUseRightToolTip");
        public static string LicenseRule_IsServerDataCenter => ResourceManager.GetString("LicenseRule_IsServerDataCenter");
        public static string LicenseRule_IsServerDataCenterToolTip => ResourceManager.GetString("LicenseRule_IsServerDataCenterToolTip");
        public static string LicenseRule_IsServerStandard => ResourceManager.GetString("LicenseRule_IsServerStandard");
        public static string LicenseRule_IsServerStandardToolTip => ResourceManager.GetString("LicenseRule_IsServerStandardToolTip");
        public static string LicenseRule_IsTestLicense => ResourceManager.GetString("LicenseRule_IsTestLicense");
        public static string LicenseRule_IsTestLicenseToolTip => ResourceManager.GetString("LicenseRule_IsTestLicenseToolTip");
        public static string LicenseRule_IsUnlimitedLicense => ResourceManager.GetString("LicenseRule_IsUnlimitedLicense");
        public static string LicenseRule_IsUnlimitedLicenseToolTip => ResourceManager.GetString("LicenseRule_IsUnlimitedLicenseToolTip");
        public static string LicenseRule_IsUpgrade => ResourceManager.GetString("LicenseRule_IsUpgrade");
        public static string LicenseRule_IsUpgradeToolTip => ResourceManager.GetString("LicenseRule_IsUpgradeToolTip");
        public static string Manufacturer => ResourceManager.GetString("Manufacturer");
        public static string Metric => ResourceManager.GetString("Metric");
        public static string Name => ResourceManager.GetString("Name");
        public static string OrderNumber => ResourceManager.GetString("OrderNumber");
        public static string PurchaseDate => ResourceManager.GetString("PurchaseDate");
        public static string RegionName => ResourceManager.GetString("RegionName");
        public static string Responsible => ResourceManager.GetString("Responsible");
        public static string Setupmedia => ResourceManager.GetString("Setupmedia");
        public static string SupportTo => ResourceManager.GetString("SupportTo");
        public static string SWValue => ResourceManager.GetString("SWValue");
        public static string SWValueWithTax => ResourceManager.GetString("SWValueWithTax");
        public static string TaxRate => ResourceManager.GetString("TaxRate");
        public static string Usable => ResourceManager.GetString("Usable");
        public static string Used => ResourceManager.GetString("Used");
        public static string Vendor => ResourceManager.GetString("Vendor");
        public static string Version => ResourceManager.GetString("Version");
    }
}
