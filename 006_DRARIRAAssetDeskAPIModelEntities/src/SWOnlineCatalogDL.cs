/*
 * Stores one downloaded catalog entry as name, version, language, vendor and category text, with
 * an optional FCSSWCatalogID and the DownloadDate.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWOnlineCatalogDL:IEntity
    {
        public SWOnlineCatalogDL()
        {
        }

        [Key]
        public int SWOnlineCatalogDLID { get; set; }
        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public string ProdLanguage { get; set; }
        public string ProdVendor { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// No navigation property goes with FCSSWCatalogID, so it is a bare optional number, and
        /// null means no value.
        /// </summary>
        public Nullable<int> FCSSWCatalogID { get; set; }
        public System.DateTime DownloadDate { get; set; }
    }
}
