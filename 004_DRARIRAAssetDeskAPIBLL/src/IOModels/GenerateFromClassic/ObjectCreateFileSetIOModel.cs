/*
 * Describes a file-creation setting: an optional creation type, a file name and path, user and
 * password strings for that path, the file content, a link flag, and update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectCreateFileSetIOModel
    {
        public long ObjectCreateFileSetID { get; set; }
        public int? TypeOfCreation { get; set; }
        public string FileName { get; set; } = string.Empty;
        public string FilePathName { get; set; } = string.Empty;
        public string FilePathUser { get; set; } = string.Empty;
        public string FilePathPassword { get; set; } = string.Empty;
        /// <summary>
        /// FileContent has no initializer, so unlike the other strings it is null on a new
        /// instance.
        /// </summary>
        public string FileContent { get; set; }
        public bool LinkFileBehindObject { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
