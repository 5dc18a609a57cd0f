namespace DRARIRA.AssetDesk.Lifecycle;

// The numbers the part's screens test. Rights are RightAssetDesk ids, as the asset detail screens (001) and the asset
// reports test them literally: 23/196 edit/read an asset's base data, 197 its info, 87 its commercial data, 317/319
// show cost centre/service type, 287 choose a cost centre.

/// <summary>A KPI state as the KPI procedure returns it; None marks a state the asset does not have.</summary>
public enum TypeOfKPIDataState
{
    NoSetting = -1,
    NoData = 0,
    Ok = 1,
    Expired = 2,
    None = 3,
}

/// <summary>The asset group whose info shows the virtual system (PC and server).</summary>
public enum TypeAssetOrGroup
{
    IsVirtual = 1,
}

/// <summary>Node ids of the asset info tree, as the asset detail's info tree numbers them.</summary>
public enum TypeTreeRootAsset
{
    Virtual = 11,
    Responsible = 12,
}

public enum AssetInformationRight
{
    UserInfoEdit = 197,
}

public enum AssetFieldRightsEn
{
    asset_baseinfo_editable = 23,
    asset_baseinfo_visible = 196,
    asset_baseinfo_display_costcenter = 317,
    asset_baseinfo_display_servicetype = 319,
    asset_baseinfo_select_costcenter = 287,
}

public enum TypeOfAccessRights
{
    EbCopyMoveFromXrefHost = 23,
    AssetChattelReadable = 196,
}

public enum SystemLibraryRightsType
{
    ASSETCOMMERCIAL_UPDATE = 87,
    ASSETCOMMERCIAL_READ = 87,
    ASSETCOMMERCIAL_DISPLAYDEFAULTSERVICETYPE = 319,
    ASSETCOMMERCIAL_SELECTCOSTCENTER = 287,
    ASSETCOMMERCIAL_DISPLAYCOSTCENTERINCOMMERCIALINFO = 317,
}

public enum DeviceGroupIdEnum
{
    Chattel = 10,
}

/// <summary>The kind of number the number generator draws (TypeOfAssetNumber).</summary>
public enum InventoryNumberAssetTransTypeEnum
{
    NewAsset = 1,
}
