namespace DRARIRA.AssetDesk.API.Core.Enums;

/// <summary>
/// User rights (RightAssetDesk ids) as the asset reports check them. The numbers are those the chattel and
/// installed-software reports test literally for the same column bands.
/// </summary>
public enum TypeOfUserRightsClassic
{
    /// <summary>User administration: user roles and users (the menu's and role detail's right 13).</summary>
    UserAdmin = 13,
    ManageInventoryAssets = 87,
    DisplayAddressData = 201,
    ManageUDFValues = 207,
    ManageCostCenter = 317,
    ManageSupportCenter = 319,
}

/// <summary>The same rights under the names the enterprise asset report uses.</summary>
public enum TypeOfRight
{
    Read_CommercialFinance = 87,
    ContainerProjection = 201,
    UserDefinedSymbols = 207,
    Read_CommercialCostCenter = 317,
    Read_CommercialServiceOwning = 319,
}

/// <summary>Grid ids of the asset reports (their GridUISettingID).</summary>
public enum TypeOfAssetGridFunction
{
    Default_EnterpriseAssetOverview = 200,
}
