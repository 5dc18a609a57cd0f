/*
 * Holds one history entry per device and product catalog item, with an optional previous catalog
 * ID, a status code and a check date.
 */
using DRARIRA.AssetDesk.API.Model;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWHistorieIOModel
{
    public int SWHistorieID { get; set; }
    public int DeviceID { get; set; }
    public int SWProductCatalogID { get; set; }
    public int? SWProductCatalogOldID { get; set; }
    public int HistorieStatus { get; set; }
    public DateTime? Checkdate { get; set; }
}
