namespace DRARIRA.AssetDesk.Printing.Resources {
    public class ADPrintingRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Printing.Resources.ADPrintingRESX", typeof(ADPrintingRESX).Assembly);

        public static string Cancel => ResourceManager.GetString("Cancel");
        public static string LabelType => ResourceManager.GetString("LabelType");
        public static string Loading => ResourceManager.GetString("Loading");
        public static string MsgBoxLabelFileNotFound => ResourceManager.GetString("MsgBoxLabelFileNotFound");
        public static string MsgBoxMissingHandoverReturnReceiptPath => ResourceManager.GetString("MsgBoxMissingHandoverReturnReceiptPath");
        public static string MsgBoxSaveHandOverReturnReceipt => ResourceManager.GetString("MsgBoxSaveHandOverReturnReceipt");
        public static string MsgReceiptCreatedSuccessfully => ResourceManager.GetString("MsgReceiptCreatedSuccessfully");
        public static string PDFFileNameHandoverProtocol => ResourceManager.GetString("PDFFileNameHandoverProtocol");
        public static string PDFFileNameReturnProtocol => ResourceManager.GetString("PDFFileNameReturnProtocol");
        public static string PrintPreview => ResourceManager.GetString("PrintPreview");
        public static string PrintSubordinates => ResourceManager.GetString("PrintSubordinates");
        public static string SelectLabel_Placeholder => ResourceManager.GetString("SelectLabel_Placeholder");
        public static string SelectLabelTemplateHeader => ResourceManager.GetString("SelectLabelTemplateHeader");
        public static string SelectTemplate_Description => ResourceManager.GetString("SelectTemplate_Description");
        public static string SelectTemplate_Placeholder => ResourceManager.GetString("SelectTemplate_Placeholder");
        public static string SelectTemplateHeader => ResourceManager.GetString("SelectTemplateHeader");
        public static string SelectTemplateHeaderForAssetType => ResourceManager.GetString("SelectTemplateHeaderForAssetType");
    }
}
