using DRARIRA.Blazor.KPIView.Enums;

namespace DRARIRA.Blazor.KPIView.Model;

/// <summary>One KPI row of an asset: its groupings, its states and age, and when the figures were taken.</summary>
public class KPIData
{
    public string ObjectType { get; set; }
    public string CostCenter { get; set; }
    public string Location { get; set; }
    public string CompanyCode { get; set; }
    public int? Age { get; set; }
    public KPIDataState? AuditState { get; set; }
    public KPIDataState? InventoryState { get; set; }
    public KPIDataState? WarrantyState { get; set; }
    public KPIDataState? MaintenanceState { get; set; }
    public DateTime CreateDate { get; set; }
}
