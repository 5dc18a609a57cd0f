/*
 * Maps a FormTypeID to a Directory string, with change stamps; nothing here checks the path.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class FormDirIOModel
    {
        public int FormDirID { get; set; }
        public int FormTypeID { get; set; }
        public string Directory { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
