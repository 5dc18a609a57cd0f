/*
 * Maps a monitor manufacturer id to its description. ManufacturerID is text that starts as null,
 * not empty.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_MonManufact" 
    /// </summary>
    public class HWMonManufactIOModel
    {
        public int HWMonManufactID { get; set; } = 0;
        public string ManufacturerID { get; set; } = null;
        public string Description { get; set; } = string.Empty;
    }
}
