/*
 * Names a finance type and gathers three collections of related rows, each started empty by the
 * constructor.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class FinanceType : IEntity
    {
        public FinanceType()
        {
            CommercialDevDatas = new HashSet<CommercialDevData>();
            DeviceForeruns = new HashSet<DeviceForerun>();
            DisposedObjectss = new HashSet<DisposedObjects>();
        }

        [Key]
        public int FinanceTypeID { get; set; }
        public string? FinanceTypeName { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual ICollection<CommercialDevData> CommercialDevDatas { get; set; }
        public virtual ICollection<DeviceForerun> DeviceForeruns { get; set; }
        /// <summary>
        /// The element type, DisposedObjects, carries FinanceTypeID and an optional FinanceType
        /// navigation; the doubled s comes from that class name.
        /// </summary>
        public virtual ICollection<DisposedObjects> DisposedObjectss { get; set; }
    }
}
