/*
 * Links one SWNetworkingFilter, one SWNetworkingType and one SWProductCatalog entry through three
 * required integer keys, each paired with a navigation property. It also carries an optional
 * IsExcluded flag and last-update stamps.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWNetworkingResult:IEntity
    {
        public SWNetworkingResult()
        {
        }

        [Key]
        public int SWNetworkingResultID { get; set; }
        public int SWNetworkingFilterID { get; set; }
        public int SWNetworkingTypeID { get; set; }
        public int SWProductCatalogID { get; set; }
        /// <summary>
        /// IsExcluded is nullable, so a row can hold no decision at all as well as true or false,
        /// and readers must handle the null case.
        /// </summary>
        public Nullable<bool> IsExcluded { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual SWNetworkingFilter SWNetworkingFilter { get; set; }
        public virtual SWNetworkingType SWNetworkingType { get; set; }
        public virtual SWProductCatalog SWProductCatalog { get; set; }
    }
}
