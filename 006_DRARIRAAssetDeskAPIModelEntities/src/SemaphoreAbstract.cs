/*
 * Holds a lock flag for one reference type, together with when, by which user and from which
 * computer it was last processed. The class carries no concurrency token, so the flag is just a
 * stored value.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SemaphoreAbstract : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int SemaphoreAbstractID { get; set; }

    public int SemaphoreRefType { get; set; }

    public bool IsLocked { get; set; }

    public DateTime LastProcessDate { get; set; }

    public string LastProcessUser { get; set; }

    public string LastProcessLogOnUser { get; set; }

    public string LastProcessComputer { get; set; }
}
