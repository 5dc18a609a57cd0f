using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class DeletedObjectsIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DeletedObjectsID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ObjectType { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InventoryNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ObjectName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? LastLoggroupID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string SerialNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string SerialNoChassis { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastLocation { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastBuilding { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastFloor { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastDepartment { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastRoom { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastEmployee { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string AssetNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Description { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ArticleNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string OrderNumber { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string DeliveryNote { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvoiceNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? PurchaseDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? PurchasePrice { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public double? TaxRate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? WarrantyEnd { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? CompanyCodeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string UserName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime LastUpdate { get; set; }

        #endregion

    }
}
