/*
 * Holds one IPv6 address of a network access entry, linked by both NWAccessID and DeviceID.
 * PrefixLength is nullable and starts null.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "NW_AccessIPAddressV6" 
    /// </summary>
    public class NWAccessIPAddressV6IOModel
    {
        public int NWAccessIPAddressV6ID { get; set; } = 0;
        public int NWAccessID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public string IPAddress { get; set; } = string.Empty;
        public int? PrefixLength { get; set; } = null;
    }
}
