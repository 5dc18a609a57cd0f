/*
 * Links one software catalog entry to an object given by RefType and the nullable RefID, and
 * carries that link's license data: an optional license, a metric, keys and numbers, quantity and
 * requirement figures, group-based determination fields and create and update audit columns. Each
 * id is paired with a navigation property of the same stem, and the two are separate properties
 * that nothing here keeps in step.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWCatalogToObject : IEntity
    {
        public SWCatalogToObject()
        {
            // A new link starts with an empty set of user-defined info rows instead of a null
            // collection.
            this.UserDefInfosSWCatToObjects = new HashSet<UserDefInfosSWCatToObject>();
        }
    
        [Key]
        public long SWCatalogToObjectID { get; set; }
        public int SWCatalogID { get; set; }
        public int RefType { get; set; }
        public Nullable<int> RefID { get; set; }
        public bool IsSecondaryUse { get; set; }
        public bool IsCoveredByDataCenter { get; set; }
        public bool IsCoveredByBundle { get; set; }
        /// <summary>
        /// Null means no license row is attached, while SWLicenseMetricID below is a plain int and
        /// reads 0, not null, when unset.
        /// </summary>
        public Nullable<int> SWLicensesID { get; set; }
        public int SWLicenseMetricID { get; set; }
        public string ProductKey { get; set; }
        public string LicenseNo { get; set; }
        public string Descr { get; set; }
        public string ProductNo { get; set; }
        public bool Mapping { get; set; }
        public Nullable<System.DateTime> InstalledAt { get; set; }
        public Nullable<int> LicQuantity { get; set; }
        public Nullable<System.DateTime> LicAllocatedAt { get; set; }
        public Nullable<int> LicRequirement { get; set; }
        public int DeterminationOfReq { get; set; }
        public int ADTypeOfDetermination { get; set; }
        public string ADGroupName { get; set; }
        public string ADguid { get; set; }
        public string ADDomain { get; set; }
        public Nullable<System.DateTime> ADLastDeterminationOfReq { get; set; }
        /// <summary>
        /// Optional link to the SWCatalogAllocationByAD row whose collection this object can appear
        /// in; SWCatalogAllocationADguid is a separate string that nothing here ties to that row's
        /// ADAllocationguid.
        /// </summary>
        public Nullable<int> SWCatalogAllocationByADID { get; set; }
        public string SWCatalogAllocationADguid { get; set; }
        public Nullable<int> ObjectHandoverProtocolID { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public System.DateTime CreateDate { get; set; }
        public string CreateUser { get; set; }
        public string CreateLogOnUser { get; set; }
    
        public virtual ObjectHandoverProtocol ObjectHandoverProtocol { get; set; }
        public virtual SWCatalog SWCatalog { get; set; }
        public virtual SWCatalogAllocationByAD SWCatalogAllocationByAD { get; set; }
        public virtual SWLicenseMetric SWLicenseMetric { get; set; }
        public virtual SWLicenses SWLicenses { get; set; }
        public virtual ICollection<UserDefInfosSWCatToObject> UserDefInfosSWCatToObjects { get; set; }
    }
}
