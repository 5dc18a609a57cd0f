namespace DRARIRA.AssetDesk.License.Resources {
    public class ADLicenseRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.License.Resources.ADLicenseRESX", typeof(ADLicenseRESX).Assembly);

        public static string LicenseExpired => ResourceManager.GetString("LicenseExpired");
        public static string LicenseVersionInvalid => ResourceManager.GetString("LicenseVersionInvalid");
    }
}
