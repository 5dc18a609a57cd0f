/*
 * Holds one product name tied to a single SWNetworkingFilter through SWNetworkingFilterID, along
 * with when the row was last changed and by which users.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWNetworkingFilterExclusion:IEntity
    {
        public SWNetworkingFilterExclusion()
        {
        }

        [Key]
        public int SWNetworkingFilterExclusionID { get; set; }
        public int SWNetworkingFilterID { get; set; }
        /// <summary>
        /// ProdName starts as an empty string, so a new instance has a non-null name before any
        /// value is assigned.
        /// </summary>
        public string ProdName { get; set; } = string.Empty;
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual SWNetworkingFilter SWNetworkingFilter { get; set; }
    }
}
