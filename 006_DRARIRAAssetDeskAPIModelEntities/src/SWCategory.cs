/*
 * Describes a named software category with a description, an optional color value and an optional
 * FCSSWCategoryID, and lists the SWCatalog entries filed under it.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWCategory : IEntity
    {
        public SWCategory()
        {
            // Created empty so catalogs can be added to a new category at once.
            this.SWCatalogs = new HashSet<SWCatalog>();
        }
        [Key]
        public int SWCategoryID { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Null means no color is set, which is distinct from a stored 0.
        /// </summary>
        public Nullable<int> Color { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public Nullable<int> FCSSWCategoryID { get; set; }
    
        public virtual ICollection<SWCatalog> SWCatalogs { get; set; }
    }
}
