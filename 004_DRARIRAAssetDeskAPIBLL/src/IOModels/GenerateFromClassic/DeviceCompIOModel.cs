using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class DeviceCompIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DeviceCompID { get; set; }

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
        public int? VendorID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ManuVendor { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int SequenceNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Caption { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Description { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public decimal? UnitPrice { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public double? TaxRate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? PurchasePrice { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DeliveryNote { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ArticleNoExt { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ForerunNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string SerialNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CreateUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Employee { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? ArticleIDOfBOM { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool? IsCreateByBOM { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public DateTime LastUpdate { get; set; }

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
