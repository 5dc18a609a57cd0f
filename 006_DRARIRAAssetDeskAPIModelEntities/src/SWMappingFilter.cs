/*
 * Describes a filter for a software catalog entry by product name, a main version number, a
 * sub-version string and a compare type, with an optional connection type and an active flag. Each
 * filter owns SWMappingFilterExclusion rows of product names, and SWMapping rows can refer back to
 * it through their nullable SWMappingFilterID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWMappingFilter : IEntity
    {
        public SWMappingFilter()
        {
            // Both sets start empty, so a new filter has no mappings or exclusions rather than
            // null collections.
            this.SWMappings = new HashSet<SWMapping>();
            this.SWMappingFilterExclusions = new HashSet<SWMappingFilterExclusion>();
        }
        [Key]
        public int SWMappingFilterID { get; set; }
        public int SWCatalogID { get; set; }
        public Nullable<int> FCSSWMappingFilterID { get; set; }
        public string ProdName { get; set; }
        /// <summary>
        /// The main version is a nullable int while the sub-version is a string, so a version such
        /// as main 12 with sub "3.1" is split across two fields of different types.
        /// </summary>
        public Nullable<int> MainProdVersion { get; set; }
        public string SubProdVersion { get; set; }
        public Nullable<int> ProdVersionCompareType { get; set; }
        public Nullable<int> ConnectionType { get; set; }
        public bool IsActive { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual SWCatalog SWCatalog { get; set; }
        public virtual ICollection<SWMapping> SWMappings { get; set; }
        public virtual ICollection<SWMappingFilterExclusion> SWMappingFilterExclusions { get; set; }
    }
}
