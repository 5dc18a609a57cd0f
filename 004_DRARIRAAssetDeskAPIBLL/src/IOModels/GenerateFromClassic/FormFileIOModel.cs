/*
 * Names a file for a FormTypeID, with an optional description, a not-in-use flag and change
 * stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class FormFileIOModel
    {
        public int FormFileID { get; set; }
        public int FormTypeID { get; set; }
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// Declared nullable yet starts empty; null appears only if it is set.
        /// </summary>
        public string? Description { get; set; } = string.Empty;
        public bool? IsNotInUse { get; set; } = false;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
