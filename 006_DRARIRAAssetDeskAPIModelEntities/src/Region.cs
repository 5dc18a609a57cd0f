/*
 * Describes a region by key and name, with an IsSystemEntry flag and a collection of company codes
 * that the constructor starts as an empty set.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class Region : IEntity
    {
        public Region()
        {
            this.CompanyCodes = new HashSet<CompanyCode>();
        }
    
        [Key]
        public int RegionID { get; set; }
        public string RegionKey { get; set; }
        public string RegionName { get; set; }
        public System.DateTime LastUpdate { get; set; }
        /// <summary>
        /// IsSystemEntry is a plain bool and is false on a new instance.
        /// </summary>
        public bool IsSystemEntry { get; set; }
    
        public virtual ICollection<CompanyCode> CompanyCodes { get; set; }
    }
}
