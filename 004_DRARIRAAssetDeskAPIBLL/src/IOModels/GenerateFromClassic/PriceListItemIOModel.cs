/*
 * Describes one price list item tied to a price list and a service type. It holds a required
 * calculation type, an optional unit price, tax rate and total markup, number and name strings,
 * and update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PriceListItemIOModel
    {
        public int PriceListItemID { get; set; }
        public int PriceListID { get; set; }
        public int ServiceTypeID { get; set; }
        public int CalcType { get; set; }
        public decimal? UnitPriceValue { get; set; }
        public double? TaxRate { get; set; }
        public decimal? TotalPriceMarkup { get; set; }
        public string PriceListItemNumber { get; set; } = string.Empty;
        public string PriceListItemName { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
