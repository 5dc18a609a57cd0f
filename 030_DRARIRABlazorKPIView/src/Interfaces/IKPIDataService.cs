using DRARIRA.Blazor.KPIView.Model;

namespace DRARIRA.Blazor.KPIView.Interfaces;

/// <summary>The dashboard's data source: the current KPI rows and their history.</summary>
public interface IKPIDataService
{
    Task<List<KPIData>?> CreateDataAsync();
    Task<List<KPIData>?> GetDataHistoryAsync();
}
