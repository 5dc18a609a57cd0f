/*
 * Defines a filter of a required SWNetworkingType by product name, with optional system, active
 * and alternative-name flags and the alternative name itself, and owns exclusion and result rows.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWNetworkingFilter : IEntity
    {
        public SWNetworkingFilter()
        {
            // Both sets start empty, so a new filter has no exclusions or results rather than null
            // collections.
            this.SWNetworkingFilterExclusions = new HashSet<SWNetworkingFilterExclusion>();
            this.SWNetworkingResults = new HashSet<SWNetworkingResult>();
        }
        [Key]
        public int SWNetworkingFilterID { get; set; }
        public int SWNetworkingTypeID { get; set; }
        public string ProdName { get; set; }
        public Nullable<bool> IsSystem { get; set; }
        /// <summary>
        /// Nullable here, unlike the plain bool IsActive in SWMappingFilter, so a check like
        /// IsActive == true treats null as inactive.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsAlternativeProdName { get; set; }
        public string AlternativeProdName { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual SWNetworkingType SWNetworkingType { get; set; }
        public virtual ICollection<SWNetworkingFilterExclusion> SWNetworkingFilterExclusions { get; set; }
        public virtual ICollection<SWNetworkingResult> SWNetworkingResults { get; set; }
    }
}
