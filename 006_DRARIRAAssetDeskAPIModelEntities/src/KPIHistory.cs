/*
 * Stores one snapshot of figures for a device: object type, optional cost center, location and
 * company code IDs, age, four state codes and a creation date.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class KPIHistory : IEntity    
    {
        public KPIHistory()
        {
    
        }

        [Key]
        public long KPIHistoryID { get; set; }
        /// <summary>
        /// IDs here are longs and the class has no navigation properties, so related rows are
        /// linked by value only.
        /// </summary>
        public long DeviceID { get; set; }
        public long ObjectTypeID { get; set; }
        public Nullable<long> CostCenterID { get; set; }
        public Nullable<long> LocationID { get; set; }
        public Nullable<long> CompanyCodeID { get; set; }
        public Nullable<int> Age { get; set; }
        public int AuditState { get; set; }
        public int InventoryState { get; set; }
        public int WarrantyState { get; set; }
        public int MaintenanceState { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
