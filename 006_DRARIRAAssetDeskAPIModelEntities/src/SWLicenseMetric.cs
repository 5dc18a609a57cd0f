/*
 * Defines a named license metric with a flag for system entries. Allocations by group,
 * catalog-to-object links, metric targets and licenses all carry a required int SWLicenseMetricID
 * pointing here, and the metric lists each kind in its own back-reference set.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWLicenseMetric : IEntity
    {
        public SWLicenseMetric()
        {
            // All four sets are created empty, so a new metric reports zero related rows instead
            // of failing on a null collection.
            this.SWCatalogAllocationByADs = new HashSet<SWCatalogAllocationByAD>();
            this.SWCatalogToObjects = new HashSet<SWCatalogToObject>();
            this.SWLicenseMetricTargets = new HashSet<SWLicenseMetricTarget>();
            this.SWLicensess = new HashSet<SWLicenses>();
        }
        [Key]
        public int SWLicenseMetricID { get; set; }
        public string SWLicenseMetricName { get; set; }
        public string Description { get; set; }
        public bool IsSystemEntry { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual ICollection<SWCatalogAllocationByAD> SWCatalogAllocationByADs { get; set; }
        public virtual ICollection<SWCatalogToObject> SWCatalogToObjects { get; set; }
        public virtual ICollection<SWLicenseMetricTarget> SWLicenseMetricTargets { get; set; }
        public virtual ICollection<SWLicenses> SWLicensess { get; set; }
    }
}
