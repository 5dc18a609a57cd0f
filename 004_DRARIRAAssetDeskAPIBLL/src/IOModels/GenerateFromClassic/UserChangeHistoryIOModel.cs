/*
 * Records one change event. It holds the referenced object by RefType and RefID, the EventType,
 * the field Name and ID value, the old and new values, and who made the change and when.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserChangeHistory))]
    public class UserChangeHistoryIOModel
    {
        #region "Public Properties"

        public int UserChangeHistoryID { get; set; }

        public int RefType { get; set; }

        public long RefID { get; set; }

        public int EventType { get; set; }

        public string Name { get; set; } = string.Empty;

        public string IDValue { get; set; } = string.Empty;

        /// <summary>
        /// Old and new values are kept as strings and default to empty.
        /// </summary>
        public string OldValue { get; set; } = string.Empty;

        public string NewValue { get; set; } = string.Empty;

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; } = string.Empty;

        public string LastUpdateLogOnUser { get; set; } = string.Empty;

        #endregion "Public Properties"
    }
}
