/*
 * Text entry with a purpose label and a byte array of features. Features starts as an empty array,
 * IsActive as true, and DateAdded as DateTime.MinValue.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADW_BotTextAndVectorIOModel
{
    public long ADW_BotTextAndVectorID { get; set; }
    public string TextContent { get; set; } = string.Empty;
    public DateTime DateAdded { get; set; }
    public string Purpose { get; set; } = string.Empty;
    public byte[] Features { get; set; } = Array.Empty<byte>();
    public bool IsActive { get; set; } = true;
}
