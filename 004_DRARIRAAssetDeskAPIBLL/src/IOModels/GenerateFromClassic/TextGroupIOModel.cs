/*
 * Holds one text group's name and last-change details. ClassType links it to the TextGroup type.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(TextGroup))]
    public class TextGroupIOModel
    {
        #region "Public Properties"

        public int TextGroupID { get; set; }

        public string GroupName { get; set; } = string.Empty;

        /// <summary>
        /// Unset, this is DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; } = string.Empty;

        public string LastUpdateLogOnUser { get; set; } = string.Empty;

        #endregion "Public Properties"
    }
}
