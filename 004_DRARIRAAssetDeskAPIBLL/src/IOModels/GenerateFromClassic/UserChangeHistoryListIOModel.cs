/*
 * List entry for a change history: the object's ID and name, its history type and event type, with
 * the current and pre-change data.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserChangeHistory))]
    public class UserChangeHistoryListIOModel
    {
        public long RefID { get; set; }

        public string RefName { get; set; } = string.Empty;

        public TypeOfUserChangeHistory TypeOfUserChangeHistory { get; set; }

        /// <summary>
        /// Typed as object, so any shape can be stored and callers must cast it.
        /// </summary>
        public object CurrentData { get; set; }

        public object BeforChangeData { get; set; }

        public TypeOfUserChangeHistoryHistoryEventType Type { get; set; }
    }
}
