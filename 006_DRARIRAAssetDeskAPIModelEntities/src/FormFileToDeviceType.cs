/*
 * Assigns one form file to a device group and, optionally, to a device type. FormFileID and
 * DeviceGroupID are required ints; DeviceTypeID is nullable.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class FormFileToDeviceType : IEntity
    {
        public FormFileToDeviceType()
        {
        }

        [Key]
        public int FormFileToDeviceTypeID { get; set; }
        public int FormFileID { get; set; }
        public int DeviceGroupID { get; set; }
        public int? DeviceTypeID { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual DeviceGroup DeviceGroup { get; set; } = null!;
        /// <summary>
        /// Optional, matching the nullable DeviceTypeID, while DeviceGroup and FormFile carry
        /// null-forgiving initializers and start null.
        /// </summary>
        public virtual DeviceType? DeviceType { get; set; }
        public virtual FormFile FormFile { get; set; } = null!;
    }
}
