/*
 * Stores a room's mail settings for objects arriving at or leaving it, sent either right after the
 * action or on a schedule, with audit fields and a link to its Room.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomNotification: IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public long RoomNotificationID { get; set; }

    public int RoomID { get; set; }

    public bool GenerateMailOnReceiptObject { get; set; }

    public string MailAddressReceiptObject { get; set; }

    public bool GenerateMailOnLeavingObject { get; set; }

    public string MailAddressLeavingObject { get; set; }

    public bool SendMailDirectlyAfterAction { get; set; }

    public bool SendMailScheduled { get; set; }

    /// <summary>
    /// The schedule parts are kept as free strings, one per field, and nothing here parses or
    /// range-checks them.
    /// </summary>
    public string ScheduleHour { get; set; }

    public string ScheduleMinute { get; set; }

    public string ScheduleDay { get; set; }

    public string ScheduleMonth { get; set; }

    public string ScheduleWeekday { get; set; }

    public string ScheduleMailAddress { get; set; }

    public DateTime LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual Room Room { get; set; }
}
