namespace DRARIRA.AssetDesk.Protocol.Resources {
    public class ADProtocolRESX {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DRARIRA.AssetDesk.Protocol.Resources.ADProtocolRESX", typeof(ADProtocolRESX).Assembly);

        public static string Add => ResourceManager.GetString("Add");
        public static string Asset => ResourceManager.GetString("Asset");
        public static string ByDepartment => ResourceManager.GetString("ByDepartment");
        public static string ByEmployee => ResourceManager.GetString("ByEmployee");
        public static string CaptionDoReturnProtocol => ResourceManager.GetString("CaptionDoReturnProtocol");
        public static string CaptionReportHandover => ResourceManager.GetString("CaptionReportHandover");
        public static string CaptionReportReceipt => ResourceManager.GetString("CaptionReportReceipt");
        public static string CaptionReportReturn => ResourceManager.GetString("CaptionReportReturn");
        public static string CreateReceipt => ResourceManager.GetString("CreateReceipt");
        public static string Date => ResourceManager.GetString("Date");
        public static string DateHandover => ResourceManager.GetString("DateHandover");
        public static string DateReturn => ResourceManager.GetString("DateReturn");
        public static string Delete => ResourceManager.GetString("Delete");
        public static string Email => ResourceManager.GetString("Email");
        public static string FromDepartment => ResourceManager.GetString("FromDepartment");
        public static string FromEmployee => ResourceManager.GetString("FromEmployee");
        public static string FromGroup => ResourceManager.GetString("FromGroup");
        public static string FullPath => ResourceManager.GetString("FullPath");
        public static string Handover => ResourceManager.GetString("Handover");
        public static string Icon => ResourceManager.GetString("Icon");
        public static string InventoryNo => ResourceManager.GetString("InventoryNo");
        public static string IsPrinted => ResourceManager.GetString("IsPrinted");
        public static string LastUpdate => ResourceManager.GetString("LastUpdate");
        public static string Model => ResourceManager.GetString("Model");
        public static string MsgBoxCreateHandOverProtocolForEmployee => ResourceManager.GetString("MsgBoxCreateHandOverProtocolForEmployee");
        public static string MsgBoxCreateReturnProtocol => ResourceManager.GetString("MsgBoxCreateReturnProtocol");
        public static string MsgBoxDeleteHandoverReturnReceipt => ResourceManager.GetString("MsgBoxDeleteHandoverReturnReceipt");
        public static string MsgBoxDeleteHandoverReturnReceiptMulti => ResourceManager.GetString("MsgBoxDeleteHandoverReturnReceiptMulti");
        public static string MsgBoxHandoverSuccessful => ResourceManager.GetString("MsgBoxHandoverSuccessful");
        public static string MsgBoxNoProcolDocumentForDeviceTypes => ResourceManager.GetString("MsgBoxNoProcolDocumentForDeviceTypes");
        public static string MsgBoxReturnSuccessful => ResourceManager.GetString("MsgBoxReturnSuccessful");
        public static string Name => ResourceManager.GetString("Name");
        public static string Open => ResourceManager.GetString("Open");
        public static string OpenInTree => ResourceManager.GetString("OpenInTree");
        public static string OpenReceipt => ResourceManager.GetString("OpenReceipt");
        public static string ProcessCaption => ResourceManager.GetString("ProcessCaption");
        public static string ProcessCostCenter => ResourceManager.GetString("ProcessCostCenter");
        public static string ProcessDescription => ResourceManager.GetString("ProcessDescription");
        public static string ProcessNumber => ResourceManager.GetString("ProcessNumber");
        public static string ProtocolName => ResourceManager.GetString("ProtocolName");
        public static string Reason => ResourceManager.GetString("Reason");
        public static string Receipt => ResourceManager.GetString("Receipt");
        public static string Return => ResourceManager.GetString("Return");
        public static string SerialNo => ResourceManager.GetString("SerialNo");
        public static string SerialNoChassis => ResourceManager.GetString("SerialNoChassis");
        public static string StatusEmail_1 => ResourceManager.GetString("StatusEmail_1");
        public static string StatusEmail_2 => ResourceManager.GetString("StatusEmail_2");
        public static string StatusReceipt => ResourceManager.GetString("StatusReceipt");
        public static string StatusReceipt_0 => ResourceManager.GetString("StatusReceipt_0");
        public static string StatusReceipt_1 => ResourceManager.GetString("StatusReceipt_1");
        public static string StatusReceipt_2 => ResourceManager.GetString("StatusReceipt_2");
        public static string TargetType => ResourceManager.GetString("TargetType");
        public static string ToDepartment => ResourceManager.GetString("ToDepartment");
        public static string ToEmployee => ResourceManager.GetString("ToEmployee");
        public static string ToGroup => ResourceManager.GetString("ToGroup");
        public static string Type => ResourceManager.GetString("Type");
    }
}
