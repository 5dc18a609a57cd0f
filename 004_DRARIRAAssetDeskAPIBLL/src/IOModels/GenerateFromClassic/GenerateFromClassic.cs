/*
 * Declares plain data models with no behaviour: each class only stores values through
 * auto-properties. Most strings start as string.Empty, so reading one gives "" rather than null
 * until something else is assigned. The exceptions start as null: NodeName, StoreMovementReason,
 * ManualDescr, MIBOID, the byte arrays and the two lists. Several classes repeat an id name with
 * the same type, such as the Int64 PurchaseOrderItemDeliveredID or the Int32 RoomID, so those
 * values pass between models without conversion. Non-nullable DateTime properties read
 * DateTime.MinValue until they are set.
 */
using System;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
  public partial class PurchaseOrderItemDeliveredIOModel
  {
    /// <summary>
    /// This key is Int64, unlike the Int32 PurchaseOrderID beside it, so it can go past
    /// Int32.MaxValue (2,147,483,647); copying it into an int needs an explicit narrowing cast.
    /// </summary>
    public System.Int64 PurchaseOrderItemDeliveredID { get; set; }

    public System.Int32 PurchaseOrderID { get; set; }

    /// <summary>
    /// This is nullable while PurchaseOrderID is required, so a record can carry an order id with
    /// no item id; reading .Value while it is null throws InvalidOperationException.
    /// </summary>
    public System.Int32? PurchaseOrderItemID { get; set; }

    /// <summary>
    /// This is a plain Int32, but PurchaseOrderItemIOModel.DeliveryCreateAs is Int32?, so copying
    /// from that model into this one needs a fallback such as ?? 0.
    /// </summary>
    public System.Int32 DeliveryCreateAs { get; set; }

    public System.String DeliveryNote { get; set; } = string.Empty;

    /// <summary>
    /// A Double holds fractional quantities such as 2.5, but sums of many doubles can drift in the
    /// last digits, so equality tests need a tolerance.
    /// </summary>
    public System.Double DeliverySize { get; set; }

    /// <summary>
    /// Non-nullable, so an unset value reads as DateTime.MinValue rather than null; "not given" can
    /// only be detected by comparing against that minimum.
    /// </summary>
    public System.DateTime DeliveryDate { get; set; }

    public System.DateTime CreateDate { get; set; }

    public System.String CreateUser { get; set; } = string.Empty;

    public System.String CreateLogOnUser { get; set; } = string.Empty;

  }

  public partial class PurchaseOrderItemDeliveredToIOModel
  {
    /// <summary>
    /// This class has its own Int64 key, and PurchaseOrderItemDeliveredID below has the same name
    /// and Int64 type as the key of PurchaseOrderItemDeliveredIOModel, so values move between the
    /// two without conversion.
    /// </summary>
    public System.Int64 PurchaseOrderItemDeliveredToID { get; set; }

    public System.Int64 PurchaseOrderItemDeliveredID { get; set; }

    /// <summary>
    /// The three DeliveryRef fields are nullable and independent; the type sets no rule linking
    /// them, so any mix of set and null values can be stored.
    /// </summary>
    public System.Int32? DeliveryRefType { get; set; }

    public System.Int32? DeliveryRefID { get; set; }

    public System.Int32? DeliveryRefItemID { get; set; }

  }

  public partial class PurchaseOrderItemIOModel
  {
    /// <summary>
    /// This key is a required Int32, while PurchaseOrderItemDeliveredIOModel stores
    /// PurchaseOrderItemID as Int32?; assigning this value there needs no cast, but the reverse
    /// needs a null check.
    /// </summary>
    public System.Int32 PurchaseOrderItemID { get; set; }

    public System.Int32 PurchaseOrderID { get; set; }

    public System.Int32? PurchaseOfferID { get; set; }

    public System.Int32? PositionNumber { get; set; }

    public System.Int32 ArticleID { get; set; }

    public System.Int32? SWCatalogID { get; set; }

    public System.String ArticleName { get; set; } = string.Empty;

    public System.String ArticleDescription { get; set; } = string.Empty;

    public System.String ManuPartNumber { get; set; } = string.Empty;

    /// <summary>
    /// OrderSize and DeliverySize are Double?, so null stays distinct from 0; lifted arithmetic
    /// gives null if either side is null, so 5.0 - null is null.
    /// </summary>
    public System.Double? OrderSize { get; set; }

    public System.Double? DeliverySize { get; set; }

    /// <summary>
    /// Money fields use Decimal?, which keeps base-10 values exact: 0.1m + 0.2m equals 0.3m,
    /// whereas the same sum in double gives 0.30000000000000004. Tax is Double?, so multiplying it
    /// with these needs an explicit conversion.
    /// </summary>
    public System.Decimal? UnitPrice { get; set; }

    public System.Decimal? PurchasePrice { get; set; }

    public System.Double? Tax { get; set; }

    public System.Decimal? PriceDeliverer { get; set; }

    /// <summary>
    /// This is an Int32?, unlike the Double? sizes above, so it holds whole numbers only.
    /// </summary>
    public System.Int32? PriceQuantityDeliverer { get; set; }

    public System.String OrderText { get; set; } = string.Empty;

    public System.String ArticleUnitText { get; set; } = string.Empty;

    public System.String ArticleNoExt { get; set; } = string.Empty;

    public System.String ArticleGroup { get; set; } = string.Empty;

    public System.String InvestmentNo { get; set; } = string.Empty;

    public System.Int32? DeliveryCreateAs { get; set; }

    public System.Int32? DeliveryObjectTypeID { get; set; }

    public System.Int32? DeliveryCostCenterID { get; set; }

    public System.Int32? DeliveryComponentRefID { get; set; }

    /// <summary>
    /// This Boolean? starts as false, so a new object reads false; null appears only if null is
    /// assigned, which gives the property three possible states.
    /// </summary>
    public System.Boolean? IsPriceQuantityPUDeliverer { get; set; } = false;

    /// <summary>
    /// This LastUpdate is non-nullable and starts at DateTime.MinValue, as in most classes here
    /// that have one; ReminderIOModel, SavedEmailIOModel, SavedFileIOModel and SavedPhotoIOModel
    /// use DateTime? instead.
    /// </summary>
    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class PurchaseProcessIOModel
  {
    /// <summary>
    /// CompanyCodeID and CostCenterID are nullable ids, while CostCenter and CostCenterLeader are
    /// text that starts empty, so an id and a name can each be present without the other.
    /// </summary>
    public System.Int32 PurchaseProcessID { get; set; }

    public System.Int32? CompanyCodeID { get; set; }

    public System.Int32? CostCenterID { get; set; }

    public System.String CostCenter { get; set; } = string.Empty;

    public System.String CostCenterLeader { get; set; } = string.Empty;

    public System.String InventoryNo { get; set; } = string.Empty;

    /// <summary>
    /// ProcessDate is DateTime?, unlike LastUpdate below, so a missing date reads null rather than
    /// DateTime.MinValue.
    /// </summary>
    public System.DateTime? ProcessDate { get; set; }

    public System.String ProcessText { get; set; } = string.Empty;

    public System.String ProcessDescription { get; set; } = string.Empty;

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class PurchaseProcessItemIOModel
  {
    public System.Int32 PurchaseProcessItemID { get; set; }

    public System.Int32 PurchaseProcessID { get; set; }

    /// <summary>
    /// RefType and RefID are both nullable here, so a row may have a type without an id, or
    /// neither. SavedFileIOModel and SavedPhotoIOModel declare the same pair as required Int32, so
    /// copying there needs a fallback.
    /// </summary>
    public System.Int32? RefType { get; set; }

    public System.Int32? RefID { get; set; }

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class PurchaserGroupArticleGroupIOModel
  {
    /// <summary>
    /// Each of the three PurchaserGroup link models holds a PurchaserGroupID plus one other
    /// required Int32 id (ArticleGroupID, ArticleID or EmployeeID); nothing in these types makes a
    /// pair unique.
    /// </summary>
    public System.Int32 PurchaserGroupArticleGroupID { get; set; }

    public System.Int32 PurchaserGroupID { get; set; }

    public System.Int32 ArticleGroupID { get; set; }

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class PurchaserGroupArticleIOModel
  {
    public System.Int32 PurchaserGroupArticleID { get; set; }

    public System.Int32 PurchaserGroupID { get; set; }

    public System.Int32 ArticleID { get; set; }

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class PurchaserGroupEmployeeIOModel
  {
    public System.Int32 PurchaserGroupEmployeeID { get; set; }

    public System.Int32 PurchaserGroupID { get; set; }

    public System.Int32 EmployeeID { get; set; }

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class PurchaserGroupIOModel
  {
    /// <summary>
    /// Unlike the link models, this one has CreateDate and CreateUser besides the LastUpdate
    /// fields, but no CreateLogOnUser.
    /// </summary>
    public System.Int32 PurchaserGroupID { get; set; }

    public System.String ShortName { get; set; } = string.Empty;

    public System.String LongName { get; set; } = string.Empty;

    public System.String Description { get; set; } = string.Empty;

    public System.DateTime CreateDate { get; set; }

    public System.String CreateUser { get; set; } = string.Empty;

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class RegionIOModel
  {
    public System.Int32 RegionID { get; set; }

    public System.String RegionKey { get; set; } = string.Empty;

    public System.String RegionName { get; set; } = string.Empty;

    public System.DateTime LastUpdate { get; set; }

    /// <summary>
    /// IsSystemEntry is a plain Boolean that starts false. RoomIOModel.SystemEntry is Boolean?, so
    /// mapping between them must decide what null becomes.
    /// </summary>
    public System.Boolean IsSystemEntry { get; set; }

  }

  public partial class ReminderIOModel
  {
    /// <summary>
    /// ReminderType is a required Int32 while ReminderSubType is Int32?, so a reminder always has a
    /// type value (0 if never set) but may have no subtype.
    /// </summary>
    public System.Int32 ReminderID { get; set; }
    public System.Int32? RefID { get; set; }
    public System.Int32 ReminderType { get; set; }
    public System.Int32? ReminderSubType { get; set; }
    public System.String ReferenceNo { get; set; } = string.Empty;
    public System.String PartnerName { get; set; } = string.Empty;
    public System.DateTime? ExpDate { get; set; }
    public System.DateTime? RemindDate { get; set; }
    public System.String Content { get; set; } = string.Empty;
    /// <summary>
    /// IsSendMail starts false but may be set to null, while IsRead is non-nullable; only
    /// IsSendMail has a third state.
    /// </summary>
    public System.Boolean? IsSendMail { get; set; } = false;
    public System.Boolean IsRead { get; set; }
    public System.DateTime? CreateDate { get; set; }
    public System.DateTime? LastUpdate { get; set; }
    public System.String LastUpdateUser { get; set; } = string.Empty;
    /// <summary>
    /// This is spelled LastUpdateLogonUser with a lower-case "on", unlike LastUpdateLogOnUser
    /// elsewhere. Case-sensitive lookups, such as Type.GetProperty without IgnoreCase, treat the
    /// two names as different properties.
    /// </summary>
    public System.String LastUpdateLogonUser { get; set; } = string.Empty;

  }

  public partial class RightAssetDeskIOModel
  {
    /// <summary>
    /// A right has an Int32 id, a name and a description; RightsToUserRoleIOModel pairs a
    /// RightAssetDeskID of the same name and type with a UserRoleID.
    /// </summary>
    public System.Int32 RightAssetDeskID { get; set; }

    public System.String RightName { get; set; } = string.Empty;

    public System.String Description { get; set; } = string.Empty;

  }

  public partial class RightsToUserRoleIOModel
  {
    public System.Int32 RightsToUserRoleID { get; set; }

    public System.Int32 RightAssetDeskID { get; set; }

    public System.Int32 UserRoleID { get; set; }

  }

    /// <summary>
    /// Holds rights to add and rights to remove in one object. Both lists start null, so a caller
    /// that sets only one leaves the other null; foreach over a null list throws
    /// NullReferenceException, so readers must check first.
    /// </summary>
    public class RightsToUserRoleUpdateModel
    {
        public List<RightsToUserRoleIOModel> NewRights { get; set; }
        public List<RightsToUserRoleIOModel> DeletedRights { get; set; }
    }

    public partial class RightsToUserRoleTreeData
  {
    /// <summary>
    /// A flat tree node: ParentNodeID is nullable, so a node with a null parent can act as a root,
    /// and the tree can be rebuilt by grouping nodes on ParentNodeID.
    /// </summary>
    public System.Int32 NodeID { get; set; }

    public System.Int32? ParentNodeID { get; set; }

    /// <summary>
    /// NodeName has no initializer, so unlike RightNodeType it reads null until assigned.
    /// </summary>
    public System.String NodeName { get; set; }

    public System.String RightNodeType { get; set; } = string.Empty;

    /// <summary>
    /// UserRight is Int32? and IsChecked is a Boolean? that starts false, so a new node reads
    /// unchecked with no right value.
    /// </summary>
    public System.Int32? UserRight { get; set; }

    public System.Boolean? IsChecked { get; set; } = false;
  }

  public partial class RoomActionStockIOModel
  {
    /// <summary>
    /// Keyed by an Int64 with an Int32 RoomID. Each Generate flag has a paired mail-address string
    /// that starts empty, so a flag set to true with no address assigned still holds "".
    /// </summary>
    public System.Int64 RoomActionStockID { get; set; }

    public System.Int32 RoomID { get; set; }

    public System.Boolean PrintMaterialIssueSlip { get; set; }

    public System.Boolean GenerateMailStockInput { get; set; }

    public System.String MailAddressStockInput { get; set; } = string.Empty;

    public System.Boolean GenerateMailStockRemoval { get; set; }

    public System.String MailAddressStockRemoval { get; set; } = string.Empty;

    public System.Boolean GenerateMailMinStockFallBelow { get; set; }

    public System.String MailAddressMinStockFallBelow { get; set; } = string.Empty;

    public System.Boolean ObjectInputRemoveResponsible { get; set; }

    public System.Boolean ObjectInputRemoveLastLogOnUser { get; set; }

    public System.Boolean ObjectInputDeleteInstalledSW { get; set; }

    public System.Boolean ObjectInputUpdateCurrentCostCenter { get; set; }

    /// <summary>
    /// This nullable id is separate from the ObjectInputUpdateCurrentCostCenter flag, so the type
    /// allows the flag to be true with no id, or an id with the flag false.
    /// </summary>
    public System.Int32? ObjectInputCostCenterID { get; set; }

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class RoomIOModel
  {
    /// <summary>
    /// LocationID, FloorID and BuildingID are each nullable and independent, so a room may carry
    /// any subset of them.
    /// </summary>
    public System.Int32 RoomID { get; set; }

    public System.Int32? LocationID { get; set; }

    public System.Int32? FloorID { get; set; }

    public System.Int32? BuildingID { get; set; }

    public System.String RoomName { get; set; } = string.Empty;

    public System.String Description { get; set; } = string.Empty;

    /// <summary>
    /// Width, Length, Height and Space are separate Double? values. Space is stored, not computed,
    /// so 4 by 5 need not give a Space of 20.
    /// </summary>
    public System.Double? Width { get; set; }

    public System.Double? Length { get; set; }

    public System.Double? Height { get; set; }

    public System.Double? Space { get; set; }

    public System.Int32? NrOfPower { get; set; }

    public System.Int32? NrOfNetwork { get; set; }

    public System.Int32? NrOfTelephone { get; set; }

    /// <summary>
    /// SystemEntry is a Boolean? that starts false, unlike the plain Boolean of the same name on
    /// RoomTypeIOModel and ServiceTypeIOModel.
    /// </summary>
    public System.Boolean? SystemEntry { get; set; } = false;

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

    /// <summary>
    /// RoomTypeID starts at 1 rather than null, so a new room carries type id 1 unless a caller
    /// sets another value or assigns null.
    /// </summary>
    public System.Int32? RoomTypeID { get; set; } = 1;

    /// <summary>
    /// StoreMovementReason has no initializer, so it reads null until set, unlike the other strings
    /// in this class.
    /// </summary>
    public System.String StoreMovementReason { get; set; }

  }

  public partial class RoomNotificationEventIOModel
  {
    /// <summary>
    /// Both this key and RoomNotificationID are Int64, the latter matching the key type of
    /// RoomNotificationIOModel, while DeviceID stays Int32.
    /// </summary>
    public System.Int64 RoomNotificationEventID { get; set; }

    public System.Int64 RoomNotificationID { get; set; }

    public System.Int32 DeviceID { get; set; }

    /// <summary>
    /// This is a plain Int32 code, and the type defines no named values for it.
    /// </summary>
    public System.Int32 RoomNotificationEventType { get; set; }

    public System.String RoomName { get; set; } = string.Empty;

    public System.String ObjectType { get; set; } = string.Empty;

    public System.String HostName { get; set; } = string.Empty;

    public System.String InventoryNo { get; set; } = string.Empty;

    public System.String ByEmployee { get; set; } = string.Empty;

    /// <summary>
    /// EventDate is non-nullable, so an event always has a date, reading DateTime.MinValue if never
    /// set.
    /// </summary>
    public System.DateTime EventDate { get; set; }

    public System.Boolean IsSendMail { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class RoomNotificationIOModel
  {
    public System.Int64 RoomNotificationID { get; set; }

    public System.Int32 RoomID { get; set; }

    /// <summary>
    /// The mail settings come in flag and address pairs, as in RoomActionStockIOModel.
    /// SendMailDirectlyAfterAction and SendMailScheduled are separate Booleans, so both may be true
    /// or both false.
    /// </summary>
    public System.Boolean GenerateMailOnReceiptObject { get; set; }

    public System.String MailAddressReceiptObject { get; set; } = string.Empty;

    public System.Boolean GenerateMailOnLeavingObject { get; set; }

    public System.String MailAddressLeavingObject { get; set; } = string.Empty;

    public System.Boolean SendMailDirectlyAfterAction { get; set; }

    public System.Boolean SendMailScheduled { get; set; }

    /// <summary>
    /// The schedule fields are strings, not numbers, so the type checks no range: "25" can be
    /// stored in ScheduleHour just as "7" can.
    /// </summary>
    public System.String ScheduleHour { get; set; } = string.Empty;

    public System.String ScheduleMinute { get; set; } = string.Empty;

    public System.String ScheduleDay { get; set; } = string.Empty;

    public System.String ScheduleMonth { get; set; } = string.Empty;

    public System.String ScheduleWeekday { get; set; } = string.Empty;

    public System.String ScheduleMailAddress { get; set; } = string.Empty;

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class RoomNWSocketIOModel
  {
    public System.Int64 RoomNWSocketID { get; set; }

    public System.Int32 RoomID { get; set; }

    /// <summary>
    /// PlugSocketNo is a string, so leading zeros such as "007" are kept where an integer would
    /// drop them.
    /// </summary>
    public System.String PlugSocketNo { get; set; } = string.Empty;

  }

  public partial class RoomPlanIOModel
  {
    /// <summary>
    /// A plan belongs to a room through RoomID. The object, point and wall-element models below
    /// carry a RoomPlanID of the same name and Int32 type.
    /// </summary>
    public System.Int32 RoomPlanID { get; set; }

    public System.Int32 RoomID { get; set; }

    public System.String RoomPlanName { get; set; } = string.Empty;
  }

  public partial class RoomPlanObjectIOModel
  {
    /// <summary>
    /// X, Y and Rotation are required Doubles while Width and Height are Double?, so an object
    /// always has a position and an angle (0 if unset) but may have no size.
    /// </summary>
    public System.Int32 RoomPlanObjectID { get; set; }

    public System.Int32 RoomPlanID { get; set; }

    public System.Int32 DeviceID { get; set; }

    public System.Int32 RoomObjectType { get; set; }

    public System.Double X { get; set; }

    public System.Double Y { get; set; }

    public System.Double Rotation { get; set; }

    public System.Double? Width { get; set; }

    public System.Double? Height { get; set; }

  }

  public partial class RoomPlanPointIOModel
  {
    /// <summary>
    /// A point holds only its id, its plan id and X/Y doubles; RoomPlanWallElementIOModel holds a
    /// RoomPlanPointID of the same name and type.
    /// </summary>
    public System.Int32 RoomPlanPointID { get; set; }

    public System.Int32 RoomPlanID { get; set; }

    public System.Double X { get; set; }

    public System.Double Y { get; set; }

  }

  public partial class RoomPlanWallElementIOModel
  {
    public System.Int32 RoomPlanWallElementID { get; set; }

    public System.Int32 RoomPlanID { get; set; }

    public System.Int32 RoomPlanPointID { get; set; }

    public System.Int32 ElementType { get; set; }

    /// <summary>
    /// Width and DistanceToWallAnchor are non-nullable doubles, so an unset element reads as width
    /// 0 at distance 0.
    /// </summary>
    public System.Double Width { get; set; }

    public System.Double DistanceToWallAnchor { get; set; }

    /// <summary>
    /// The two flip flags are independent, and the type allows both to be true at once.
    /// </summary>
    public System.Boolean FlipHorizontally { get; set; }

    public System.Boolean FlipVertically { get; set; }

    public System.String DisplayName { get; set; } = string.Empty;

  }

  public partial class RoomTypeIOModel
  {
    public System.Int32 RoomTypeID { get; set; }

    public System.String TypeName { get; set; } = string.Empty;

    public System.String Description { get; set; } = string.Empty;

    public System.Int32 RoomTypeTypeID { get; set; }

    /// <summary>
    /// IconOK is a byte array with no initializer, so it is null until set, and reading its Length
    /// needs a null check first.
    /// </summary>
    public System.Byte[] IconOK { get; set; }

    public System.Boolean SystemEntry { get; set; }

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class SaleTaxIOModel
  {
    /// <summary>
    /// ValidFrom and ValidTo are both nullable, so either end can be left open; the type does not
    /// require ValidFrom &lt;= ValidTo.
    /// </summary>
    public System.Int32 SaleTaxID { get; set; }

    public System.Int32? CountryID { get; set; }

    public System.Int32? TaxKey { get; set; }

    /// <summary>
    /// TaxPercent is Double?, as are the other tax rates here, while money fields are Decimal?, so
    /// an expression such as UnitPrice * rate needs a (decimal) conversion.
    /// </summary>
    public System.Double? TaxPercent { get; set; }

    public System.DateTime? ValidFrom { get; set; }

    public System.DateTime? ValidTo { get; set; }

  }

  public partial class SavedEmailAttachmentIOModel
  {
    /// <summary>
    /// JPEGFile is a byte array with no initializer, so it is null until set, while the file name
    /// and path strings start empty.
    /// </summary>
    public System.Int32 SavedEmailAttachmentID { get; set; }

    public System.Int32 SavedEmailID { get; set; }

    public System.String FileName { get; set; } = string.Empty;

    public System.String FilePathName { get; set; } = string.Empty;

    public System.Byte[] JPEGFile { get; set; }

  }

  public partial class SavedEmailIOModel
  {
    public System.Int32 SavedEmailID { get; set; }

    public System.String EmailFrom { get; set; } = string.Empty;

    public System.String EmailTo { get; set; } = string.Empty;

    public System.String EmailCC { get; set; } = string.Empty;

    public System.String EmailSubject { get; set; } = string.Empty;

    /// <summary>
    /// EmailContent and EmailSignature are raw byte arrays that are null until set, rather than
    /// strings, so turning them into text needs an encoding chosen by the reader.
    /// </summary>
    public System.Byte[] EmailContent { get; set; }

    public System.Byte[] EmailSignature { get; set; }

    public System.DateTime? LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class SavedFileIOModel
  {
    public System.Int32 SavedFileID { get; set; }

    /// <summary>
    /// ParentSavedFileID has the same Int32 type as SavedFileID, so one file can name another as
    /// its parent; null means it names none.
    /// </summary>
    public System.Int32? ParentSavedFileID { get; set; }

    public System.Int32 RefType { get; set; }

    public System.Int32 RefID { get; set; }

    public System.String FileExtension { get; set; } = string.Empty;

    public System.String FileName { get; set; } = string.Empty;

    public System.String FilePathName { get; set; } = string.Empty;

    public System.String Description { get; set; } = string.Empty;

    public System.DateTime? DocumentDate { get; set; }

    /// <summary>
    /// Costs is Decimal?, so null, meaning no cost given, stays distinct from 0m.
    /// </summary>
    public System.Decimal? Costs { get; set; }

    public System.Boolean? IsAttachment { get; set; } = false;

    public System.String TypeOfDocument { get; set; } = string.Empty;

    public System.DateTime? LastUpdate { get; set; }

    /// <summary>
    /// ToKomXwork is a required Int32 while KomXworkCategoryID and KomXworkDocID are Int64?, so
    /// when unset it reads 0 and the two ids read null.
    /// </summary>
    public System.Int32 ToKomXwork { get; set; }

    public System.Int64? KomXworkCategoryID { get; set; }

    public System.Int64? KomXworkDocID { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class SavedPhotoIOModel
  {
    public System.Int32 SavedPhotoID { get; set; }

    public System.Int32 RefType { get; set; }

    public System.Int32 RefID { get; set; }

    public System.String FileName { get; set; } = string.Empty;

    public System.String FilePathName { get; set; } = string.Empty;

    public System.Boolean IsShowAsMainPicture { get; set; }

    /// <summary>
    /// IsDeleted is a plain Boolean on the record, so setting it keeps the object and its other
    /// fields as they are.
    /// </summary>
    public System.Boolean IsDeleted { get; set; }

    public System.String Description { get; set; } = string.Empty;

    /// <summary>
    /// SortNo is a non-nullable Int32, so unset photos all read 0 and can share the same number; a
    /// stable order needs a second key such as SavedPhotoID.
    /// </summary>
    public System.Int32 SortNo { get; set; }

    public System.DateTime? LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class SavedPhotoLinkIOModel
  {
    public System.Int32 SavedPhotoLinkID { get; set; }

    public System.Int32 SavedPhotoID { get; set; }

    public System.Int32? RefType { get; set; }

    public System.Int32? RefID { get; set; }

    public System.String ManualObjectType { get; set; } = string.Empty;

    /// <summary>
    /// PosX, PosY, Width and Height are Int32? here, while RoomPlanObjectIOModel uses doubles, so a
    /// cast drops fractions: (int)10.7 becomes 10.
    /// </summary>
    public System.Int32? PosX { get; set; }

    public System.Int32? PosY { get; set; }

    public System.Int32? Width { get; set; }

    public System.Int32? Height { get; set; }

    /// <summary>
    /// ManualDescr has no initializer and reads null, while ManualName and ManualObjectType start
    /// as empty strings.
    /// </summary>
    public System.String ManualDescr { get; set; }

    public System.String ManualName { get; set; } = string.Empty;

  }

  public partial class SavedProtocolIOModel
  {
    public System.Int32 SavedProtocolID { get; set; }

    public System.String FileName { get; set; } = string.Empty;

    public System.DateTime? CreateDate { get; set; }

    public System.Boolean IsDeliveryProtocol { get; set; }

    /// <summary>
    /// IsActive starts true, unlike the other Booleans in this file, which start false, so a new
    /// protocol reads as active until the flag is cleared.
    /// </summary>
    public System.Boolean IsActive { get; set; } = true;

    public System.Int32 EmployeeID { get; set; }

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class SemaphoreAbstractIOModel
  {
    public System.Int32 SemaphoreAbstractID { get; set; }

    public System.Int32 SemaphoreRefType { get; set; }

    /// <summary>
    /// This model only holds values; assigning IsLocked changes a field and performs no locking by
    /// itself.
    /// </summary>
    public System.Boolean IsLocked { get; set; }

    public System.String LastProcessUser { get; set; } = string.Empty;

    public System.String LastProcessLogOnUser { get; set; } = string.Empty;

    public System.String LastProcessComputer { get; set; } = string.Empty;

    public System.DateTime LastProcessDate { get; set; }
  }

  public partial class ServiceTypeIOModel
  {
    public System.Int32 ServiceTypeID { get; set; }

    public System.Int32? DeviceTypeID { get; set; }

    public System.String ServiceTypeName { get; set; } = string.Empty;

    /// <summary>
    /// Costs and CostsNotDeductible are separate Decimal? values, and neither is derived from the
    /// other or from TaxRate; Costs 100 with TaxRate 19 computes nothing here.
    /// </summary>
    public System.Decimal? Costs { get; set; }

    public System.Decimal? CostsNotDeductible { get; set; }

    public System.Double? TaxRate { get; set; }

    public System.String Description { get; set; } = string.Empty;

    public System.Int32? RefType { get; set; }

    public System.Boolean SystemEntry { get; set; }

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class SNMPPRIVATEIOModel
  {
    public System.Int32 SNMPPrivateID { get; set; }

    public System.Int32 DeviceID { get; set; }

    public System.String OIDIntervName { get; set; } = string.Empty;

    public System.String PrivName { get; set; } = string.Empty;

    public System.String PrivValue { get; set; } = string.Empty;

    /// <summary>
    /// MIBOID has no initializer, so it is null until set, while the other strings here start
    /// empty.
    /// </summary>
    public System.String MIBOID { get; set; }

  }

  public partial class SNMPSYSTEMIOModel
  {
    public System.Int32 SNMPSystemID { get; set; }

    public System.Int32 DeviceID { get; set; }

    /// <summary>
    /// IPAdress (spelled as declared) and MacAddress are plain strings, so the type does no format
    /// check on them.
    /// </summary>
    public System.String IPAdress { get; set; } = string.Empty;

    public System.String SysDescr { get; set; } = string.Empty;

    public System.String SysContact { get; set; } = string.Empty;

    public System.String SysName { get; set; } = string.Empty;

    public System.String SysLocation { get; set; } = string.Empty;

    public System.String SysServices { get; set; } = string.Empty;

    public System.String MacAddress { get; set; } = string.Empty;

    public System.String NWCard { get; set; } = string.Empty;

  }

  public partial class StockBookIOModel
  {
    public System.Int32 StockBookID { get; set; }

    public System.Int32 RoomID { get; set; }

    public System.Int32? CompStockID { get; set; }

    public System.Int32 SequenceNo { get; set; }

    /// <summary>
    /// FromStockBookID has the same Int32 type as StockBookID, so one entry can name another; null
    /// means it names none.
    /// </summary>
    public System.Int32? FromStockBookID { get; set; }

    /// <summary>
    /// LoadSize and UnloadSize are separate Double? values and no net quantity is stored. Computing
    /// one gives 10 - 3 = 7, and null on either side yields null under lifted arithmetic.
    /// </summary>
    public System.Double? LoadSize { get; set; }

    public System.Double? UnloadSize { get; set; }

    public System.Int32? DeviceCompID { get; set; }

    public System.DateTime? BookDate { get; set; }

    /// <summary>
    /// UnitPrice and PurchasePrice are Decimal? while TaxRate is Double?, the same split as in
    /// PurchaseOrderItemIOModel.
    /// </summary>
    public System.Decimal? UnitPrice { get; set; }

    public System.Double? TaxRate { get; set; }

    public System.Decimal? PurchasePrice { get; set; }

    /// <summary>
    /// ReferenceRefType and ReferenceRefID are required and read 0 when unset, while
    /// ReferenceRefItemID is optional.
    /// </summary>
    public System.Int32 ReferenceRefType { get; set; }

    public System.Int32 ReferenceRefID { get; set; }

    public System.Int32? ReferenceRefItemID { get; set; }

    /// <summary>
    /// The string fields from ReferenceName to ManuPartNumber are stored as text on the entry
    /// itself, each starting empty, separate from the numeric id fields.
    /// </summary>
    public System.String ReferenceName { get; set; } = string.Empty;

    public System.String ReferenceText { get; set; } = string.Empty;

    public System.String InvoiceNumber { get; set; } = string.Empty;

    public System.DateTime? InvoiceDate { get; set; }

    public System.String CostCenter { get; set; } = string.Empty;

    public System.String DeliveryNote { get; set; } = string.Empty;

    public System.String Vendor { get; set; } = string.Empty;

    public System.String Debitor { get; set; } = string.Empty;

    public System.String PurchaseProcessNo { get; set; } = string.Empty;

    public System.String Employee { get; set; } = string.Empty;

    public System.String ArticleNo { get; set; } = string.Empty;

    public System.String ArticleName { get; set; } = string.Empty;

    public System.String ArticleNoDeliverer { get; set; } = string.Empty;

    public System.String ManuPartNumber { get; set; } = string.Empty;

    /// <summary>
    /// IsUsed is a Boolean? that starts false, so null appears only if it is assigned.
    /// </summary>
    public System.Boolean? IsUsed { get; set; } = false;

    public System.DateTime LastUpdate { get; set; }

    public System.String LastUpdateUser { get; set; } = string.Empty;

    public System.String LastUpdateLogOnUser { get; set; } = string.Empty;

  }

  public partial class SWBiosIOModel
  {
    public System.Int32 SWBiosID { get; set; }

    public System.Int32 DeviceID { get; set; }

    public System.String BiosName { get; set; } = string.Empty;

    public System.String Manufacturer { get; set; } = string.Empty;

    public System.String BIOSVersion { get; set; } = string.Empty;

    public System.String Version { get; set; } = string.Empty;

    public System.String SerialNo { get; set; } = string.Empty;

    public System.String Descr { get; set; } = string.Empty;

    /// <summary>
    /// ReleaseDate is the only nullable date here, so a missing value reads null rather than
    /// DateTime.MinValue.
    /// </summary>
    public System.DateTime? ReleaseDate { get; set; }

    public System.String CurLanguage { get; set; } = string.Empty;

    public System.String SMBIOSVersion { get; set; } = string.Empty;

    /// <summary>
    /// UEFISecureBootEnabled is Int32?, not Boolean, so it can hold more than two values plus null;
    /// the type gives them no names.
    /// </summary>
    public System.Int32? UEFISecureBootEnabled { get; set; }

  }

  public partial class SWCatalogAdditionalIOModel
  {
    public System.Int32 SWCatalogAdditionalID { get; set; }

    /// <summary>
    /// Each descriptive field is a string that starts empty, held with a required Int32
    /// SWCatalogID. The type has no list of allowed values, so Integrity, for example, accepts any
    /// text.
    /// </summary>
    public System.Int32 SWCatalogID { get; set; }

    public System.String RangeOfUse { get; set; } = string.Empty;

    public System.String ProductNo { get; set; } = string.Empty;

    public System.String BusinessProcess { get; set; } = string.Empty;

    public System.String Integrity { get; set; } = string.Empty;

    public System.String Availability { get; set; } = string.Empty;

    public System.String Confidentiality { get; set; } = string.Empty;

    public System.String RiskAssessment { get; set; } = string.Empty;

    public System.String ProcessRegister { get; set; } = string.Empty;

    public System.String MAHMAKRelevance { get; set; } = string.Empty;

    public System.String RiskGuide { get; set; } = string.Empty;

    public System.String Reason { get; set; } = string.Empty;

    public System.String RecoveryClass { get; set; } = string.Empty;

    public System.String EstablishedArea { get; set; } = string.Empty;

    public System.String Remark { get; set; } = string.Empty;
  }
}
