/*
 * Ties one hotfix catalog entry to one device, with an optional install date, the installer and
 * update audit fields, while the hotfix details themselves live in SWHotfixCatalog.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWHotfix : IEntity
    {
        public SWHotfix()
        {
        }
        [Key]
        public long SWHotfixID { get; set; }
        public int DeviceID { get; set; }
        public int SWHotfixCatalogID { get; set; }
        public Nullable<System.DateTime> InstallDate { get; set; }
        public string InstalledBy { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Device Device { get; set; }
        public virtual SWHotfixCatalog SWHotfixCatalog { get; set; }
    }
}
