/*
 * Carries one link between a software catalog entry and a referenced object, identified by RefType
 * and an optional RefID. It also holds license data, coverage flags, requirement figures,
 * group-based determination fields, and both create and update audit stamps. It has only plain
 * properties, so keeping these fields consistent is up to the code that fills it.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class SWCatalogToObjectIOModel
{
    /// <summary>
    /// The key is a long, unlike the int catalog ID, so values above int.MaxValue fit here.
    /// </summary>
    public long SWCatalogToObjectID { get; set; }
    public int SWCatalogID { get; set; }
    public int RefType { get; set; }
    /// <summary>
    /// RefID is nullable while RefType is not, so a row can name a reference type without any
    /// referenced ID.
    /// </summary>
    public int? RefID { get; set; }
    public string ProductKey { get; set; } = string.Empty;
    public string LicenseNo { get; set; } = string.Empty;
    public string Descr { get; set; } = string.Empty;
    public bool IsSecondaryUse { get; set; }
    public bool IsCoveredByDataCenter { get; set; }
    public bool IsCoveredByBundle { get; set; }
    public string ProductNo { get; set; } = string.Empty;
    public int? SWLicensesID { get; set; }
    public int SWLicenseMetricID { get; set; }
    public bool Mapping { get; set; }
    public DateTime? InstalledAt { get; set; }
    public int? LicQuantity { get; set; }
    public DateTime? LicAllocatedAt { get; set; }
    public int? LicRequirement { get; set; }
    public int DeterminationOfReq { get; set; }
    public string ADGroupName { get; set; } = string.Empty;
    public string ADguid { get; set; } = string.Empty;
    public string ADDomain { get; set; } = string.Empty;
    public int ADTypeOfDetermination { get; set; }
    public DateTime? ADLastDeterminationOfReq { get; set; }
    public int? SWCatalogAllocationByADID { get; set; }
    public string SWCatalogAllocationADguid { get; set; } = string.Empty;
    public int? ObjectHandoverProtocolID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
    public DateTime CreateDate { get; set; }
    public string CreateUser { get; set; } = string.Empty;
    public string CreateLogOnUser { get; set; } = string.Empty;
}
