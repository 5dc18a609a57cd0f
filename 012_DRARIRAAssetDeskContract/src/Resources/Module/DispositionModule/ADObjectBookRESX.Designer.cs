namespace DRARIRA.AssetDesk.Contract.Resources.Module.DispositionModule {
    public class ADObjectBookRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Contract.Resources.Module.DispositionModule.ADObjectBookRESX", typeof(ADObjectBookRESX).Assembly);

        public static string Costs => ResourceManager.GetString("Costs");
        public static string CostsReserved => ResourceManager.GetString("CostsReserved");
        public static string DateService => ResourceManager.GetString("DateService");
        public static string Description => ResourceManager.GetString("Description");
        public static string EndService => ResourceManager.GetString("EndService");
        public static string Revenues => ResourceManager.GetString("Revenues");
        public static string RevenuesReserved => ResourceManager.GetString("RevenuesReserved");
        public static string StartService => ResourceManager.GetString("StartService");
        public static string TaxRate => ResourceManager.GetString("TaxRate");
        public static string VATExemptionRate => ResourceManager.GetString("VATExemptionRate");
        public static string WithoutVAT => ResourceManager.GetString("WithoutVAT");
        public static string WithVAT => ResourceManager.GetString("WithVAT");
    }
}
