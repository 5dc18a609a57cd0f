/*
 * Describes one service found on a device. Its caption, name, path, type and start account are
 * stored as nullable long IDs into the separate lookup models. Start mode, status and error
 * control stay as inline strings.
 */
using DRARIRA.AssetDesk.API.Model;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class SWEnvironmentServiceIOModel
    {
        public long SWEnvironmentServiceID { get; set; }
        public int DeviceID { get; set; }
        public long? SWEnvServiceCaptionID { get; set; }
        public long? SWEnvServiceServiceNameID { get; set; }
        public long? SWEnvServicePathNameID { get; set; }
        public long? SWEnvServiceServiceTypeID { get; set; }
        public string StartMode { get; set; } = string.Empty;
        public string ServiceStatus { get; set; } = string.Empty;
        public long? SWEnvServiceStartAccountNameID { get; set; }
        public string ErrorControl { get; set; } = string.Empty;
        public int? TagId { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
