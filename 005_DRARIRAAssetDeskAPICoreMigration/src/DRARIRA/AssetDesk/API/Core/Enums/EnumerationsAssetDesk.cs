namespace DRARIRA.AssetDesk.API.Core.Enums;

public static class EnumerationsAssetDesk
{
    /// <summary>The rights (RightAssetDesk ids) of the handover report's actions: returning and receipts are the protocol
    /// right 281 that the handover process checks; opening a receipt is the receipts right 327 of the employee's tab.</summary>
    public static class RightBase
    {
        public const int ReportProtocol_DoReturnProtocol = 281;
        public const int ReportProtocol_CreateReceipt = 281;
        public const int ReportProtocol_OpenReceipt = 327;
    }

    /// <summary>A protocol's receipt status (ObjectHandoverProtocolReceipt.StatusReceipt): 1 not signed, 2 signed.</summary>
    public enum ReceiptStatus : byte
    {
        Draft = 1,
        Complite = 2,
    }

    /// <summary>A receipt's e-mail status (ObjectHandoverProtocolReceipt.StatusEmail): 1 sent, 2 answered.</summary>
    public enum EmailStatus
    {
        Sent = 1,
        Received = 2,
    }
}
