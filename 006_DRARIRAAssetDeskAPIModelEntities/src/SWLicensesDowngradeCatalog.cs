/*
 * Records one downgrade catalog entry for a license, linking SWLicenses and SWCatalog through two
 * required int ids with matching navigation properties, plus update audit fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWLicensesDowngradeCatalog : IEntity
    {
        public SWLicensesDowngradeCatalog()
        {
        }
        [Key]
        public int SWLicensesDowngradeCatalogID { get; set; }
        /// <summary>
        /// Both ids are plain ints, so a row built without setting them points at id 0 for each.
        /// </summary>
        public int SWLicensesID { get; set; }
        public int SWCatalogID { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual SWCatalog SWCatalog { get; set; }
        public virtual SWLicenses SWLicenses { get; set; }
    }
}
