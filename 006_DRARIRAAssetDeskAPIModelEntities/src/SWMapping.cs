/*
 * Connects a software catalog entry to a software product catalog entry, optionally naming a
 * SWMappingFilter, with a nullable connection type, a nullable exclusion flag and update audit
 * fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWMapping : IEntity
    {
        public SWMapping()
        {
        }
        [Key]
        public int SWMappingID { get; set; }
        public int SWCatalogID { get; set; }
        public int SWProductCatalogID { get; set; }
        public Nullable<int> SWMappingFilterID { get; set; }
        public Nullable<int> ConnectionType { get; set; }
        /// <summary>
        /// Nullable bool, so a test such as IsExcluded == true counts null as not excluded.
        /// </summary>
        public Nullable<bool> IsExcluded { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual SWCatalog SWCatalog { get; set; }
        public virtual SWMappingFilter SWMappingFilter { get; set; }
        public virtual SWProductCatalog SWProductCatalog { get; set; }
    }
}
