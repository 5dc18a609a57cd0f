/*
 * Describes one row of the enterprise asset overview report: asset identity and group, physical
 * and product data, header data, leasing, order and invoice references, current location and cost
 * assignment. Header data covers status, inventory number, prices, warranty and maintenance dates.
 * It extends RtReportBranchToTargetResponseModel, which adds the log group and connected node
 * fields. Members have no initializers, so strings and nullable members stay null and value types
 * stay at their defaults until filled.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report
{
    /// <summary>
    /// Model pro Report Enterprise Asset Overview
    /// </summary>
    public class RtEnterpriseAssetOverviewResponseModel : RtReportBranchToTargetResponseModel
    {
        /// <summary>
        /// This is a non-nullable long, so an unset value reads as 0, not null.
        /// </summary>
        public long AssetID { get; set; }

        public string AssetName { get; set; }

        public int AssetGroupID { get; set; }

        public string AssetGroupName { get; set; }

        public int AssetTypeID { get; set; }

        public string AssetTypeName { get; set; }

        public string SerialNo { get; set; }

        public string Equipment { get; set; }

        #region ===== [Type] =====

        /// <summary>
        /// The dimensions are nullable floats, so a missing measurement stays null rather than 0.
        /// </summary>
        public float? HeightCM { get; set; }

        public float? WidthCM { get; set; }

        public float? LengthCM { get; set; }

        public string Model { get; set; }

        public string Manufacturer { get; set; }

        /// <summary>
        /// Poznámka
        /// </summary>
        public string Notice { get; set; }

        /// <summary>
        /// Popisek
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Primární vlastník
        /// </summary>
        public string PrimOwner { get; set; }

        #endregion

        #region  ===== [Header] =====
        /// <summary>
        /// Stav majetku
        /// Pokud je v tabulce load.DTNB.BPMASTR více 
        /// Tak vznikne více záznamů
        /// </summary>
        public int AssetStatusID { get; set; }

        /// <summary>
        /// Monitor/ název z AD
        /// </summary>
        public string Monitor { get; set; }

        /// <summary>
        /// Monitor/Id insances
        /// </summary>
        public string MonPlugAndPlayID { get; set; }

        /// <summary>
        /// Je virtuální 
        /// </summary>
        public bool IsVirtual { get; set; }

        /// <summary>
        /// Příjmení a jméno zodpovědného zaměstnance
        /// </summary>
        public string ResponsibleEmployee { get; set; }

        /// <summary>
        /// Inventární číslo
        /// </summary>
        public string InventoryNo { get; set; }

        public string CommercialDescription { get; set; }
        
        /// <summary>
        /// Dodavatel/název
        /// </summary>
        public string Vendor { get; set; }

        public long? FinanceTypeID { get; set; }

        public string ServiceTypeName { get; set; }

        public DateTime? PurchaseAt { get; set; }

        /// <summary>
        /// Both ages are plain nullable values set by whoever builds the row. Nothing in this class
        /// derives them from PurchaseAt or ManufacturerDate.
        /// </summary>
        public int? AgeInMonth { get; set; }

        public int? AgeHardwareInMonth { get; set; }

        public DateTime? ManufacturerDate { get; set; }

        public string SMBiosVersion { get; set; }

        public string ManuPartNumber { get; set; }

        /// <summary>
        /// TaxRate is a float while the amounts are decimal, which avoids binary rounding of money.
        /// The with-tax amounts are stored, not computed from PurchasePrice and TaxRate here, so
        /// the two can disagree if set separately.
        /// </summary>
        public float TaxRate { get; set; }

        public decimal PurchasePrice { get; set; }

        public decimal PurchasePriceWithTax { get; set; }

        public decimal MonthlyCosts { get; set; }

        public decimal MonthlyCostsWithTax { get; set; }
        
        public DateTime? WarrantyEndAt { get; set; }

        /// <summary>
        /// The reminder dates are independent properties. No ordering against WarrantyEndAt or
        /// MaintenanceEndAt is enforced here, and the same holds for the maintenance pair below.
        /// </summary>
        public DateTime? WarrantyEndRemindAt { get; set; }

        public DateTime? MaintenanceEndAt { get; set; }

        public DateTime? MaintenanceEndRemindAt { get; set; }

        /// <summary>
        /// Podací číslo
        /// </summary>
        public string AssetNo { get; set; }

        /// <summary>
        /// Datum vyřazení
        /// </summary>
        public DateTime? OutAt { get; set; }

        #endregion

        #region ===== [Leasing] =====

        /// <summary>
        /// This is a plain bool that defaults to false, while LeasingIsActive below is bool? and
        /// can also be null.
        /// </summary>
        public bool AfAIsActive { get; set; }

        /// <summary>
        /// Leasing is active
        /// </summary>
        public bool? LeasingIsActive { get; set; }

        public string LeasingVendor { get; set; }

        #endregion

        #region ===== [HEader - Orders] =====

        /// <summary>
        /// Číslo objednávky
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Datum jako fakturace
        /// </summary>
        public DateTime? DeliveryDate { get; set; }

        public string DeliveryNote { get; set; }
        #endregion

        #region ===== [Invoices] =====

        /// <summary>
        /// Číslo faktury
        /// </summary>
        public string InvoiceNo { get; set; }

        /// <summary>
        /// Datum na faktuře
        /// </summary>
        public DateTime? InvoiceAt { get; set; }

        /// <summary>
        /// Číslo ext. objednávky
        /// </summary>
        public string ExtOrderNumber { get; set; }

        /// <summary>
        /// Číslo obj. prodejní
        /// </summary>
        public string SaleOrderNumber { get; set; }
        #endregion

        #region ===== [Current location] =====

        public string Location { get; set; }

        public string Building { get; set; }

        public string Floor { get; set; }

        public string Room { get; set; }

        public string RoomType { get; set; }

        public string Department { get; set; }

        public string Employee { get; set; }
       
        /// <summary>
        /// This non-nullable bool reads as false when unset.
        /// </summary>
        public bool IsPhysical { get; set; }

        /// <summary>
        /// This is nullable and has no range check in this class.
        /// </summary>
        public int? Percent { get; set; }
        #endregion

        #region ===== [Cost] =====

        public string CostUnit { get; set; }

        public string CompanyCodeCode { get; set; }

        public string CompanyCodeName { get; set; }

        public string CompanyCodeDescription { get; set; }

        public string CostCenterName { get; set; }

        public string CostCenterDescription { get; set; }
        #endregion
    }
}
