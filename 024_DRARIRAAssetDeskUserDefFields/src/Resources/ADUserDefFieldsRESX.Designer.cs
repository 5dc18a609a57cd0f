namespace DRARIRA.AssetDesk.UserDefFields.Resources {
    public class ADUserDefFieldsRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.UserDefFields.Resources.ADUserDefFieldsRESX", typeof(ADUserDefFieldsRESX).Assembly);

        public static string Cancel => ResourceManager.GetString("Cancel");
        public static string Edit => ResourceManager.GetString("Edit");
        public static string Save => ResourceManager.GetString("Save");
        public static string TabCommon => ResourceManager.GetString("TabCommon");
        public static string TableType_UserDefInfosAbstractObject => ResourceManager.GetString("TableType_UserDefInfosAbstractObject");
        public static string TableType_UserDefInfosChattel => ResourceManager.GetString("TableType_UserDefInfosChattel");
        public static string TableType_UserDefInfosDevice => ResourceManager.GetString("TableType_UserDefInfosDevice");
        public static string TableType_UserDefInfosGeneral => ResourceManager.GetString("TableType_UserDefInfosGeneral");
    }
}
