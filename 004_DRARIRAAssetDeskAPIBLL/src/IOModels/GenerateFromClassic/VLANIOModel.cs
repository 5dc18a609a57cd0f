/*
 * Holds one VLAN: a long key, a separate string ID, a name, an IP address and a suffix, plus
 * last-change details.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(VLAN))]
    public class VLANIOModel
    {
        #region "Public Properties"

        public long VLANID { get; set; }

        /// <summary>
        /// Has no initializer, so unlike the other strings it starts null.
        /// </summary>
        public string ID { get; set; }

        public string Name { get; set; } = string.Empty;

        public string IPAddress { get; set; } = string.Empty;

        public string Suffix { get; set; } = string.Empty;

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; } = string.Empty;

        public string LastUpdateLogOnUser { get; set; } = string.Empty;

        #endregion "Public Properties"
    }
}
