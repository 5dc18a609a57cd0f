namespace DRARIRA.AssetDesk.PdfViewer.Resources {
    public class ADPdfViewerRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.PdfViewer.Resources.ADPdfViewerRESX", typeof(ADPdfViewerRESX).Assembly);

        public static string PdfViewerPreview => ResourceManager.GetString("PdfViewerPreview");
    }
}
