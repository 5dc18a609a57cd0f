namespace DRARIRA.Controls.Classes;

/// <summary>Codes of the contract and document module.</summary>
public static class DRARIRAEnumModule
{
    /// <summary>The kinds of document a row can be referenced by.</summary>
    public enum KontraktviewConnectedNodesTypes
    {
        Contract = 1,
        PurchaseOffer = 2,
        PurchaseOrder = 3,
        SaleOffer = 4,
        SaleOrder = 5,
        SaleInvoice = 6,
        SaleInvoiceRevision = 7,
        SaleCredit = 8,
    }

    public enum KontraktviewErrorCode
    {
        Action_noAuthentication = 401,
    }
}
