/*
 * Timing record with a type number, five string time parts, an active flag that starts as true,
 * and audit fields.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADManagerSchedulerSettingsIOModel
{
    public long ADManagerSchedulerSettingsID { get; set; }
    public int ADTimingType { get; set; }
    /// <summary>
    /// Time parts default to empty strings, so an unset part is empty rather than 0, and no range
    /// is enforced.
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
