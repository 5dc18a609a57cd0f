namespace DRARIRA.Controls.Resources {
    /// <summary>The texts of the base controls.</summary>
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
        public static string New => ResourceManager.GetString("New");
        public static string Edit => ResourceManager.GetString("Edit");
        public static string OpenTree => ResourceManager.GetString("OpenTree");
        public static string Save => ResourceManager.GetString("Save");
        public static string Cancel => ResourceManager.GetString("Cancel");
        public static string Error => ResourceManager.GetString("Error");
        public static string Warning => ResourceManager.GetString("Warning");
        public static string DataChangedTitle => ResourceManager.GetString("DataChangedTitle");
        public static string DataChangedText => ResourceManager.GetString("DataChangedText");
        public static string DiscardChanges => ResourceManager.GetString("DiscardChanges");
        public static string BackToEdit => ResourceManager.GetString("BackToEdit");
        public static string Saved => ResourceManager.GetString("Saved");
        public static string Deleted => ResourceManager.GetString("Deleted");
        public static string Loading => ResourceManager.GetString("Loading");
    }
}
