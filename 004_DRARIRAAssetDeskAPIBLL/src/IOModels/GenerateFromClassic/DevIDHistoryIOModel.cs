/*
 * Holds one old and one new name-and-domain pair under DevSubstituteID, plus who made the last
 * change. Every string starts empty, so a new instance has no null text until one is assigned.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DevIDHistoryIOModel
    {
        public int DevIDHistoryID { get; set; }
        public int DevSubstituteID { get; set; }
        public string OldName { get; set; } = string.Empty;
        public string OldDomain { get; set; } = string.Empty;
        public string NewName { get; set; } = string.Empty;
        public string NewDomain { get; set; } = string.Empty;
        /// <summary>
        /// Unlike most LastUpdate fields in these models, this one is nullable, so an unset record
        /// reads null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;

    }
}
