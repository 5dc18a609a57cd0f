/*
 * Flat snapshot of an item at disposal: identity texts, last placement, purchase and finance
 * figures, disposal details and change stamps. Placement and person fields such as LastRoom,
 * LastEmployee and EmployeeDisposed hold text, not keys, while FinanceTypeID and CompanyCodeID
 * stay nullable int keys. Every string starts empty, so unset text reads as empty rather than
 * null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DisposedObjectsIOModel
    {
        public int DisposedObjectsID { get; set; }
        public string ObjectType { get; set; } = string.Empty;
        public string InventoryNo { get; set; } = string.Empty;
        public string ObjectName { get; set; } = string.Empty;
        public string Model { get; set; } = string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
        public string Descr { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public string SerialNoChassis { get; set; } = string.Empty;
        public string Vendor { get; set; } = string.Empty;
        /// <summary>
        /// A plain bool, so a new record starts with ReceiptPrinted false.
        /// </summary>
        public bool ReceiptPrinted { get; set; }
        public string LastLocation { get; set; } = string.Empty;
        public string LastBuilding { get; set; } = string.Empty;
        public string LastFloor { get; set; } = string.Empty;
        public string LastDepartment { get; set; } = string.Empty;
        public string LastRoom { get; set; } = string.Empty;
        public string LastEmployee { get; set; } = string.Empty;
        public string LastUsage { get; set; } = string.Empty;
        /// <summary>
        /// Purchase figures are nullable; PurchasePrice is a decimal while TaxRate is a double, so
        /// combining them needs an explicit cast.
        /// </summary>
        public DateTime? PurchaseDate { get; set; }
        public int? FinanceTypeID { get; set; }
        public decimal? PurchasePrice { get; set; }
        public double? TaxRate { get; set; }
        /// <summary>
        /// DisposalDate is not nullable, unlike PurchaseDate and InvoiceDate, so an unset value
        /// reads DateTime.MinValue.
        /// </summary>
        public DateTime DisposalDate { get; set; }
        public string EmployeeDisposed { get; set; } = string.Empty;
        public string DisposalReason { get; set; } = string.Empty;
        public string Consumer { get; set; } = string.Empty;
        public string CommercialDescription { get; set; } = string.Empty;
        /// <summary>
        /// Both sums are nullable decimals carried as given; nothing here derives the taxed sum
        /// from the untaxed one or from TaxRate.
        /// </summary>
        public decimal? SumObjectBookCosts { get; set; }
        public decimal? SumObjectBookCostsWithTax { get; set; }
        public string CostCenter { get; set; } = string.Empty;
        public string CostUnit { get; set; } = string.Empty;
        public decimal? AssetValue { get; set; }
        public string InvoiceNo { get; set; } = string.Empty;
        public DateTime? InvoiceDate { get; set; }
        public string ExternalNo { get; set; } = string.Empty;
        public string AssetNo { get; set; } = string.Empty;
        public int? CompanyCodeID { get; set; }
        public string PurchaseProcessNumber { get; set; } = string.Empty;
        public string PurchaseOrderNumber { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
