/*
 * Persistable named distribution key with a required Caption, an optional description and a
 * required LastUpdateUser, owning a collection of percentage rows.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBookDistributionKey : IEntity
{
    public ObjectBookDistributionKey()
    {
        // Created here, so a new key starts with an empty, non-null set of percentage rows.
        ObjectBookDistributionKeyPercents = new HashSet<ObjectBookDistributionKeyPercent>();
    }

    [Key]
    public long ObjectBookDistributionKeyID { get; set; }
    public string Caption { get; set; } = null!;
    public string? Description { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = null!;
    public string? LastUpdateLogOnUser { get; set; }

    public virtual ICollection<ObjectBookDistributionKeyPercent> ObjectBookDistributionKeyPercents { get; set; }
}
