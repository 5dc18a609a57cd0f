/*
 * Groups contracts and asset numbers under a short name. The constructor starts both collections
 * empty, so a new group can take members at once.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ContractGroup : IEntity
    {
        public ContractGroup()
        {
            AssetNumbers = new HashSet<AssetNumber>();
            Contracts = new HashSet<Contract>();
        }

        [Key]
        public int ContractGroupID { get; set; }
        /// <summary>
        /// Nullable, so a group can exist with no type. SystemEntry is a nullable bool too, so its
        /// null is distinct from false.
        /// </summary>
        public int? ContractGroupTypeID { get; set; }
        public string ShortName { get; set; }
        public string Description { get; set; }
        public bool? SystemEntry { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual ICollection<AssetNumber> AssetNumbers { get; set; }
        public virtual ICollection<Contract> Contracts { get; set; }
    }
}
