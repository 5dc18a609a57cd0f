/*
 * Stores one allocation that ties a software catalog entry and a license metric to a group given
 * by name, guid and domain. It also collects the SWCatalogToObject rows that point back to it
 * through their nullable SWCatalogAllocationByADID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWCatalogAllocationByAD : IEntity
    {  
        public SWCatalogAllocationByAD()
        {
            // Starts the set empty so rows can be added to a new allocation without a null check;
            // the set compares entries by object reference.
            this.SWCatalogToObjects = new HashSet<SWCatalogToObject>();
        }

        [Key]
        public int SWCatalogAllocationByADID { get; set; }
        public int SWCatalogID { get; set; }
        public int SWLicenseMetricID { get; set; }
        public int LicRequirement { get; set; }
        public int ADTypeOfDetermination { get; set; }
        public string ADAllocationGroupName { get; set; }
        public string ADAllocationguid { get; set; }
        public string ADAllocationDomain { get; set; }
        /// <summary>
        /// Null when unset, unlike LastUpdate, which defaults to DateTime.MinValue when never
        /// assigned.
        /// </summary>
        public Nullable<DateTime> ADLastAllocationOfReq { get; set; }
        public bool IsActive { get; set; }
        public bool IsRefreshAllocation { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual SWCatalog SWCatalog { get; set; }
        public virtual SWLicenseMetric SWLicenseMetric { get; set; }
        public virtual ICollection<SWCatalogToObject> SWCatalogToObjects { get; set; }
    }
}
