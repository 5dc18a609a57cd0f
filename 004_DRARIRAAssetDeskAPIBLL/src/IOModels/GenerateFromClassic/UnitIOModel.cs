/*
 * Holds one unit's name, an optional RefType and last-change details. ClassType links it to the
 * Unit type.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(Unit))]
    public class UnitIOModel
    {
        #region "Public Properties"

        public int UnitID { get; set; }

        public string UnitName { get; set; } = string.Empty;

        /// <summary>
        /// Nullable. Its values are not interpreted in this class.
        /// </summary>
        public int? RefType { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; } = string.Empty;

        public string LastUpdateLogOnUser { get; set; } = string.Empty;

        #endregion "Public Properties"
    }
}
