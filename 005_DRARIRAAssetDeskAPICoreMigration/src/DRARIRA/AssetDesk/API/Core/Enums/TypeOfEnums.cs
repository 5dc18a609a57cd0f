namespace DRARIRA.AssetDesk.API.Core.Enums;

/// <summary>
/// The kind of a cloud application. The UI stores the Entra ID settings as CloudWeb, the API reads them as
/// AzureActiveDirectory: one value.
/// </summary>
public enum CloudAppType
{
    AzureActiveDirectory = 1,
    CloudWeb = 1,
}

/// <summary>
/// The kinds of generated numbers of an asset.
/// </summary>
public enum TypeOfAssetNumber
{
    DeviceInventoryNumber = 1,
    StockItemArticleNumber = 2,
    SystemContractNumber = 3,
    SystemInventoryNumber = 4,
    SystemServiceId = 5,
}

/// <summary>
/// What a contract is assigned to (the UI passes these numbers).
/// </summary>
public enum TypeOfContractAssignRefType
{
    Contract = 1,
    Object = 2,
    SWLicense = 3,
    Employee = 5,
    OwnerBusinessUnit = 6,
}

/// <summary>
/// The print form of a handover or return protocol. Names that callers spell several ways share a value. 1 is the
/// label templates' type, as the label printing asks for it.
/// </summary>
public enum TypeOfFormType
{
    HandoverProtocol = 9,
    HandoveProtocol = 9,
    Handover = 9,
    HandoverProtocolExport = 9,
    HandoverProtocolExportAssetsByEmployee = 4,
    ReportAssetDisposal = 5,
    Return = 8,
    ReturnAll = 7,
    ReturnProtocol = 8,
}

/// <summary>
/// The object kinds that user-defined fields belong to. Names that callers spell several ways share a value.
/// </summary>
public enum TypeOfTableUserDefInfos
{
    AbstractObject = 1,
    ObjectAbstract = 1,
    Asset = 2,
    AssetMobile = 3,
    AssetPC = 4,
    AssetPrinter = 5,
    Assignment = 6,
    Building = 7,
    BUILDING = 7,
    Buildings = 7,
    Chattel = 8,
    Contract = 9,
    Department = 10,
    Device = 11,
    DeviceType = 12,
    Employee = 13,
    Enterprise = 14,
    FA_Asset = 15,
    FA_Org1 = 16,
    FA_Org2 = 17,
    Floor = 18,
    Floors = 18,
    udi_Floor = 18,
    General = 19,
    Inventory_Rooms = 20,
    Location = 21,
    Locations = 21,
    Phone = 22,
    PurchaseProcess = 23,
    Room = 24,
    SWCatToObject = 25,
    SWCatalog = 26,
    SWLicenses = 27,
    SWLicences = 27,
    ServiceRequest = 28,
    ServiceType = 29,
    Software = 30,
    User = 31,
}

/// <summary>
/// The object kinds of a change-history entry. The asset detail writes Asset (Device's setting), AssetMobile or
/// AssetPrinter; the names its overviews' history popups ask for share those values.
/// </summary>
public enum TypeOfUserChangeHistory
{
    All_Contracts = 1,
    Asset = 2,
    AssetAndAnnualReports = 2,
    AssetChattel = 2,
    AssetCommercial = 5,
    AssetData = 6,
    AssetDetailEventLog = 9,
    AssetManaged = 8,
    AssetMobile = 9,
    AssetPrinter = 10,
    Asset_SNMP = 10,
    ChangeUserForContract = 12,
    Chattel = 13,
    CommercialData = 14,
    Contract = 15,
    Department = 16,
    Device = 2,
    ENBLOC_ASSET_PARAMETER_ABSTRACT = 18,
    EnBlocChattel = 19,
    EnBlocEditSNMP = 20,
    Enblocdata = 21,
    Managed = 2,
    Modified = 2,
    Person = 24,
    SWCatalog = 25,
    SWCatalogToObject = 26,
    SWLicenses = 27,
    ServiceType = 28,
    TreeNodeToResponsible = 29,
    UserAdminAsset_CarManagement = 30,
    UserAdminAsset_ComputersOnline = 31,
    UserAdminAsset_ERPModule = 32,
    ValueChangedAnAsset = 2,
}

/// <summary>
/// The kind of change of a change-history entry. Names that callers spell several ways share a value.
/// </summary>
public enum TypeOfUserChangeHistoryHistoryEventType
{
    ChangeTheDetailsOfTheConfigurationItem = 1,
    Changed = 2,
    Create = 3,
    Created = 3,
    CurrentData = 4,
    Edit = 5,
    Editation = 6,
    ItemModified = 7,
    Modified = 8,
    ModifyItemsOfList = 9,
    ModifyManualEdit = 10,
    ModifyProps = 11,
    Restored = 12,
    Update = 13,
    UPDATE = 13,
    Updated = 13,
    UpdatedByUser = 14,
}

