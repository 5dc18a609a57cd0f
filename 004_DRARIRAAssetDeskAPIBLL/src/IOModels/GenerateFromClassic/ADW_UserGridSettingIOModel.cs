/*
 * Per-user, per-grid setting string with creation and update stamps. Setting has no initializer
 * and starts null, while the two audit names start empty and both timestamps are nullable.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADW_UserGridSettingIOModel
{
    public long ADW_UserGridSettingID { get; set; }
    public string Setting { get; set; }
    public long UserAdminID { get; set; }
    public int GridID { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
    public string CreatedBy { get; set; } = string.Empty;
    public string UpdatedBy { get; set; } = string.Empty;
}
