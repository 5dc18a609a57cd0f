/*
 * Persistable receipt file record with a required name and path, receipt and e-mail status codes,
 * an employee ID and audit fields, linked to protocols through a join collection.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectHandoverProtocolReceipt : IEntity
{
    public ObjectHandoverProtocolReceipt()
    {
        // Created here, so a new receipt can be linked to protocols without a null check.
        ObjectHandoverProtocolToReceipts = new HashSet<ObjectHandoverProtocolToReceipt>();
    }

    [Key]
    public long ObjectHandoverProtocolReceiptID { get; set; }
    public string FileName { get; set; } = null!;
    public string FilePathName { get; set; } = null!;
    public int StatusReceipt { get; set; }
    /// <summary>
    /// StatusEmail may be null, while StatusReceipt is required.
    /// </summary>
    public int? StatusEmail { get; set; }
    public int EmployeeID { get; set; }
    public DateTime CreateDate { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = null!;
    public string? LastUpdateLogOnUser { get; set; }

    public virtual ICollection<ObjectHandoverProtocolToReceipt> ObjectHandoverProtocolToReceipts { get; set; }
}
