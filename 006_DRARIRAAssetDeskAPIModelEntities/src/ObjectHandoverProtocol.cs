/*
 * Persistable handover record for one referenced object, identified by RefType and RefID, with
 * inventory, model and serial details. It records the Employee and ByEmployee parties with their
 * departments, a reason, print status, RVP reservation, pickup and return fields, and creation and
 * update audit. It can name a parent protocol by ID, and it links to receipts through
 * ObjectHandoverProtocolToReceipts and to SWCatalogToObject rows.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectHandoverProtocol : IEntity
{
    public ObjectHandoverProtocol()
    {
        // Both collections are created here, so a new protocol can take receipt and catalog links
        // without a null check.
        ObjectHandoverProtocolToReceipts = new HashSet<ObjectHandoverProtocolToReceipt>();
        SWCatalogToObjects = new HashSet<SWCatalogToObject>();
    }

    [Key]
    public int ObjectHandoverProtocolID { get; set; }
    /// <summary>
    /// Null means no parent; only the ID is held, with no navigation to the parent.
    /// </summary>
    public int? ParentObjectHandoverProtocolID { get; set; }
    public int RefType { get; set; }
    public int RefID { get; set; }
    public string? InventoryNo { get; set; }
    public string? RefName { get; set; }
    public string RefSubtypeName { get; set; } = null!;
    public int RefSubtype { get; set; }
    public string? Model { get; set; }
    public string? SerialNo { get; set; }
    public string? SerialNoChassis { get; set; }
    public string? GroupName { get; set; }
    public string? Department { get; set; }
    public int EmployeeID { get; set; }
    public string Employee { get; set; } = null!;
    public string? Reason { get; set; }
    public string? ByEmployee { get; set; }
    public int? ByEmployeeID { get; set; }
    public string? ByEmployeeDepartment { get; set; }
    public bool IsPrinted { get; set; }
    public long? RVPReservationID { get; set; }
    public long? RVPReservationItemID { get; set; }
    public int? RVPLogGroupIDSourceForHandover { get; set; }
    public DateTime? RVPPickupDate { get; set; }
    public DateTime? RVPReturnDate { get; set; }
    public DateTime CreateDate { get; set; }
    public string CreateUser { get; set; } = null!;
    public string? CreateLogOnUser { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = null!;
    public string? LastUpdateLogOnUser { get; set; }

    public virtual ICollection<ObjectHandoverProtocolToReceipt> ObjectHandoverProtocolToReceipts { get; set; }
    public virtual ICollection<SWCatalogToObject> SWCatalogToObjects { get; set; }
}
