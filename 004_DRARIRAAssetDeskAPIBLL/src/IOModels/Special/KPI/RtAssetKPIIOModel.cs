/*
 * Holds one row of asset KPI data: identifying columns for the asset, its type, cost center,
 * company code and location, then integer KPI counters and age values, and the row's creation
 * time.
 */
using System;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.KPI
{
    public class RtAssetKPIIOModel
    {
        #region ======= [Model - Referenced from report] =======
        public int? AssetID { get; set; }

        public int AssetTypeID { get; set; }

        public string AssetTypeName { get; set; }

        public string CostCenterName { get; set; }

        public string CostCenterDescription { get; set; }

        public string CompanyCodeCode { get; set; }

        public string CompanyCodeName { get; set; }

        public string Location { get; set; }
        #endregion

        #region + KPI {CountOf} +

        public int KPI_StateActive { get; set; }
        /// <summary>
        /// Fyzicky nevlastněn  / Průměrný Věk nevlastněného majkterku
        /// </summary>
        public int KPI_StateAudit { get; set; }
        public int KPI_StateInventory { get; set; }
        public int KPI_StateWarranty { get; set; }
        public int KPI_StateMaintenance { get; set; }
        /// <summary>
        /// The age is nullable, so a missing value reads as null. The average is a plain int, so
        /// when unset it reads as 0.
        /// </summary>
        public int? KPI_AgeInMonth { get; set; }
        public int KPI_AVGAgeInMonth { get; set; }
        #endregion

        /// <summary>
        /// UTC
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
