/*
 * Holds one job entry that refers to a source and a target log group, as a settable data object
 * with no logic. A new instance is unprocessed, with no ProcessedAt time and an empty LastError.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "LogGroupJobs" 
    /// </summary>
    public class LogGroupJobIOModel
    {
        public long LogGroupJobID { get; set; } = 0;
        public int LogGroupID { get; set; } = 0;
        public int TargetLogGroupID { get; set; } = 0;
        public string HistoryDescription { get; set; } = string.Empty;
        public DateTime CreateDate { get; set; }
        public string CreateUser { get; set; } = string.Empty;
        public string CreateLogOnUser { get; set; } = string.Empty;
        public bool Processed { get; set; } = false;
        public DateTime? ProcessedAt { get; set; } = null;
        public string LastError { get; set; } = string.Empty;
    }
}
