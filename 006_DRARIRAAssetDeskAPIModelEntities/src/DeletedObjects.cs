/*
 * Keeps a flattened snapshot of a removed object: its identifiers, its last location, building,
 * floor, department, room and employee as text, its purchase and warranty data, and the user name.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeletedObjects : IEntity
    {
        [Key]
        public int DeletedObjectsID { get; set; }
        public string ObjectType { get; set; }
        public string InventoryNo { get; set; }
        public string ObjectName { get; set; }
        public string SerialNo { get; set; }
        public string SerialNoChassis { get; set; }
        /// <summary>
        /// The placement is kept as strings, not foreign keys, and the class has no navigations, so
        /// reading a row needs no other table.
        /// </summary>
        public string LastLocation { get; set; }
        public string LastBuilding { get; set; }
        public string LastFloor { get; set; }
        public string LastDepartment { get; set; }
        public string LastRoom { get; set; }
        public string LastEmployee { get; set; }
        /// <summary>
        /// LastLoggroupID and CompanyCodeID are the only ID fields besides the key, and both are
        /// nullable.
        /// </summary>
        public int? LastLoggroupID { get; set; }
        public string AssetNo { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public decimal? PurchasePrice { get; set; }
        public double? TaxRate { get; set; }
        public string Description { get; set; }
        public string ArticleNo { get; set; }
        public DateTime? WarrantyEnd { get; set; }
        public string OrderNumber { get; set; }
        public string DeliveryNote { get; set; }
        public string InvoiceNo { get; set; }
        public int? CompanyCodeID { get; set; }
        public string UserName { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
