using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class DeviceForerunIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DeviceForerunID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int DeviceTypeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? VendorID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? CostCenterID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? ArticleID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? FinanceTypeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? CompanyCodeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Model { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Manufacturer { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string OS { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Descr { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? PhysMem { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string RegisteredFor { get; set; } = String.Empty;
        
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
        public string ArticleNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? OrderDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string HostName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string DevHostName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public decimal? OrderValue { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public double? TaxRate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool LockAutoTaxRate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? ForerunStatus { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Notice { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InventoryNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string AssetNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? LastUpdate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateLogOnUser { get; set; } = String.Empty;

        #endregion
    }
}
