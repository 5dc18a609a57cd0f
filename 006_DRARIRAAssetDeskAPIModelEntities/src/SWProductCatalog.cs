/*
 * A catalog entry describing a product by name, version, language, vendor, category number and
 * description. Installed products, histories, mappings and networking results refer to it through
 * SWProductCatalogID. An optional SWCatalogID links it onward, and IsExcluded and FOCUploaded are
 * plain flags beside the audit stamps.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWProductCatalog:IEntity
    {
        public SWProductCatalog()
        {
            // All four child collections start as empty sets, so a new catalog entry can collect
            // related rows before it is saved.
            SWHistories = new HashSet<SWHistorie>();
            SWMappings = new HashSet<SWMapping>();
            SWNetworkingResults = new HashSet<SWNetworkingResult>();
            SWProducts = new HashSet<SWProduct>();
        }

        [Key]
        public int SWProductCatalogID { get; set; }
        public Nullable<int> SWCatalogID { get; set; }
        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public string ProdLanguage { get; set; }
        public string ProdVendor { get; set; }
        public Nullable<int> CategoryNo { get; set; }
        public string Descr { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        /// <summary>
        /// IsExcluded here is a non-nullable bool, unlike the Nullable&lt;bool&gt; of the same name
        /// on SWNetworkingResult, so it defaults to false.
        /// </summary>
        public bool IsExcluded { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public bool FOCUploaded { get; set; }

        public virtual ICollection<SWHistorie> SWHistories { get; set; }
        public virtual ICollection<SWMapping> SWMappings { get; set; }
        public virtual ICollection<SWNetworkingResult> SWNetworkingResults { get; set; }
        public virtual ICollection<SWProduct> SWProducts { get; set; }
    }
}
