/*
 * Holds one location row as a settable data object with no logic. Every text field starts empty,
 * including FullName, which is a separate settable property and is not built from the name fields
 * here.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "Lcs_Locations" 
    /// </summary>
    public class LocationIOModel
    {
        public int LocationID { get; set; } = 0;
        public string LocationName { get; set; } = string.Empty;
        public string Name1 { get; set; } = string.Empty;
        public string Name2 { get; set; } = string.Empty;
        public string Mandator { get; set; } = string.Empty;
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string FullName { get; set; } = string.Empty;
    }
}
