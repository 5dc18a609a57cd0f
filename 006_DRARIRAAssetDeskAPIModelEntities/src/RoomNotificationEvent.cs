/*
 * Logs one notification event for a device in a room, with copied text such as the room name,
 * object type, host name and inventory number, plus the event type, date, employee and an
 * IsSendMail flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomNotificationEvent: IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public long RoomNotificationEventID { get; set; }

    /// <summary>
    /// RoomNotificationID and DeviceID are bare IDs with no navigation properties, so neither the
    /// notification nor the device is loaded with the event.
    /// </summary>
    public long RoomNotificationID { get; set; }

    public int DeviceID { get; set; }

    public string RoomName { get; set; }

    public string ObjectType { get; set; }

    public string HostName { get; set; }

    public string InventoryNo { get; set; }

    public int RoomNotificationEventType { get; set; }

    public DateTime EventDate { get; set; }

    public string ByEmployee { get; set; }

    public bool IsSendMail { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }
}
