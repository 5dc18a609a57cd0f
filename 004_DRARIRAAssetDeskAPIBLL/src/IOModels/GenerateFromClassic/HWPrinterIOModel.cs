/*
 * Carries one printer row of a device as a settable data object with no logic. Most details,
 * including install date and spool setting, are stored as text that starts empty.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_Printer" 
    /// </summary>
    public class HWPrinterIOModel
    {
        public int HWPrinterID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public string PrinterName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Driver { get; set; } = string.Empty;
        public string InstallDate { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
        public string PortName { get; set; } = string.Empty;
        public string Status { get; set; } = string.Empty;
        public string PrintJobDataTyp { get; set; } = string.Empty;
        public string SpoolEnabled { get; set; } = string.Empty;
        public string ShareName { get; set; } = string.Empty;
        public bool? IsNetworkPrinter { get; set; } = false;
        public string Printer_Resolution { get; set; } = string.Empty;
        /// <summary>
        /// Unlike IsNetworkPrinter above, this flag is non-nullable, so it always holds true or
        /// false.
        /// </summary>
        public bool Printer_DisplayAsNetworkPrinter { get; set; } = false;
        /// <summary>
        /// Horizontal and Vertical are nullable 16-bit integers, so values above 32767 cannot be
        /// stored, and an unset value stays null.
        /// </summary>
        public Int16? Horizontal { get; set; } = null;
        public Int16? Vertical { get; set; } = null;
    }

}
