/*
 * Response model for one form file record, carrying its IDs, name, descriptions and directory
 * together with a list of FormFileIOModel entries.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class FormFileResponseModel
    {
        public int FormFileID { get; set; }
        public int FormTypeID { get; set; }
        public string FileName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string FileDescriptionForDisplay { get; set; } = string.Empty;
        /// <summary>
        /// Starts as null, unlike the empty-string defaults of the strings above.
        /// </summary>
        public List<FormFileIOModel> FormFiles { get; set; } = null!;
        public string Directory { get; set; } = null!;
    }
}
