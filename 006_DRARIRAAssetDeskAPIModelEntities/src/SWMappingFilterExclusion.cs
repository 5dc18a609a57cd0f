/*
 * Holds one product name excluded by a mapping filter, with update audit fields and an optional
 * FCSSWMappingFilterExclusionID; a filter gathers these rows through SWMappingFilterExclusions.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWMappingFilterExclusion : IEntity
    {
        public SWMappingFilterExclusion()
        {
        }
        [Key]
        public int SWMappingFilterExclusionID { get; set; }
        /// <summary>
        /// Required link to the owning filter; as a plain int it is 0 until set.
        /// </summary>
        public int SWMappingFilterID { get; set; }
        public string ProdName { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public Nullable<int> FCSSWMappingFilterExclusionID { get; set; }
    
        public virtual SWMappingFilter SWMappingFilter { get; set; }
    }
}