/// <summary>
/// How a user-defined field is shown and filled: the API and the UI name the combo list and the report each two ways;
/// a setting without a display type (null, read as 0) is a simple field.
/// </summary>
public enum TypeOfUserDefInfosDisplay
{
    Combo = 1,
    ComboList = 1,
    Report = 2,
    ReportSQL = 2,
    Simple = 0,
}

/// <summary>
/// The object kinds that a user role grants rights to (contracts 1 and 2; 7 and 8 are the user-defined fields, as
/// UserRoleToAbstractService clears them).
/// </summary>
public enum TypeOfUserRoleToAbstract
{
    Contract = 1,
    ContractGroup = 2,
    AdDevice = 3,
    AdNodeType = 4,
    AdPlace = 5,
    AdSoft = 6,
    AdSuplier = 9,
}

/// <summary>
/// The life status of an asset.
/// </summary>
public enum AssetLifeStatus
{
    Active = 1,
}

/// <summary>
/// The kind of tree node or object that a record is connected to. Names that callers spell several ways share a value.
/// </summary>
public enum ConnectedNodeType
{
    None = 0,
    Room = 4,
    Rooms = 4,
    Department = 5,
    Employee = 6,
    Building = 7,
    Buildings = 7,
    Location = 9,
    Floor = 16,
    Mobile = 20,
    MasterData = 21,
    ADEmployees = 22,
    ADManager = 23,
    ADManagerGroup = 24,
    AssetFlowHall = 25,
    CodeUnassigned = 26,
    DynamicGroup = 27,
    ForRunner = 28,
    IsNetworkRoot = 29,
    Redirect = 30,
    VL_ClientName = 31,
    VL_Group = 32,
    VL_NewADEmployee = 33,
    VL_Type = 34,
    WorkingFile = 35,
    software_distribution = 36,
}

/// <summary>
/// The life status of a device.
/// </summary>
public enum DeviceLifeStatus
{
    Active = 1,
}

/// <summary>
/// The status of a device.
/// </summary>
public enum DeviceStatus
{
    Active = 1,
}

/// <summary>
/// The kind of object that a software catalog entry is assigned to.
/// </summary>
public enum SWCatalogToObjectRefType
{
    Workstation = 1,
    Server = 2,
}

/// <summary>
/// The kind of node that an object is stored under: a PC's software tab asks for its catalogue as software_distribution.
/// </summary>
public enum StoreNodeType
{
    Workstation = 36,
}

/// <summary>
/// The object kind passed to the delete procedures.
/// </summary>
public enum StoredProcedureRefType
{
    Department = 5,
}

/// <summary>
/// What a tree node refers to.
/// </summary>
public enum TreeNodeRef
{
    Device = 3,
    TreeRootInventory = 1,
}

/// <summary>
/// The kind of a tree node.
/// </summary>
public enum TreeNodeType
{
    Room = 4,
}

/// <summary>
/// The asset groups, numbered as the asset detail's literals have them (1 PC and server, 2 SNMP, 3 unmanaged,
/// 4 managed, 5 mobile, 10 chattel, 20 abstract). Names that callers spell several ways share a value; printers are
/// network (SNMP) devices. The info tree's server and scanner branch (6, 7) is no group of these.
/// </summary>
public enum TypeOfAssetGroup
{
    Client = 1,
    PC = 1,
    DEVICE_PERSONAL_COMPUTER = 1,
    Desktops = 1,
    Laptops = 1,
    Server = 1,
    Servers = 1,
    Printer = 2,
    Mobile = 5,
    DEVICE_SERVER = 6,
    DEVICE_SCANNER = 7,
}

/// <summary>
/// The kind of partner of a contract. Names that callers spell several ways share a value.
/// </summary>
public enum TypeOfContractPartner
{
    Vendor = 1,
    Employee = 2,
    Employeer = 2,
    Partner = 3,
}

/// <summary>
/// What a contract reminder refers to.
/// </summary>
public enum TypeOfContractReminderRefType
{
    Appointment = 1,
}

/// <summary>
/// The kind of a reminder.
/// </summary>
public enum TypeOfReminderType
{
    Contract = 1,
}

/// <summary>
/// The kinds of adapter cards, by the type names that the card rows hold.
/// </summary>
public enum HW_AdapterType
{
    NET = 1,
    SOUND = 2,
    VIDEO = 3,
}
