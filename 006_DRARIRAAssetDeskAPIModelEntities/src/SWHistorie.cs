/*
 * Logs a status for one device and one software product catalog entry, with an optional earlier
 * catalog id and an optional check date.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWHistorie : IEntity
    {
        public SWHistorie()
        {
        }
        [Key]
        public int SWHistorieID { get; set; }
        public int DeviceID { get; set; }
        public int SWProductCatalogID { get; set; }
        /// <summary>
        /// Only the current catalog id has a navigation property; this earlier id is a bare
        /// nullable int with no link object.
        /// </summary>
        public Nullable<int> SWProductCatalogOldID { get; set; }
        public int HistorieStatus { get; set; }
        public Nullable<System.DateTime> Checkdate { get; set; }
    
        public virtual Device Device { get; set; }
        public virtual SWProductCatalog SWProductCatalog { get; set; }
    }
}
