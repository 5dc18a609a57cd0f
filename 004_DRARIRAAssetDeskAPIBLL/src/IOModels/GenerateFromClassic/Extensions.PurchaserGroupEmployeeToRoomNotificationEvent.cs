/*
 * Converts between the GenerateFromClassic entity types and their IO models, using extension
 * methods on a partial static class whose other members live in other files. Most pairs have a
 * to-model and a to-entity direction, in both a single-object form and a List form. The List forms
 * run LINQ Select and then ToList, creating one new object per element. They repeat the property
 * assignments inline rather than calling the single-object method. No state is shared and the
 * calls need no set order. The only value changed on the way through is Room's RoomTypeID, which
 * becomes 1 when the model holds null.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public static partial class Extensions
{
    /// <summary>
    /// Maps each PurchaserGroupEmployee to a new IO model that holds its three IDs and the
    /// last-update audit fields. An empty list gives an empty list. A null list makes Select throw
    /// ArgumentNullException. A null element makes the lambda throw NullReferenceException once
    /// ToList starts running the projection.
    /// </summary>
    public static List<PurchaserGroupEmployeeIOModel> ToPurchaserGroupEmployeeIOModel(this List<PurchaserGroupEmployee> entity)
    {
        // ToList runs the projection at once, so the caller gets a filled List rather than a
        // deferred query. Adding or removing items on the input list afterwards does not change
        // the result.
        return entity.Select(x => new PurchaserGroupEmployeeIOModel
        {
            PurchaserGroupEmployeeID = x.PurchaserGroupEmployeeID,
            PurchaserGroupID = x.PurchaserGroupID,
            EmployeeID = x.EmployeeID,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    }

    /// <summary>
    /// Turns IO models back into entities, using the same fields as the method above. The output
    /// keeps the input's order and length, so index i of the result comes from index i of the
    /// input.
    /// </summary>
    public static List<PurchaserGroupEmployee> ToPurchaserGroupEmployee(this List<PurchaserGroupEmployeeIOModel> model)
    {
        return model.Select(x => new PurchaserGroupEmployee
        {
            PurchaserGroupEmployeeID = x.PurchaserGroupEmployeeID,
            PurchaserGroupID = x.PurchaserGroupID,
            EmployeeID = x.EmployeeID,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    }
    /// <summary>
    /// Carries PurchaserGroup's ID, short and long names, description, creation stamp and
    /// last-update audit fields across one to one. Because an extension method accepts a null
    /// receiver, calling it on null throws NullReferenceException at the first property read, not
    /// at the call.
    /// </summary>
    public static PurchaserGroupIOModel ToPurchaserGroupIOModel(this PurchaserGroup entity)
    {
        return new PurchaserGroupIOModel
        {
            PurchaserGroupID = entity.PurchaserGroupID,
            ShortName = entity.ShortName,
            LongName = entity.LongName,
            Description = entity.Description,
            CreateDate = entity.CreateDate,
            CreateUser = entity.CreateUser,

            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Builds a new PurchaserGroup entity from the IO model. CreateDate and CreateUser are taken
    /// from the model as given, and this method does not fill them itself.
    /// </summary>
    public static PurchaserGroup ToPurchaserGroup(this PurchaserGroupIOModel model)
    {
        return new PurchaserGroup
        {
            PurchaserGroupID = model.PurchaserGroupID,
            ShortName = model.ShortName,
            LongName = model.LongName,
            Description = model.Description,
            CreateDate = model.CreateDate,
            CreateUser = model.CreateUser,

            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// The compiler picks this overload over the single-object one when the receiver is a
    /// List&lt;PurchaserGroup&gt;. Its assignments repeat the single-object ones, so a property
    /// added to the pair must be added in both places to keep the two in step.
    /// </summary>
    public static List<PurchaserGroupIOModel> ToPurchaserGroupIOModel(this List<PurchaserGroup> entity)
    {
        return entity.Select(x => new PurchaserGroupIOModel
        {
            PurchaserGroupID = x.PurchaserGroupID,
            ShortName = x.ShortName,
            LongName = x.LongName,
            Description = x.Description,
            CreateDate = x.CreateDate,
            CreateUser = x.CreateUser,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    }

    /// <summary>
    /// Gives the same result as calling ToPurchaserGroup on each element in turn, and handles a
    /// null list or a null element the same way as the other List converters here.
    /// </summary>
    public static List<PurchaserGroup> ToPurchaserGroup(this List<PurchaserGroupIOModel> model)
    {
        return model.Select(x => new PurchaserGroup
        {
            PurchaserGroupID = x.PurchaserGroupID,
            ShortName = x.ShortName,
            LongName = x.LongName,
            Description = x.Description,
            CreateDate = x.CreateDate,
            CreateUser = x.CreateUser,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    }
    /// <summary>
    /// Region maps only its ID, key, name, LastUpdate and IsSystemEntry, with no user audit fields.
    /// That makes its mappings shorter than the PurchaserGroup ones.
    /// </summary>
    public static RegionIOModel ToRegionIOModel(this Region entity)
    {
        return new RegionIOModel
        {
            RegionID = entity.RegionID,
            RegionKey = entity.RegionKey,
            RegionName = entity.RegionName,

            LastUpdate = entity.LastUpdate,
            IsSystemEntry = entity.IsSystemEntry
        };
    }

    /// <summary>
    /// Builds a Region entity from its IO model. IsSystemEntry passes through unchanged, so any
    /// check on system entries has to happen outside this method.
    /// </summary>
    public static Region ToRegion(this RegionIOModel model)
    {
        return new Region
        {
            RegionID = model.RegionID,
            RegionKey = model.RegionKey,
            RegionName = model.RegionName,

            LastUpdate = model.LastUpdate,
            IsSystemEntry = model.IsSystemEntry
        };
    }

    /// <summary>
    /// List form of ToRegionIOModel, creating one new IO model per Region in input order.
    /// </summary>
    public static List<RegionIOModel> ToRegionIOModel(this List<Region> entity)
    {
        return entity.Select(x => new RegionIOModel
        {
            RegionID = x.RegionID,
            RegionKey = x.RegionKey,
            RegionName = x.RegionName,

            LastUpdate = x.LastUpdate,
            IsSystemEntry = x.IsSystemEntry
        }).ToList();
    }

    /// <summary>
    /// List form of ToRegion. An empty input gives an empty list and a null input throws from
    /// Select.
    /// </summary>
    public static List<Region> ToRegion(this List<RegionIOModel> model)
    {
        return model.Select(x => new Region
        {
            RegionID = x.RegionID,
            RegionKey = x.RegionKey,
            RegionName = x.RegionName,

            LastUpdate = x.LastUpdate,
            IsSystemEntry = x.IsSystemEntry
        }).ToList();
    }
    /// <summary>
    /// Copies all fifteen Reminder properties into a new IO model, including both flags, ExpDate,
    /// RemindDate and CreateDate. Its audit field is spelled LastUpdateLogonUser on both sides,
    /// unlike the LastUpdateLogOnUser used by the other types in this file. Any edit that touches
    /// audit fields has to use that spelling here.
    /// </summary>
    public static ReminderIOModel ToReminderIOModel(this Reminder entity)
    {
        return new ReminderIOModel
        {
            ReminderID = entity.ReminderID,
            RefID = entity.RefID,
            ReminderType = entity.ReminderType,
            ReminderSubType = entity.ReminderSubType,
            ReferenceNo = entity.ReferenceNo,
            PartnerName = entity.PartnerName,
            Content = entity.Content,
            ExpDate = entity.ExpDate,
            RemindDate = entity.RemindDate,
            IsRead = entity.IsRead,
            IsSendMail = entity.IsSendMail,
            CreateDate = entity.CreateDate,

            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogonUser = entity.LastUpdateLogonUser
        };
    }

    /// <summary>
    /// Reverse of ToReminderIOModel. IsRead and IsSendMail come straight from the model, so this
    /// method never resets or derives them.
    /// </summary>
    public static Reminder ToReminder(this ReminderIOModel model)
    {
        return new Reminder
        {
            ReminderID = model.ReminderID,
            RefID = model.RefID,
            ReminderType = model.ReminderType,
            ReminderSubType = model.ReminderSubType,
            ReferenceNo = model.ReferenceNo,
            PartnerName = model.PartnerName,
            Content = model.Content,
            ExpDate = model.ExpDate,
            RemindDate = model.RemindDate,
            IsRead = model.IsRead,
            IsSendMail = model.IsSendMail,
            CreateDate = model.CreateDate,

            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogonUser = model.LastUpdateLogonUser
        };
    }

    /// <summary>
    /// List form of ToReminderIOModel. It must keep the same fifteen assignments as the
    /// single-object method, or the two paths will return different models for the same entity.
    /// </summary>
    public static List<ReminderIOModel> ToReminderIOModel(this List<Reminder> entity)
    {
        return entity.Select(x => new ReminderIOModel
        {
            ReminderID = x.ReminderID,
            RefID = x.RefID,
            ReminderType = x.ReminderType,
            ReminderSubType = x.ReminderSubType,
            ReferenceNo = x.ReferenceNo,
            PartnerName = x.PartnerName,
            Content = x.Content,
            ExpDate = x.ExpDate,
            RemindDate = x.RemindDate,
            IsRead = x.IsRead,
            IsSendMail = x.IsSendMail,
            CreateDate = x.CreateDate,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogonUser = x.LastUpdateLogonUser
        }).ToList();
    }

    /// <summary>
    /// List form of ToReminder, keeping input order. A null element throws NullReferenceException
    /// while ToList is running.
    /// </summary>
    public static List<Reminder> ToReminder(this List<ReminderIOModel> model)
    {
        return model.Select(x => new Reminder
        {
            ReminderID = x.ReminderID,
            RefID = x.RefID,
            ReminderType = x.ReminderType,
            ReminderSubType = x.ReminderSubType,
            ReferenceNo = x.ReferenceNo,
            PartnerName = x.PartnerName,
            Content = x.Content,
            ExpDate = x.ExpDate,
            RemindDate = x.RemindDate,
            IsRead = x.IsRead,
            IsSendMail = x.IsSendMail,
            CreateDate = x.CreateDate,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogonUser = x.LastUpdateLogonUser
        }).ToList();
    }
    /// <summary>
    /// RightAssetDesk maps only its ID, RightName and Description, with no audit or date fields on
    /// either side of these assignments.
    /// </summary>
    public static RightAssetDeskIOModel ToRightAssetDeskIOModel(this RightAssetDesk entity)
    {
        return new RightAssetDeskIOModel
        {
            RightAssetDeskID = entity.RightAssetDeskID,
            RightName = entity.RightName,
            Description = entity.Description

        };
    }

    /// <summary>
    /// Builds a RightAssetDesk entity from the three model values, with no other defaults set here.
    /// </summary>
    public static RightAssetDesk ToRightAssetDesk(this RightAssetDeskIOModel model)
    {
        return new RightAssetDesk
        {
            RightAssetDeskID = model.RightAssetDeskID,
            RightName = model.RightName,
            Description = model.Description

        };
    }

    /// <summary>
    /// List form of ToRightAssetDeskIOModel, with one output per input in the same order.
    /// </summary>
    public static List<RightAssetDeskIOModel> ToRightAssetDeskIOModel(this List<RightAssetDesk> entity)
    {
        return entity.Select(x => new RightAssetDeskIOModel
        {
            RightAssetDeskID = x.RightAssetDeskID,
            RightName = x.RightName,
            Description = x.Description

        }).ToList();
    }

    /// <summary>
    /// List form of ToRightAssetDesk. An empty input gives an empty list.
    /// </summary>
    public static List<RightAssetDesk> ToRightAssetDesk(this List<RightAssetDeskIOModel> model)
    {
        return model.Select(x => new RightAssetDesk
        {
            RightAssetDeskID = x.RightAssetDeskID,
            RightName = x.RightName,
            Description = x.Description

        }).ToList();
    }
    /// <summary>
    /// Maps a row that pairs a RightAssetDeskID with a UserRoleID, plus the row's own
    /// RightsToUserRoleID. The IDs are copied without any check that they refer to existing rows.
    /// </summary>
    public static RightsToUserRoleIOModel ToRightsToUserRoleIOModel(this RightsToUserRole entity)
    {
        return new RightsToUserRoleIOModel
        {
            RightsToUserRoleID = entity.RightsToUserRoleID,
            RightAssetDeskID = entity.RightAssetDeskID,
            UserRoleID = entity.UserRoleID

        };
    }

    /// <summary>
    /// Reverse of the method above. Because only IDs are copied, the new entity holds the keys but
    /// nothing loaded from the related right or role.
    /// </summary>
    public static RightsToUserRole ToRightsToUserRole(this RightsToUserRoleIOModel model)
    {
        return new RightsToUserRole
        {
            RightsToUserRoleID = model.RightsToUserRoleID,
            RightAssetDeskID = model.RightAssetDeskID,
            UserRoleID = model.UserRoleID

        };
    }

    /// <summary>
    /// List form of ToRightsToUserRoleIOModel, projecting each link row in order.
    /// </summary>
    public static List<RightsToUserRoleIOModel> ToRightsToUserRoleIOModel(this List<RightsToUserRole> entity)
    {
        return entity.Select(x => new RightsToUserRoleIOModel
        {
            RightsToUserRoleID = x.RightsToUserRoleID,
            RightAssetDeskID = x.RightAssetDeskID,
            UserRoleID = x.UserRoleID

        }).ToList();
    }

    /// <summary>
    /// List form of ToRightsToUserRole, with the same null handling as the other List converters.
    /// </summary>
    public static List<RightsToUserRole> ToRightsToUserRole(this List<RightsToUserRoleIOModel> model)
    {
        return model.Select(x => new RightsToUserRole
        {
            RightsToUserRoleID = x.RightsToUserRoleID,
            RightAssetDeskID = x.RightAssetDeskID,
            UserRoleID = x.UserRoleID

        }).ToList();
    }
    /// <summary>
    /// RoomActionStock holds per-room stock settings: a print flag, three generate-mail flags each
    /// paired with a mail address, five ObjectInput settings including a cost center ID, and the
    /// audit fields. Each flag and its address are copied independently, so a flag set with an
    /// empty address passes through as it is.
    /// </summary>
    public static RoomActionStockIOModel ToRoomActionStockIOModel(this RoomActionStock entity)
    {
        return new RoomActionStockIOModel
        {
            RoomActionStockID = entity.RoomActionStockID,
            RoomID = entity.RoomID,
            PrintMaterialIssueSlip = entity.PrintMaterialIssueSlip,
            GenerateMailStockInput = entity.GenerateMailStockInput,
            MailAddressStockInput = entity.MailAddressStockInput,
            GenerateMailStockRemoval = entity.GenerateMailStockRemoval,
            MailAddressStockRemoval = entity.MailAddressStockRemoval,
            GenerateMailMinStockFallBelow = entity.GenerateMailMinStockFallBelow,
            MailAddressMinStockFallBelow = entity.MailAddressMinStockFallBelow,
            ObjectInputRemoveResponsible = entity.ObjectInputRemoveResponsible,
            ObjectInputRemoveLastLogOnUser = entity.ObjectInputRemoveLastLogOnUser,
            ObjectInputDeleteInstalledSW = entity.ObjectInputDeleteInstalledSW,
            ObjectInputUpdateCurrentCostCenter = entity.ObjectInputUpdateCurrentCostCenter,
            ObjectInputCostCenterID = entity.ObjectInputCostCenterID,

            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Reverse of ToRoomActionStockIOModel, carrying all seventeen properties.
    /// ObjectInputCostCenterID is copied whatever ObjectInputUpdateCurrentCostCenter holds.
    /// </summary>
    public static RoomActionStock ToRoomActionStock(this RoomActionStockIOModel model)
    {
        return new RoomActionStock
        {
            RoomActionStockID = model.RoomActionStockID,
            RoomID = model.RoomID,
            PrintMaterialIssueSlip = model.PrintMaterialIssueSlip,
            GenerateMailStockInput = model.GenerateMailStockInput,
            MailAddressStockInput = model.MailAddressStockInput,
            GenerateMailStockRemoval = model.GenerateMailStockRemoval,
            MailAddressStockRemoval = model.MailAddressStockRemoval,
            GenerateMailMinStockFallBelow = model.GenerateMailMinStockFallBelow,
            MailAddressMinStockFallBelow = model.MailAddressMinStockFallBelow,
            ObjectInputRemoveResponsible = model.ObjectInputRemoveResponsible,
            ObjectInputRemoveLastLogOnUser = model.ObjectInputRemoveLastLogOnUser,
            ObjectInputDeleteInstalledSW = model.ObjectInputDeleteInstalledSW,
            ObjectInputUpdateCurrentCostCenter = model.ObjectInputUpdateCurrentCostCenter,
            ObjectInputCostCenterID = model.ObjectInputCostCenterID,

            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// List form of ToRoomActionStockIOModel. Any property added to the pair must also be added
    /// here, because this method does not call the single-object version.
    /// </summary>
    public static List<RoomActionStockIOModel> ToRoomActionStockIOModel(this List<RoomActionStock> entity)
    {
        return entity.Select(x => new RoomActionStockIOModel
        {
            RoomActionStockID = x.RoomActionStockID,
            RoomID = x.RoomID,
            PrintMaterialIssueSlip = x.PrintMaterialIssueSlip,
            GenerateMailStockInput = x.GenerateMailStockInput,
            MailAddressStockInput = x.MailAddressStockInput,
            GenerateMailStockRemoval = x.GenerateMailStockRemoval,
            MailAddressStockRemoval = x.MailAddressStockRemoval,
            GenerateMailMinStockFallBelow = x.GenerateMailMinStockFallBelow,
            MailAddressMinStockFallBelow = x.MailAddressMinStockFallBelow,
            ObjectInputRemoveResponsible = x.ObjectInputRemoveResponsible,
            ObjectInputRemoveLastLogOnUser = x.ObjectInputRemoveLastLogOnUser,
            ObjectInputDeleteInstalledSW = x.ObjectInputDeleteInstalledSW,
            ObjectInputUpdateCurrentCostCenter = x.ObjectInputUpdateCurrentCostCenter,
            ObjectInputCostCenterID = x.ObjectInputCostCenterID,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    }

    /// <summary>
    /// List form of ToRoomActionStock, with one new entity per model in input order.
    /// </summary>
    public static List<RoomActionStock> ToRoomActionStock(this List<RoomActionStockIOModel> model)
    {
        return model.Select(x => new RoomActionStock
        {
            RoomActionStockID = x.RoomActionStockID,
            RoomID = x.RoomID,
            PrintMaterialIssueSlip = x.PrintMaterialIssueSlip,
            GenerateMailStockInput = x.GenerateMailStockInput,
            MailAddressStockInput = x.MailAddressStockInput,
            GenerateMailStockRemoval = x.GenerateMailStockRemoval,
            MailAddressStockRemoval = x.MailAddressStockRemoval,
            GenerateMailMinStockFallBelow = x.GenerateMailMinStockFallBelow,
            MailAddressMinStockFallBelow = x.MailAddressMinStockFallBelow,
            ObjectInputRemoveResponsible = x.ObjectInputRemoveResponsible,
            ObjectInputRemoveLastLogOnUser = x.ObjectInputRemoveLastLogOnUser,
            ObjectInputDeleteInstalledSW = x.ObjectInputDeleteInstalledSW,
            ObjectInputUpdateCurrentCostCenter = x.ObjectInputUpdateCurrentCostCenter,
            ObjectInputCostCenterID = x.ObjectInputCostCenterID,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    }
    /// <summary>
    /// RoomTypeID is copied as it is here, while ToRoom below turns a null into 1. A model sent to
    /// an entity and back therefore returns with 1 where it had null, but a non-null value survives
    /// the round trip unchanged.
    /// </summary>
    public static RoomIOModel ToRoomIOModel(this Room entity)
    {
        return new RoomIOModel
        {
            RoomID = entity.RoomID,
            LocationID = entity.LocationID,
            RoomTypeID = entity.RoomTypeID,
            FloorID = entity.FloorID,
            BuildingID = entity.BuildingID,
            RoomName = entity.RoomName,
            Description = entity.Description,
            Width = entity.Width,
            Length = entity.Length,
            Height = entity.Height,
            Space = entity.Space,
            NrOfPower = entity.NrOfPower,
            NrOfNetwork = entity.NrOfNetwork,
            NrOfTelephone = entity.NrOfTelephone,
            SystemEntry = entity.SystemEntry,

            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// The ?? operator sets RoomTypeID to 1 when the model's value is null, so null gives 1 and 4
    /// gives 4. Every other property is copied with no range check, including the width, length,
    /// height, space and the power, network and telephone counts.
    /// </summary>
    public static Room ToRoom(this RoomIOModel model)
    {
        return new Room
        {
            RoomID = model.RoomID,
            LocationID = model.LocationID,
            RoomTypeID = model.RoomTypeID ?? 1,
            FloorID = model.FloorID,
            BuildingID = model.BuildingID,
            RoomName = model.RoomName,
            Description = model.Description,
            Width = model.Width,
            Length = model.Length,
            Height = model.Height,
            Space = model.Space,
            NrOfPower = model.NrOfPower,
            NrOfNetwork = model.NrOfNetwork,
            NrOfTelephone = model.NrOfTelephone,
            SystemEntry = model.SystemEntry,

            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// List form of ToRoomIOModel. RoomTypeID is copied unchanged, just as in the single-object
    /// version.
    /// </summary>
    public static List<RoomIOModel> ToRoomIOModel(this List<Room> entity)
    {
        return entity.Select(x => new RoomIOModel
        {
            RoomID = x.RoomID,
            LocationID = x.LocationID,
            RoomTypeID = x.RoomTypeID,
            FloorID = x.FloorID,
            BuildingID = x.BuildingID,
            RoomName = x.RoomName,
            Description = x.Description,
            Width = x.Width,
            Length = x.Length,
            Height = x.Height,
            Space = x.Space,
            NrOfPower = x.NrOfPower,
            NrOfNetwork = x.NrOfNetwork,
            NrOfTelephone = x.NrOfTelephone,
            SystemEntry = x.SystemEntry,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    }

    /// <summary>
    /// Applies the same null-to-1 rule for RoomTypeID to each element as ToRoom does. This keeps
    /// both paths giving equal entities for equal models, and any change to the default has to be
    /// made in both.
    /// </summary>
    public static List<Room> ToRoom(this List<RoomIOModel> model)
    {
        return model.Select(x => new Room
        {
            RoomID = x.RoomID,
            LocationID = x.LocationID,
            RoomTypeID = x.RoomTypeID ?? 1,
            FloorID = x.FloorID,
            BuildingID = x.BuildingID,
            RoomName = x.RoomName,
            Description = x.Description,
            Width = x.Width,
            Length = x.Length,
            Height = x.Height,
            Space = x.Space,
            NrOfPower = x.NrOfPower,
            NrOfNetwork = x.NrOfNetwork,
            NrOfTelephone = x.NrOfTelephone,
            SystemEntry = x.SystemEntry,

            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
    }
    /// <summary>
    /// Converts one RoomNotificationEvent to its IO model, carrying the event and notification IDs,
    /// DeviceID, room and host names, object type, inventory number, event type and date,
    /// ByEmployee, IsSendMail and the two last-update user fields.
    /// </summary>
    public static RoomNotificationEventIOModel ToRoomNotificationEventIOModel(this RoomNotificationEvent entity)
    {
        return new RoomNotificationEventIOModel
        {
            RoomNotificationEventID = entity.RoomNotificationEventID,
            RoomNotificationID = entity.RoomNotificationID,
            DeviceID = entity.DeviceID,
            RoomName = entity.RoomName,
            ObjectType = entity.ObjectType,
            HostName = entity.HostName,
            InventoryNo = entity.InventoryNo,
            RoomNotificationEventType = entity.RoomNotificationEventType,
            EventDate = entity.EventDate,
            ByEmployee = entity.ByEmployee,
            IsSendMail = entity.IsSendMail,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }
}
