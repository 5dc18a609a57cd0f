/*
 * Describes one row of the license overview report: software catalog data, the applicable license
 * metric, license balance counts, value figures, a colour and catalog links. It extends
 * RtReportBranchToTargetResponseModel, which adds the log group, connected node ID and node type
 * fields.
 */
using System;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.LM
{
    public class RtLicenseOverviewResponseModel : RtReportBranchToTargetResponseModel
    {
        #region ===== [Software] =====

        /// <summary>
        /// Katalogové číslo
        /// </summary>
        public int? CatalogNo { get; set; }

        public string ProdName { get; set; }

        public string ProdVersion { get; set; }

        public string ProdVendor { get; set; }

        /// <summary>
        /// Poslední aktualizace
        /// </summary>
        public DateTime UpdatedAt { get; set; }

        /// <summary>
        /// This is an int? rather than a bool, so callers compare it against numbers, and null
        /// stays separate from any value.
        /// </summary>
        public int? IsLicenseRequired { get; set; }

        public string SupportTo { get; set; }

        public string CategoryName { get; set; }

        #endregion

        #region ===== [SW License Metrics] =====

        public int? Affected { get; set; }

        public string SWLicenseMetricName { get; set; }

        public int? SWLicenseMetricID { get; set; }
        #endregion

        #region ===== [License bilance] =====

        public int? LicensesRequirement { get; set; }

        public int? LicensesAllocated { get; set; }

        public int? LicensesUsed { get; set; }

        public int? LicensesDifference { get; set; }

        public int? LicensesBought { get; set; }

        public int? LicensesUsable { get; set; }

        public int? LicensesFree { get; set; }

        public int? LicensesPlusMinus { get; set; }

        public int? Threshold { get; set; }

        /// <summary>
        /// The value figures are double? while the counts above are int?, so each can be null
        /// independently of the counts.
        /// </summary>
        public double? LicensesValuePotential { get; set; }

        public double? LicensesValueRisk { get; set; }

        public double? LicensesPriceForOneValue { get; set; }
        #endregion

        public long? Color { get; set; }
    
        public long? SWCatalogID { get; set; }
        public long? BundleSWCatalogID { get; set; }
        /// <summary>
        /// This is a string, unlike the single long? above, so it can carry several IDs as text.
        /// The class defines no format for that text.
        /// </summary>
        public string BundleSWCatalogIDs { get; set; }
    }
}
