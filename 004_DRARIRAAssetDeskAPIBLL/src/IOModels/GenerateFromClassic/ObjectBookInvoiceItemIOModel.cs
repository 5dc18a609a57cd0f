/*
 * Describes one line of an object book invoice. It links to the invoice and to the object book
 * entry by ID and carries quantity, unit, unit price, costs, dates and display strings.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectBookInvoiceItemIOModel
    {
        public int ObjectBookInvoiceItemID { get; set; }
        public int ObjectBookInvoiceID { get; set; }
        public int ObjectBookID { get; set; }
        public string ServiceType { get; set; } = string.Empty;
        public int? ServiceTypeRefType { get; set; }
        public double? Quantity { get; set; }
        public int? UnitID { get; set; }
        public decimal? UnitPrice { get; set; }
        /// <summary>
        /// Costs is stored as given and is not computed from Quantity and UnitPrice here.
        /// </summary>
        public decimal? Costs { get; set; }
        public DateTime? DateInvoice { get; set; }
        public DateTime? DateService { get; set; }
        public string Employee { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string CostCenter { get; set; } = string.Empty;
    }
}
