/*
 * Records the disposal of one asset: where it last was and who had it, the reason, date and value,
 * and the optional company code it was booked under.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class AssetDisposedData : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetDisposedData"/> class.
        /// </summary>
        public AssetDisposedData()
        {
        }

        [System.ComponentModel.DataAnnotations.Key]
        public long AssetDisposedDataID { get; set; }

        /// <summary>
        /// Get or set the AssetID.
        /// </summary>
        public long AssetID { get; set; }

        /// <summary>
        /// The Last* fields and EmployeeDisposed are plain strings, not keys with navigation
        /// properties, so nothing in this class links them to location, room or employee entities.
        /// </summary>
        public string LastLocation { get; set; }

        public string LastBuilding { get; set; }

        public string LastFloor { get; set; }

        public string LastDepartment { get; set; }

        public string LastRoom { get; set; }

        public string LastEmployee { get; set; }

        public string EmployeeDisposed { get; set; }

        /// <summary>
        /// ReceiptPrinted is a non-nullable bool and starts false on a new instance.
        /// </summary>
        public bool ReceiptPrinted { get; set; }

        public string DisposalReason { get; set; }
        
        /// <summary>
        /// Get or set the DisposalDate.
        /// </summary>
        public System.DateTime DisposalDate { get; set; }

        public string Consumer { get; set; }

        public string CostCenter { get; set; }

        /// <summary>
        /// CompanyCodeID pairs with the CompanyCode navigation below; both are plain
        /// auto-properties, so setting one doesn't update the other.
        /// </summary>
        public Nullable<int> CompanyCodeID { get; set; }

        public string CostUnit { get; set; }

        public Nullable<decimal> AssetValue { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public System.DateTime LastUpdate { get; set; }

        public virtual CompanyCode CompanyCode { get; set; }
    }
}
