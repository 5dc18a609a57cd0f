/*
 * Record of an asset at disposal: its last location, department and employee as text, who disposed
 * of it and why, receipt status, cost assignment, value, and audit fields.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class AssetDisposedDataIOModel
{
    public long AssetDisposedDataID { get; set; }
    public long AssetID { get; set; }
    /// <summary>
    /// Placement is kept as text rather than as keys, and each of these strings starts empty.
    /// </summary>
    public string LastLocation { get; set; } = string.Empty;
    public string LastBuilding { get; set; } = string.Empty;
    public string LastFloor { get; set; } = string.Empty;
    public string LastDepartment { get; set; } = string.Empty;
    public string LastRoom { get; set; } = string.Empty;
    public string LastEmployee { get; set; } = string.Empty;
    /// <summary>
    /// Not nullable, so it stays at DateTime.MinValue if never set.
    /// </summary>
    public DateTime DisposalDate { get; set; }
    public string EmployeeDisposed { get; set; } = string.Empty;
    public string DisposalReason { get; set; } = string.Empty;
    public bool ReceiptPrinted { get; set; }
    public string Consumer { get; set; } = string.Empty;
    public string CostCenter { get; set; } = string.Empty;
    public string CostUnit { get; set; } = string.Empty;
    public int? CompanyCodeID { get; set; }
    public decimal? AssetValue { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
