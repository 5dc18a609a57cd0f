/*
 * Record of one process event on a device, pointing to a process row by ID and optionally to a
 * file path row.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ApplicationMeteringEventIOModel
{
    public int ApplicationMeteringEventID { get; set; }
    public int DeviceID { get; set; }
    public int ApplicationMeteringProcessID { get; set; }
    public string Productversion { get; set; } = string.Empty;
    public string ProcessUser { get; set; } = string.Empty;
    public string ProcessClient { get; set; } = string.Empty;
    /// <summary>
    /// Only the file creation date is nullable; EventCreateDate and LastUpdate stay at
    /// DateTime.MinValue when unset.
    /// </summary>
    public DateTime? ProcessFileCreateDate { get; set; }
    public DateTime EventCreateDate { get; set; }
    public DateTime LastUpdate { get; set; }
    public int? ApplicationMeteringFilePathID { get; set; }
    public string Action { get; set; } = string.Empty;
}
