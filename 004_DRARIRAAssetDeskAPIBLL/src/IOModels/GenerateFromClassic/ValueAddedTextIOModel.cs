/*
 * Holds one value-added text entry with an int value and an IsDefault flag that starts false, plus
 * last-change details. ClassType links it to ValueAddedText.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(ValueAddedText))]
    public class ValueAddedTextIOModel
    {
        #region "Public Properties"

        public int ValueAddedTextID { get; set; }

        public int ValueAddedTextValue { get; set; }

        public bool? IsDefault { get; set; } = false;

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; } = string.Empty;

        public string LastUpdateLogOnUser { get; set; } = string.Empty;

        #endregion "Public Properties"
    }
}
