/*
 * Loader options record with no behaviour. For location levels, cost center and company code it
 * pairs an export flag with the name of an attribute, then adds search restrictions and
 * user-handling flags. Flags mix bool and bool?, so some can never be null while others can.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADLoaderSettingsIOModel
{
    public int ADLoaderSettingsID { get; set; }
    public bool IsExportLocation { get; set; }
    public string AttributeNameForLocation { get; set; } = string.Empty;
    /// <summary>
    /// Nullable flags start as false, so a fresh instance reads as an unchecked option; null arises
    /// only when set explicitly.
    /// </summary>
    public bool? IsExportBuilding { get; set; } = false;
    public string AttributeNameForBuilding { get; set; } = string.Empty;
    public bool? IsExportFloor { get; set; } = false;
    public string AttributeNameForFloor { get; set; } = string.Empty;
    public bool IsExportRoom { get; set; }
    public string AttributeNameForRoom { get; set; } = string.Empty;
    public bool IsExportCostCenter { get; set; }
    public string AttributeNameForCostCenter { get; set; } = string.Empty;
    /// <summary>
    /// Company code export carries both a reference type number and an optional ID; this class does
    /// not decide between them.
    /// </summary>
    public int CompanyCodeExportRefType { get; set; }
    public int? CompanyCodeID { get; set; }
    public string AttributeNameForCompanyCode { get; set; } = string.Empty;
    public bool IsExportSearchFirstLastname { get; set; }
    public bool IsExportSearchOnlySameLocation { get; set; }
    public bool IsExportSearchOnlySameBuilding { get; set; }
    public bool IsExportSearchOnlySameFloor { get; set; }
    public bool IsExportSearchOnlySameRoom { get; set; }
    public bool IsExportCutDomainAtUserName { get; set; }
    public bool? IsExportSearchEMail { get; set; } = false;
    public bool IsExportCompanyAttribute { get; set; }
    public bool? ADLoaderDepartmentWithOUParent { get; set; } = false;
    public bool IsExportDisabledUsers { get; set; }
    public bool? IsShowDeactivatedUsers { get; set; } = false;
    public bool? UserNameFromPrincipalName { get; set; } = false;
    public int? ADLoaderDepartmentType { get; set; }
    public bool IsDisableNonExistingADLoaderEmployee { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
