namespace DRARIRA.AssetDesk.API.BLL.Resources {
    public class LocalizationRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.API.BLL.Resources.LocalizationRESX", typeof(LocalizationRESX).Assembly);

        public static string Dispose_Consumer => ResourceManager.GetString("Dispose_Consumer");
        public static string Dispose_DisposalDate => ResourceManager.GetString("Dispose_DisposalDate");
        public static string Dispose_DisposalReason => ResourceManager.GetString("Dispose_DisposalReason");
        public static string Dispose_EmployeeDisposed => ResourceManager.GetString("Dispose_EmployeeDisposed");
        public static string DuplicatePCServerSNMP => ResourceManager.GetString("DuplicatePCServerSNMP");
        public static string Login_passwordRequired => ResourceManager.GetString("Login_passwordRequired");
        public static string Login_usernameRequired => ResourceManager.GetString("Login_usernameRequired");
        public static string Without => ResourceManager.GetString("Without");
    }
}
