namespace DRARIRA.Controls.Resources {
    public class DRARIRAControlsRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.Controls.Resources.DRARIRAControlsRESX", typeof(DRARIRAControlsRESX).Assembly);

        public static string AutoFitColumns => ResourceManager.GetString("AutoFitColumns");
        public static string CaptionColumnChooser => ResourceManager.GetString("CaptionColumnChooser");
        public static string CaptionCount => ResourceManager.GetString("CaptionCount");
        public static string Delete => ResourceManager.GetString("Delete");
        public static string DeleteConfirmation => ResourceManager.GetString("DeleteConfirmation");
        public static string ResetLayout => ResourceManager.GetString("ResetLayout");
    }
}
