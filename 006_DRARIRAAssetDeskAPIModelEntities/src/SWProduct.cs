/*
 * One installed-product row on a Device that points at its SWProductCatalog entry. It carries
 * install details such as key, build, serial number, install directory and uninstall string, plus
 * OS, Linux and SQL fields and audit stamps. Its SWFeatures collection holds the feature rows that
 * belong to this product. DeviceID and SWProductCatalogID are non-nullable, so each row must name
 * both a device and a catalog entry.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWProduct:IEntity
    {
        public SWProduct()
        {
            // SWFeatures starts as an empty set, so features can be added to a new product before
            // it is saved.
            SWFeatures = new HashSet<SWFeature>();
        }

        [Key]
        public long SWProductID { get; set; }
        public int DeviceID { get; set; }
        public int SWProductCatalogID { get; set; }
        public string ProductKey { get; set; }
        public string BuildNo { get; set; }
        public string SerialNo { get; set; }
        public string IDNumber { get; set; }
        public string InstDir { get; set; }
        public string UninstallString { get; set; }
        public Nullable<System.DateTime> InstDate { get; set; }
        public string ProductID { get; set; }
        /// <summary>
        /// The OS, Linux and SQL fields all sit on the same row as strings or nullable values, so a
        /// row can leave any of them empty.
        /// </summary>
        public string OSArchitecture { get; set; }
        public string OSReleaseID { get; set; }
        public Nullable<bool> OSDataExecutionProtection { get; set; }
        public string TimeZone { get; set; }
        public string CountryName { get; set; }
        public string CodeSet { get; set; }
        public string Linux_Firmware { get; set; }
        public string Linux_FirmwareVersion { get; set; }
        public string Linux_FirmwareDescription { get; set; }
        public string Linux_Kernel { get; set; }
        public string Linux_KernelVersion { get; set; }
        public string SQLCollation { get; set; }
        public string SQLInstanceName { get; set; }
        /// <summary>
        /// FileSize is Nullable&lt;long&gt;, so sizes above the int limit fit and an unknown size
        /// stays null.
        /// </summary>
        public Nullable<long> FileSize { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual Device Device { get; set; }
        public virtual SWProductCatalog SWProductCatalog { get; set; }
        public virtual ICollection<SWFeature> SWFeatures { get; set; }
    }
}
