/*
 * Describes one row of the installed software report. It holds the network name and address, asset
 * identity and scan data, and one installed product with its install details. It also carries cost
 * assignment, OS architecture and current location. It extends
 * RtReportBranchToTargetResponseModel, which adds the log group and connected node fields.
 */
using System;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report
{
    public class RtInstalledSoftwareResponseModel:RtReportBranchToTargetResponseModel
    {
        /// <summary>
        /// name (from Windows Network)
        /// </summary>
        public string DomainName { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// This is a separate string from IPAddress. The class does not derive one from the other,
        /// so each must be filled on its own.
        /// </summary>
        public string IPAddressForSearch { get; set; }

        #region Asset - ok
        public string AssetName { get; set; }
        public string SerialNo { get; set; }
        public string SerialNoChassis { get; set; }
        public DateTime? ScannedAt { get; set; }
        public string ScannedBy { get; set; }
        /// <summary>
        /// The status ID and its name are separate properties and are not kept in sync here.
        /// </summary>
        public int? AssetStatusID { get; set; }
        public string AssetStatus { get; set; }
        #endregion

        #region InstalledSW
        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public string ProdVendor { get; set; }
        public string Descr { get; set; }
        public DateTime? InstallDate { get; set; }
        public string ProductKey { get; set; }
        public string ProductID { get; set; }
        public string InstDir { get; set; }
        public string UninstallString { get; set; }
        /// <summary>
        /// This is a long?, so sizes above the int range fit, and a missing size stays null.
        /// </summary>
        public long? FileSize { get; set; }
        public string SQLCollation { get; set; }
        public string SQLInstanceName { get; set; }
        public bool? IsVirtual { get; set; }
        #endregion

        #region ===== [Cost] =====

        public string CompanyCodeCode { get; set; }

        public string CompanyCodeName { get; set; }

        public string CompanyCodeDescription { get; set; }

        public string CostCenterName { get; set; }

        public string CostCenterDescription { get; set; }
        #endregion

        /// <summary>
        /// Operating System Architecture Information
        /// </summary>
        public string OSArchitecture { get; set; }

        #region ===== [Current location] =====

        public string Location { get; set; }

        public string Building { get; set; }

        public string Floor { get; set; }

        public string Room { get; set; }

        public string RoomType { get; set; }

        public string Department { get; set; }

        public string Employee { get; set; }
        #endregion

        /// <summary>
        /// This is nullable and has no range check in this class.
        /// </summary>
        public int? Percent { get; set; }
    }
}
