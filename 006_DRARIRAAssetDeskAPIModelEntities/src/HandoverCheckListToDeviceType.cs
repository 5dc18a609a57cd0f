/*
 * Assigns a checklist, through a long HandoverCheckListID, to a required device group plus an
 * optional device type and an optional software catalog entry.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class HandoverCheckListToDeviceType : IEntity
    {
        public HandoverCheckListToDeviceType()
        {
        }

        [Key]
        public long HandoverCheckListToDeviceTypeID { get; set; }
        public long HandoverCheckListID { get; set; }
        public int DeviceGroupID { get; set; }
        public int? DeviceTypeID { get; set; }
        /// <summary>
        /// SWCatalogID and DeviceTypeID are nullable ints matched by nullable navigations.
        /// HandoverCheckList and DeviceGroup use null-forgiving initializers and stay null until
        /// set.
        /// </summary>
        public int? SWCatalogID { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual DeviceGroup DeviceGroup { get; set; } = null!;
        public virtual DeviceType? DeviceType { get; set; }
        public virtual HandoverCheckList HandoverCheckList { get; set; } = null!;
        public virtual SWCatalog? SWCatalog { get; set; }
    }
}
