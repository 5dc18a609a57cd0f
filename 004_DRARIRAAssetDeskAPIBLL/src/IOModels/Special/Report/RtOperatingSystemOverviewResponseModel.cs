/*
 * Describes one row of the operating system overview report. It holds the network name and
 * address, asset and OS product data, and scan details. It adds OS settings such as architecture,
 * country, build, time zone and memory, plus Linux firmware and kernel fields, product key and
 * serial data, and current location. Like the other report rows, it extends
 * RtReportBranchToTargetResponseModel with its log group and connected node fields. No member has
 * an initializer, so strings and nullable members start as null.
 */
using System;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report
{
    public class RtOperatingSystemOverviewResponseModel:RtReportBranchToTargetResponseModel
    {
        /// <summary>
        /// name (from Windows Network)
        /// </summary>
        public string Domain { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// This is kept apart from IPAddress and is not derived from it here, so both must be set.
        /// </summary>
        public string IPAddressForSearch { get; set; }

        #region Os info
        public string AssetName { get; set; }
        public string Model { get; set; }
        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public string ProdLanguage { get; set; }
        public string ProdVendor { get; set; }
        public string ServicePack { get; set; }

        ///[AD.DTNB].[NTAssetSW] 

        public int? AssetStatusID { get; set; }
        public string AssetStatus { get; set; }
        public string SerialNo { get; set; }
        public string SerialNoChassis { get; set; }
        public DateTime? ScannedAt { get; set; }
        public string ScannedBy { get; set; }
        #endregion

        #region is info about OS
        public string OSArchitecture { get; set; }

        /// <summary>
        /// NTAssetSW.CountryName
        /// </summary>
        public string CountryName { get; set; }
        public string BuildNo { get; set; }
        /// <summary>
        /// NTAssetSW.TimeZone
        /// </summary>
        public string TimeZone { get; set; }
        /// <summary>
        /// NTAssetSW.OSReleaseID
        /// </summary>
        public string OSReleaseID { get; set; }
        public string CodeSet { get; set; }
        public string ProductKey { get; set; }
        /// <summary>
        /// This is a nullable int, so a row without a memory value keeps null rather than 0. The
        /// class fixes no unit.
        /// </summary>
        public int? PhysMem { get; set; }

        /// <summary>
        /// This is nullable and has no range check in this class.
        /// </summary>
        public int? Percent { get; set; }
        #endregion

        #region Linux info

        /// <summary>
        /// LinuxAssetSW_Firmware <=> load.DTNB.LinuxFirmware
        /// </summary>
        public string Linux_Firmware { get; set; }
        /// <summary>
        /// The Linux fields sit on the same row as the general OS fields. Nothing here requires one
        /// set or the other to be filled.
        /// </summary>
        public string Linux_FirmwareVersion { get; set; }
        public string Linux_FirmwareDescription { get; set; }

        /// <summary>
        /// LinuxAssetSW_Kernel <=> load.DTNB.LinuxKernel
        /// </summary>
        public string Linux_Kernel { get; set; }
        public string Linux_KernelVersion { get; set; }
        #endregion

        public string ProductID { get; set; }
        /// <summary>
        /// This is a bool?, so it holds three states: true, false, or null when no value was set.
        /// </summary>
        public bool? OSDataExecutionProtection { get; set; }

        public string SWProductSerialNo { get; set; }

        #region ===== [Current location] =====

        public string Location { get; set; }

        public string Building { get; set; }

        public string Floor { get; set; }

        public string Room { get; set; }

        public string RoomType { get; set; }

        public string Department { get; set; }

        public string Employee { get; set; }
        #endregion
    }
}
