/*
 * Stores a process file path under an integer ID; the path starts empty.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ApplicationMeteringFilePathIOModel
{
    public int ApplicationMeteringFilePathID { get; set; }
    public string ProcessFilePath { get; set; } = string.Empty;
}
