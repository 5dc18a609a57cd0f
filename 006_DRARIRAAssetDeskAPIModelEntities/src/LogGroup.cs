/*
 * Persistable group node with a self-referencing parent ID, a link to some other object through
 * RefID, RefType, RefSubtype and RefStatus, lock and delete flags, creation and move audit data,
 * and a collection of role links.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class LogGroup : IEntity
{
    public LogGroup()
    {
        UserRoleToLogGroups = new HashSet<UserRoleToLogGroup>();
    }

    [Key]
    public int LogGroupID { get; set; }
    /// <summary>
    /// Null means the group has no parent; the parent is held only as an ID, with no navigation
    /// property to it.
    /// </summary>
    public int? ParentLogGroupID { get; set; }
    public string? GroupName { get; set; }
    public int? RefID { get; set; }
    public int? RefType { get; set; }
    public bool? IsLocked { get; set; }
    public bool? CanDelete { get; set; }
    public int? RefSubtype { get; set; }
    public int? RefStatus { get; set; }
    public int? RefSubGrouptype { get; set; }
    public int? DeviceMDLogGroupID { get; set; }
    public int? CompanyCodeID { get; set; }
    public bool? IsObjectMultiAllocated { get; set; }
    public int? DevicePercent { get; set; }
    public bool? IsPhys { get; set; }
    public bool? IsNWElement { get; set; }
    public DateTime? CreateDate { get; set; }
    public string? CreateBy { get; set; }
    public DateTime? LastMoveDate { get; set; }
    public string? MovedBy { get; set; }
    public DateTime LastUpdate { get; set; }
    /// <summary>
    /// Unlike most flags here, HasChild is non-nullable, so it is false on a new instance.
    /// </summary>
    public bool HasChild { get; set; }

    public virtual ICollection<UserRoleToLogGroup> UserRoleToLogGroups { get; set; }
}
