/*
 * Stores one named private value read for a device, together with its OIDIntervName and MIBOID
 * strings. No property has the Key attribute, so the key is chosen by the model's conventions or
 * configuration.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SNMPPRIVATE : IEntity
{
    public int SNMPPrivateID { get; set; }

    public int DeviceID { get; set; }

    public string OIDIntervName { get; set; }

    public string PrivName { get; set; }

    public string PrivValue { get; set; }

    public string MIBOID { get; set; }

    public virtual Device Device { get; set; }
}
