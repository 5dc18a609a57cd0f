namespace DRARIRA.AssetDesk.Options.Resources {
    public class ADOptionsRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Options.Resources.ADOptionsRESX", typeof(ADOptionsRESX).Assembly);

        public static string ActiveDirectoryConnection => ResourceManager.GetString("ActiveDirectoryConnection");
        public static string ADConnectionFailed => ResourceManager.GetString("ADConnectionFailed");
        public static string ADConnectionOK => ResourceManager.GetString("ADConnectionOK");
        public static string Address => ResourceManager.GetString("Address");
        public static string ADPassword => ResourceManager.GetString("ADPassword");
        public static string AppCommercialData => ResourceManager.GetString("AppCommercialData");
        public static string AppCommercialData_Default => ResourceManager.GetString("AppCommercialData_Default");
        public static string AppDocument => ResourceManager.GetString("AppDocument");
        public static string AppHandoverReturn => ResourceManager.GetString("AppHandoverReturn");
        public static string ApplyToRequireAudit => ResourceManager.GetString("ApplyToRequireAudit");
        public static string BotActive => ResourceManager.GetString("BotActive");
        public static string BotAddress => ResourceManager.GetString("BotAddress");
        public static string BotConnection => ResourceManager.GetString("BotConnection");
        public static string BotLLM => ResourceManager.GetString("BotLLM");
        public static string BotProxySetting => ResourceManager.GetString("BotProxySetting");
        public static string BotServerBasicAuth => ResourceManager.GetString("BotServerBasicAuth");
        public static string Cancel => ResourceManager.GetString("Cancel");
        public static string ChangeHistory => ResourceManager.GetString("ChangeHistory");
        public static string Connection => ResourceManager.GetString("Connection");
        public static string Country => ResourceManager.GetString("Country");
        public static string Currency => ResourceManager.GetString("Currency");
        public static string Document_LoginDescription => ResourceManager.GetString("Document_LoginDescription");
        public static string Document_PathDescription => ResourceManager.GetString("Document_PathDescription");
        public static string DocumentAllocation => ResourceManager.GetString("DocumentAllocation");
        public static string DocumentLoginInfo => ResourceManager.GetString("DocumentLoginInfo");
        public static string DocumentPath => ResourceManager.GetString("DocumentPath");
        public static string Domain => ResourceManager.GetString("Domain");
        public static string DomainController => ResourceManager.GetString("DomainController");
        public static string Edit => ResourceManager.GetString("Edit");
        public static string EditConnection => ResourceManager.GetString("EditConnection");
        public static string EnableContract => ResourceManager.GetString("EnableContract");
        public static string EnableObj => ResourceManager.GetString("EnableObj");
        public static string GroupMoveReason => ResourceManager.GetString("GroupMoveReason");
        public static string GroupMoves => ResourceManager.GetString("GroupMoves");
        public static string HandoverReturn_LoginTip => ResourceManager.GetString("HandoverReturn_LoginTip");
        public static string HandoverReturn_LogOnDescription => ResourceManager.GetString("HandoverReturn_LogOnDescription");
        public static string HandoverReturn_PathDescription => ResourceManager.GetString("HandoverReturn_PathDescription");
        public static string HandoverReturnHeaderLoginInfo => ResourceManager.GetString("HandoverReturnHeaderLoginInfo");
        public static string HistoryGeneral => ResourceManager.GetString("HistoryGeneral");
        public static string InventoryDateAge => ResourceManager.GetString("InventoryDateAge");
        public static string IsImpersonation => ResourceManager.GetString("IsImpersonation");
        public static string LastScan => ResourceManager.GetString("LastScan");
        public static string LifecyclePerformance => ResourceManager.GetString("LifecyclePerformance");
        public static string ManualProxy => ResourceManager.GetString("ManualProxy");
        public static string Months => ResourceManager.GetString("Months");
        public static string MoveHistory => ResourceManager.GetString("MoveHistory");
        public static string NewConnection => ResourceManager.GetString("NewConnection");
        public static string NoProxy => ResourceManager.GetString("NoProxy");
        public static string OK => ResourceManager.GetString("OK");
        public static string Password => ResourceManager.GetString("Password");
        public static string ReceiptPath => ResourceManager.GetString("ReceiptPath");
        public static string RequiresAudit => ResourceManager.GetString("RequiresAudit");
        public static string RequiresInventory => ResourceManager.GetString("RequiresInventory");
        public static string Save => ResourceManager.GetString("Save");
        public static string SaveAfterSignature => ResourceManager.GetString("SaveAfterSignature");
        public static string StandardProxy => ResourceManager.GetString("StandardProxy");
        public static string TestConnection => ResourceManager.GetString("TestConnection");
        public static string User => ResourceManager.GetString("User");
        public static string Username => ResourceManager.GetString("Username");
        public static string UseSSLConnection => ResourceManager.GetString("UseSSLConnection");
        public static string UseWinAuth => ResourceManager.GetString("UseWinAuth");
        public static string UseWinLogon => ResourceManager.GetString("UseWinLogon");
        public static string ValidateSettingsError => ResourceManager.GetString("ValidateSettingsError");
        public static string ValidateSettingsRunning => ResourceManager.GetString("ValidateSettingsRunning");
        public static string ValidateSettingsSuccess => ResourceManager.GetString("ValidateSettingsSuccess");
        public static string Weeks => ResourceManager.GetString("Weeks");
    }
}
