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

// The asset detail's rights (001 Details/Asset). Where the detail's other groups test a number literally for the same
// band, the name takes that number (edit 23, read 196, inventory number 104, cost-centre access 287, cost centre 317,
// service type 319, contracts 101); the others are not in the commit and are chosen here (1101-1107).

/// <summary>The asset detail's tabs.</summary>
public enum ModulePermission
{
    TabAssetSoftware = 1101,
    TabAssetHardware = 1102,
    TabAssetNetwork = 1103,
    TabUserDefined = 1104,
}

/// <summary>The commercial tab's rights.</summary>
public enum FunctRight
{
    SymbolMD2 = 23,
    AssetMD = 196,
    SymbolMD_NoEditAfterCreate = 104,
    AssetMD_CostCenter_CIC_Access = 287,
    AssetMD_CostCenter_Display = 317,
    AssetMD_ServiceType_Display = 319,
    ContractMD = 101,
}

/// <summary>The abstract asset's overview rights.</summary>
public enum DesignElementsCode
{
    BAbstractSave = 23,
    BAbstractSaveRead = 196,
    BEditInvNo = 104,
    BAddCostCentre = 287,
    BDisplayCostCentre = 317,
    BSetDefaultServiceTypeToServiceTypeIDcol = 319,
}

/// <summary>The chattel's overview rights.</summary>
public enum UserRights
{
    AssetChattelDetailEdit = 23,
    AssetChattelDetail = 196,
}

/// <summary>The mobile's overview rights.</summary>
public enum ObjectRightsCategoryDocNameEnum : short
{
    V_Object_02_AssetGroup_12_6_Asset_05_Mobile = 23,
    V_Object_10_AssetGroup_20_236_Read = 196,
}

/// <summary>The responsible person on the info tab.</summary>
public enum DRARIRARights
{
    ChangeOrganisationRights = 1105,
    ChangeOrganisationLogin = 1106,
}

/// <summary>Moving an asset in the tree (localisation tab).</summary>
public enum RightSelectName
{
    MultidimensionalLog = 1107,
}

/// <summary>
/// A node's own right (ObjectRight): 1 lets the user only see that the node exists, 3 is full control (the reports
/// count rows with 3 or more as editable). The detail spells full control several ways.
/// </summary>
public enum ObjectRight
{
    QueryThePermission = 1,
    All = 3,
}

public enum ASRights { Owner = 3 }

public enum RightTypeOfObject { Write = 3 }

public enum DRARIRARightAccessType { Administrator = 3 }

public static class ObjectRightOpts
{
    public const int FullControl = 3;
}
