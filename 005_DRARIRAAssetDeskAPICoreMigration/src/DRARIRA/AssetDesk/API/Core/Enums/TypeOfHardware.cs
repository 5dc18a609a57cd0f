namespace DRARIRA.AssetDesk.API.Core.Enums;

/// <summary>Drive groups of the hardware tab's drive tree; the numbers are the node types its detail switches on.</summary>
public enum HW_DriveType
{
    Floppy = 1,
    Tapedrive = 4,
    LogicalDisk = 5,
    Usb = 6,
}

/// <summary>
/// Node types of the IDE/SCSI/ports tree: controller 1 and channel 2 as the tree sets them, the devices by their
/// upper-cased HWStorage.Category, numbered as the detail switches on them (COM and LPT share one view).
/// </summary>
public enum HW_IdeScsiPort
{
    CONTROLLER = 1,
    CHANNEL = 2,
    HDD = 3,
    COM = 4,
    LPT = 5,
    CDROM = 6,
    PORT = 7,
}

/// <summary>
/// A device type's unique kind (DeviceType.RefType, read as AssetType_AssetUniqueType): Linux and Igel thin clients
/// get the Linux view of the OS. The commit holds no numbers for them; these are chosen here.
/// </summary>
public enum AssetUniqueType
{
    Linux = 1,
    Igel = 2,
}
