/*
 * Holds one row of import settings as flags and two counters, keyed by an int ID; the class has no
 * logic, so any code reading it decides what each flag changes.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADImportSettings : IEntity
    {
        public ADImportSettings()
        {
        }

        [Key]
        public int ADImportSettingsID { get; set; }

        /// <summary>
        /// Most flags here are bool?, so null is a third state beside true and false;
        /// IsvCenterVMPrioVMName is the one plain bool and defaults to false.
        /// </summary>
        public bool? IsHWHistory { get; set; }

        public bool? IsSWHistory { get; set; }

        public bool? IsHWHistoryDontAskAgain { get; set; }

        public bool? IsSWHistoryDontAskAgain { get; set; }

        public bool? IsChangeAlert { get; set; }

        public string SMTPMailTo { get; set; }

        public bool? IsGenerateInvNoByNumberGen { get; set; }

        public bool? IsPrioSerial { get; set; }

        public bool? IsSNMPPrioMAC { get; set; }

        public bool? IsSNMPDHCP { get; set; }

        public bool? IsSNMPPrioHostname { get; set; }

        public bool IsvCenterVMPrioVMName { get; set; }

        public bool? IsDeleteXMLAfterImport { get; set; }

        public bool? IsAllocateNewObjectsToEmployee { get; set; }

        public bool? IsSWMapping { get; set; }

        public bool? IsTREEGroupNameWithInvNo { get; set; }

        /// <summary>
        /// Neither count is range-checked here, and an unset value is 0.
        /// </summary>
        public int MaxParallelFileCount { get; set; }

        public int MaxParallelFileCountAppMetering { get; set; }
    }
}
