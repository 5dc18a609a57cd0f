namespace DRARIRA.AssetDesk.Contract.Resources {
    public class ADBudgetRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Contract.Resources.ADBudgetRESX", typeof(ADBudgetRESX).Assembly);

        public static string BudgetCaption => ResourceManager.GetString("BudgetCaption");
        public static string BudgetDescription => ResourceManager.GetString("BudgetDescription");
        public static string BudgetInvestmentNumber => ResourceManager.GetString("BudgetInvestmentNumber");
        public static string BudgetInvestNumber => ResourceManager.GetString("BudgetInvestNumber");
        public static string BudgetIsCostsReserved => ResourceManager.GetString("BudgetIsCostsReserved");
        public static string BudgetOrderNumber => ResourceManager.GetString("BudgetOrderNumber");
        public static string BudgetOrderNumberCurrent => ResourceManager.GetString("BudgetOrderNumberCurrent");
        public static string BudgetValue => ResourceManager.GetString("BudgetValue");
    }
}
