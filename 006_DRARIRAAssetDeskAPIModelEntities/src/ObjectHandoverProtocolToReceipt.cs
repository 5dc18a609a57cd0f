/*
 * Join row linking one ObjectHandoverProtocol to one ObjectHandoverProtocolReceipt, so a protocol
 * can have several receipts and a receipt can belong to several protocols.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectHandoverProtocolToReceipt : IEntity
{
    public ObjectHandoverProtocolToReceipt()
    {
    }

    [Key]
    public long ObjectHandoverProtocolToReceiptID { get; set; }
    public int ObjectHandoverProtocolID { get; set; }
    /// <summary>
    /// This ID is long while the protocol ID is int, matching each side's key type.
    /// </summary>
    public long ObjectHandoverProtocolReceiptID { get; set; }

    public virtual ObjectHandoverProtocol ObjectHandoverProtocol { get; set; } = null!;
    public virtual ObjectHandoverProtocolReceipt ObjectHandoverProtocolReceipt { get; set; } = null!;
}
