namespace DRARIRA.Controls.EnumClasses;

/// <summary>Grid layouts (GridUISettingID) by name.</summary>
public enum UIFrameworkElementIDList
{
    GRI_HandoverProtocolReport = 502,
}

/// <summary>Rights (RightAssetDesk ids) of the business logic: the handover/return receipts are the receipts right 327.</summary>
public enum BusinessLogicRightIDList
{
    UMA_BSL_HandoverReturnReceipt_CanAdd = 327,
    UMA_BSL_HandoverReturnReceipt_CanDelete = 327,
}

/// <summary>Receipt and e-mail statuses of a handover/return receipt: 0 uploaded without a protocol, 1 not signed,
/// 2 signed; e-mail 1 sent, 2 answered.</summary>
public static class StatusReceiptList
{
    public const int StatusReceipt_0 = 0;
    public const int StatusReceipt_1 = 1;
    public const int StatusReceipt_2 = 2;
    public const int StatusEmail_1 = 1;
    public const int StatusEmail_2 = 2;
}
