/*
 * Persistable history row tying a DeviceID to a group over a time span, with location, department,
 * employee and cost center stored as plain strings rather than foreign keys, and optional
 * navigations to CompanyCode and DeviceMDLogGroup.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class LogGroupHistory : IEntity
{
    public LogGroupHistory()
    {
    }

    [Key]
    public int LogGroupHistoryID { get; set; }
    public int? DeviceMDLogGroupID { get; set; }
    public int DeviceID { get; set; }
    public string? Location { get; set; }
    public string? Building { get; set; }
    public string? Floor { get; set; }
    public string? Room { get; set; }
    public string? Department { get; set; }
    public string? Employee { get; set; }
    public string? CostCenter { get; set; }
    public int? CompanyCodeID { get; set; }
    /// <summary>
    /// FromDateTime is required while ToDateTime may be null, so a row can have a start without an
    /// end.
    /// </summary>
    public DateTime FromDateTime { get; set; }
    public DateTime? ToDateTime { get; set; }
    public string? Description { get; set; }
    public string? GroupSequence { get; set; }
    public string? GroupName { get; set; }
    public string? UserName { get; set; }
    public int? DevicePercent { get; set; }
    public bool? IsPhys { get; set; }
    public int? LogGroupID { get; set; }

    public virtual CompanyCode? CompanyCode { get; set; }
    public virtual DeviceMDLogGroup? DeviceMDLogGroup { get; set; }
}
