namespace DRARIRA.AssetDesk.Controls.Resources {
    public class IOModelAttributeRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Controls.Resources.IOModelAttributeRESX", typeof(IOModelAttributeRESX).Assembly);
    }
}
