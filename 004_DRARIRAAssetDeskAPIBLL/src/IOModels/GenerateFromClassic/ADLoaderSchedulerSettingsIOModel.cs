/*
 * Scheduled job record for a loader: a name, a description, a determination type number, an
 * optional settings profile key, the timing fields, and the last-update audit trio.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADLoaderSchedulerSettingsIOModel
{
    public int ADLoaderSchedulerSettingsID { get; set; }
    public string JobName { get; set; } = string.Empty;
    public int ADDeterminationType { get; set; }
    public int? ADLoaderSettingsProfileID { get; set; }
    public string JobDescription { get; set; } = string.Empty;
    /// <summary>
    /// Timing parts are strings, so nothing here enforces a numeric range, and an unset part is
    /// empty rather than 0.
    /// </summary>
    public string Hour { get; set; } = string.Empty;
    public string Minute { get; set; } = string.Empty;
    public string Day { get; set; } = string.Empty;
    public string Month { get; set; } = string.Empty;
    public string Weekday { get; set; } = string.Empty;
    public bool IsActive { get; set; } = true;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
