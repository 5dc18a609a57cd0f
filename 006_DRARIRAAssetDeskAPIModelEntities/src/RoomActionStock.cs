/*
 * Holds per-room switches for stock handling: whether to print an issue slip, which mails to send
 * on stock input, on removal or when stock falls below the minimum, and what to change on an
 * object entering the room. The required RoomID ties these settings to one Room.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomActionStock: IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public long RoomActionStockID { get; set; }

    public int RoomID { get; set; }

    public bool PrintMaterialIssueSlip { get; set; }

    public bool GenerateMailStockInput { get; set; }

    /// <summary>
    /// Each address goes with the flag just above it; no check here requires an address when that
    /// flag is true.
    /// </summary>
    public string MailAddressStockInput { get; set; }

    public bool GenerateMailStockRemoval { get; set; }

    public string MailAddressStockRemoval { get; set; }

    public bool GenerateMailMinStockFallBelow { get; set; }

    public string MailAddressMinStockFallBelow { get; set; }

    public bool ObjectInputRemoveResponsible { get; set; }

    public bool ObjectInputRemoveLastLogOnUser { get; set; }

    public bool ObjectInputDeleteInstalledSW { get; set; }

    public bool ObjectInputUpdateCurrentCostCenter { get; set; }

    public int? ObjectInputCostCenterID { get; set; }

    public DateTime LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual Room Room { get; set; }
}
