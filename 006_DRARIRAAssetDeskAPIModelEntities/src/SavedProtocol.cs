/*
 * Records a generated protocol file with its creation date, active and delivery flags and the
 * employee it belongs to; EmployeeID is a plain int with no navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SavedProtocol : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int SavedProtocolID { get; set; }

    public string FileName { get; set; }

    public DateTime? CreateDate { get; set; }

    public bool IsActive { get; set; }

    public bool IsDeliveryProtocol { get; set; }

    public int EmployeeID { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public DateTime LastUpdate { get; set; }
}
