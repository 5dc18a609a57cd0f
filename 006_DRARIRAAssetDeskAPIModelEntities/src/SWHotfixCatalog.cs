/*
 * Describes one hotfix by its number together with product name, version, language and vendor, and
 * gathers the SWHotfix rows that tie it to devices.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWHotfixCatalog : IEntity
    {
        public SWHotfixCatalog()
        {
            // Starts empty so a new entry's installations are not null; the property is spelled
            // SWHotfixs, and code must use that exact name.
            this.SWHotfixs = new HashSet<SWHotfix>();
        }
        [Key]
        public int SWHotfixCatalogID { get; set; }
        public string HotfixNumber { get; set; }
        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public string ProdLanguage { get; set; }
        public string ProdVendor { get; set; }
        public string Descr { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual ICollection<SWHotfix> SWHotfixs { get; set; }
    }
}
