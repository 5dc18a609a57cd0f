namespace DRARIRA.Blazor.KPIView.Enums;

/// <summary>The state of one KPI of an asset, as the KPI procedure returns it.</summary>
public enum KPIDataState
{
    NotRelevant = -1,
    NoData = 0,
    Ok = 1,
    Expired = 2,
}
