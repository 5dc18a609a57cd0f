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
    // The report groups' rights, as the menu checks them (the tree page's report cards).
    Inventory_Device = 107,
    Inventory_Misc = 108,
    OperatingSystems_ = 109,
    Software___File_System = 12,
    AssetApplication = 291,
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

/// <summary>The building rights under the names the building list uses (as the other master data lists' literals).</summary>
public enum EADRights
{
    ADRight_MasterAsset_Building_New = 44,
    ADRight_MasterAsset_Building_Delete = 45,
}

/// <summary>The building rights under the names the building overview uses.</summary>
public static class SpecificObjects
{
    public enum SpecificObject
    {
        Special_Detail_Building_ChangeLocation_SO = 28,
        Special_Detail_Building_Edit_SO = 44,
        Special_Detail_Building_Read_SO = 119,
    }
}

/// <summary>The company code rights under the names its detail uses (145 reads, as the menu's link; 146 writes, as the list's New).</summary>
public enum EnumADCRMenu
{
    ADC_ANLSTM_Mandant_Lesen = 145,
    ADC_ANLSTM_Mandant_Edieren = 146,
}
