/*
 * Versioned record with two binary blobs that start as the shared zero-length array rather than
 * null. It also holds a parameter string that starts null and an active flag that starts true.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADW_BotRAGModelIOModel
{
    public int ADW_BotRAGModelID { get; set; }
    public string VersionName { get; set; } = string.Empty;
    public byte[] ModelBlob { get; set; } = Array.Empty<byte>();
    public byte[] SchemaBlob { get; set; } = Array.Empty<byte>();
    public string ModelParameters { get; set; }
    public DateTime? DateCreated { get; set; }
    public bool? IsActive { get; set; } = true;
}
