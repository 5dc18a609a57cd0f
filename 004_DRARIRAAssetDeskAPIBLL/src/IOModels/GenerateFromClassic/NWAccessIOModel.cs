/*
 * Holds one network access row of a device as a settable data object with no logic. DHCP, DNS,
 * WINS and gateway details are all stored as text, including DHCPEnabled and the lease times.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "NW_Access" 
    /// </summary>
    public class NWAccessIOModel
    {
        public int NWAccessID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public string MACAddress { get; set; } = string.Empty;
        /// <summary>
        /// Starts as null, not empty, unlike every other text field in this class, so readers must
        /// handle null.
        /// </summary>
        public string DHCPClassID { get; set; } = null;
        public string DNSHost { get; set; } = string.Empty;
        public string DNSDomain { get; set; } = string.Empty;
        public string WINS1 { get; set; } = string.Empty;
        public string WINS2 { get; set; } = string.Empty;
        public string Gateway { get; set; } = string.Empty;
        public string Descr { get; set; } = string.Empty;
        public string DHCPEnabled { get; set; } = string.Empty;
        public string DHCPLeaseExpires { get; set; } = string.Empty;
        public string DHCPLeaseObtained { get; set; } = string.Empty;
        public string DHCPServer { get; set; } = string.Empty;
        public string NodeType { get; set; } = string.Empty;
        /// <summary>
        /// Both lists are single strings, and no separator is defined in this class.
        /// </summary>
        public string DNSSuffixlist { get; set; } = string.Empty;
        public string DNSServerlist { get; set; } = string.Empty;
    }

}
