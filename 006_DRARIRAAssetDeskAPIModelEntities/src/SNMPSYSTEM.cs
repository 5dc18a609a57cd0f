/*
 * Keeps the SNMP system-group values of a device (description, contact, name, location and
 * services), plus its IP address, MAC address and network card text, all as strings. Like
 * SNMPPRIVATE, it has no Key attribute.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SNMPSYSTEM : IEntity
{
    public int SNMPSystemID { get; set; }

    public int DeviceID { get; set; }

    public string IPAdress { get; set; }

    public string SysDescr { get; set; }

    public string SysContact { get; set; }

    public string SysName { get; set; }

    public string SysLocation { get; set; }

    public string SysServices { get; set; }

    public string MacAddress { get; set; }

    public string NWCard { get; set; }

    public virtual Device Device { get; set; }
}
