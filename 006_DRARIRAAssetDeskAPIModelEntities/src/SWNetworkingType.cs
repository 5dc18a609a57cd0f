/*
 * A named type on the one side of two one-to-many links: the filters and the results that point
 * back to it by SWNetworkingTypeID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWNetworkingType:IEntity
    {
        public SWNetworkingType()
        {
            // Both collections start as empty sets, so code can add related rows to a new instance
            // without a null check first.
            SWNetworkingFilters = new HashSet<SWNetworkingFilter>();
            SWNetworkingResults = new HashSet<SWNetworkingResult>();
        }

        [Key]
        public int SWNetworkingTypeID { get; set; }
        public string NetworkingTypeName { get; set; }

        public virtual ICollection<SWNetworkingFilter> SWNetworkingFilters { get; set; }
        public virtual ICollection<SWNetworkingResult> SWNetworkingResults { get; set; }
    }
}
