/*
 * Converts between the GenerateFromClassic entity types and their IO model counterparts by copying
 * each property into a newly created object of the other type. Eight entity/IO-model pairs each
 * get four extension methods: entity to IO model and back, both for a single object and for a
 * List. FinanceType gets only a list conversion from IO model to entity. The methods share no
 * state and never call each other. The list versions repeat the property assignments inline
 * instead of delegating to the single-object versions, so a property added to a pair has to be
 * added in all four of its methods.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{

    public static partial class Extensions
    {
        /// <summary>
        /// Builds a new FinanceType list from the IO models, with one entity per input item in the
        /// same order. An empty list yields an empty list, and a null list makes Select throw
        /// ArgumentNullException before any item is read.
        /// </summary>
        public static List<FinanceType> ToFinanceType(this List<FinanceTypeIOModel> model)
        {
            // ToList runs the projection at once, so the caller gets a separate, fully built list
            // rather than a deferred query over the input. Adding items to or removing items from
            // the input afterwards does not change the result.
            return model.Select(x => new FinanceType()
                {
                    FinanceTypeID = x.FinanceTypeID,
                    FinanceTypeName = x.FinanceTypeName,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
            .ToList();
        }


        /// <summary>
        /// Copies the nine Floor members into a new FloorIOModel: its own key, the location and
        /// building keys, name, description, space and the three audit values. The entity is only
        /// read. A null entity fails with NullReferenceException on the first property read.
        /// </summary>
        public static FloorIOModel ToFloorIOModel(this Floor entity)
        {
            // The order of the assignments carries no meaning, because each target is read from
            // the source property of the same name. Renaming a property on either side means
            // editing this block and its three sibling methods.
            return new FloorIOModel()
            {
                FloorID = entity.FloorID,
                LocationID = entity.LocationID,
                BuildingID = entity.BuildingID,
                FloorName = entity.FloorName,
                Description = entity.Description,
                Space = entity.Space,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// This is the reverse of ToFloorIOModel and rebuilds a Floor from the same nine members. A
        /// round trip Floor to FloorIOModel to Floor gives a new Floor object whose assigned values
        /// equal those of the first one.
        /// </summary>
        public static Floor ToFloor(this FloorIOModel model)
        {
            return new Floor()
            {
                FloorID = model.FloorID,
                LocationID = model.LocationID,
                BuildingID = model.BuildingID,
                FloorName = model.FloorName,
                Description = model.Description,
                Space = model.Space,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// The compiler picks this overload when the receiver is a List&lt;Floor&gt;. For example,
        /// floors with FloorID 3, 1 and 2 produce three models with FloorID 3, 1 and 2. Select
        /// keeps the source order and neither sorts nor removes duplicates, so two entries with the
        /// same FloorID stay two entries.
        /// </summary>
        public static List<FloorIOModel> ToFloorIOModel(this List<Floor> entity)
        {
            // The assignments are written out here instead of calling the single-object
            // ToFloorIOModel, so this block must be kept in step with that method.
            return entity.Select(x => new FloorIOModel()
                {
                    FloorID = x.FloorID,
                    LocationID = x.LocationID,
                    BuildingID = x.BuildingID,
                    FloorName = x.FloorName,
                    Description = x.Description,
                    Space = x.Space,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }

        /// <summary>
        /// Converts IO models back to Floor entities item by item, with the same order, empty-list
        /// and null-list behaviour as the other list overloads. A null element inside the list
        /// throws when its properties are read.
        /// </summary>
        public static List<Floor> ToFloor(this List<FloorIOModel> model)
        {
            return model.Select(x => new Floor()
                {
                    FloorID = x.FloorID,
                    LocationID = x.LocationID,
                    BuildingID = x.BuildingID,
                    FloorName = x.FloorName,
                    Description = x.Description,
                    Space = x.Space,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }


        /// <summary>
        /// Copies the six FormDir members into a new FormDirIOModel: its key, FormTypeID, Directory
        /// and the three audit values.
        /// </summary>
        public static FormDirIOModel ToFormDirIOModel(this FormDir entity)
        {
            return new FormDirIOModel()
            {
                FormDirID = entity.FormDirID,
                FormTypeID = entity.FormTypeID,
                Directory = entity.Directory,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Builds a FormDir entity from the IO model without any checks, so Directory and
        /// FormTypeID arrive exactly as the caller supplied them.
        /// </summary>
        public static FormDir ToFormDir(this FormDirIOModel model)
        {
            return new FormDir()
            {
                FormDirID = model.FormDirID,
                FormTypeID = model.FormTypeID,
                Directory = model.Directory,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Maps each FormDir to a FormDirIOModel. A list with two entries that share one FormTypeID
        /// returns two models, and each one still carries that FormTypeID.
        /// </summary>
        public static List<FormDirIOModel> ToFormDirIOModel(this List<FormDir> entity)
        {
            return entity.Select(x => new FormDirIOModel()
                {
                    FormDirID = x.FormDirID,
                    FormTypeID = x.FormTypeID,
                    Directory = x.Directory,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }

        /// <summary>
        /// This is the list form of ToFormDir and returns a new list of new FormDir objects. The
        /// input models are only read.
        /// </summary>
        public static List<FormDir> ToFormDir(this List<FormDirIOModel> model)
        {
            return model.Select(x => new FormDir()
                {
                    FormDirID = x.FormDirID,
                    FormTypeID = x.FormTypeID,
                    Directory = x.Directory,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }


        /// <summary>
        /// Copies eight FormFile members into a new FormFileIOModel, including the IsNotInUse flag.
        /// Entries marked as not in use are therefore carried over with their flag rather than
        /// dropped.
        /// </summary>
        public static FormFileIOModel ToFormFileIOModel(this FormFile entity)
        {
            return new FormFileIOModel()
            {
                FormFileID = entity.FormFileID,
                FormTypeID = entity.FormTypeID,
                FileName = entity.FileName,
                Description = entity.Description,
                IsNotInUse = entity.IsNotInUse,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Rebuilds a FormFile from the IO model with the same eight members, as the inverse of
        /// ToFormFileIOModel.
        /// </summary>
        public static FormFile ToFormFile(this FormFileIOModel model)
        {
            return new FormFile()
            {
                FormFileID = model.FormFileID,
                FormTypeID = model.FormTypeID,
                FileName = model.FileName,
                Description = model.Description,
                IsNotInUse = model.IsNotInUse,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// No filtering happens here, because Select maps every FormFile whatever its IsNotInUse
        /// value. A list of five files with two of them flagged yields five models, and those two
        /// are still flagged.
        /// </summary>
        public static List<FormFileIOModel> ToFormFileIOModel(this List<FormFile> entity)
        {
            return entity.Select(x => new FormFileIOModel()
                {
                    FormFileID = x.FormFileID,
                    FormTypeID = x.FormTypeID,
                    FileName = x.FileName,
                    Description = x.Description,
                    IsNotInUse = x.IsNotInUse,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }

        /// <summary>
        /// Turns IO models into FormFile entities one to one and in order, and returns an empty
        /// list for an empty input.
        /// </summary>
        public static List<FormFile> ToFormFile(this List<FormFileIOModel> model)
        {
            return model.Select(x => new FormFile()
                {
                    FormFileID = x.FormFileID,
                    FormTypeID = x.FormTypeID,
                    FileName = x.FileName,
                    Description = x.Description,
                    IsNotInUse = x.IsNotInUse,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }


        /// <summary>
        /// Copies the record's own key, FormFileID, DeviceGroupID, DeviceTypeID and the three audit
        /// values into a new IO model. The keys are copied as plain values and are not checked
        /// against any FormFile or device type.
        /// </summary>
        public static FormFileToDeviceTypeIOModel ToFormFileToDeviceTypeIOModel(this FormFileToDeviceType entity)
        {
            return new FormFileToDeviceTypeIOModel()
            {
                FormFileToDeviceTypeID = entity.FormFileToDeviceTypeID,
                FormFileID = entity.FormFileID,
                DeviceGroupID = entity.DeviceGroupID,
                DeviceTypeID = entity.DeviceTypeID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// This is the inverse of ToFormFileToDeviceTypeIOModel, so the new entity holds the same
        /// seven values as the model it came from.
        /// </summary>
        public static FormFileToDeviceType ToFormFileToDeviceType(this FormFileToDeviceTypeIOModel model)
        {
            return new FormFileToDeviceType()
            {
                FormFileToDeviceTypeID = model.FormFileToDeviceTypeID,
                FormFileID = model.FormFileID,
                DeviceGroupID = model.DeviceGroupID,
                DeviceTypeID = model.DeviceTypeID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Maps each entity in order, so the result always has the same number of items as the
        /// input.
        /// </summary>
        public static List<FormFileToDeviceTypeIOModel> ToFormFileToDeviceTypeIOModel(this List<FormFileToDeviceType> entity)
        {
            return entity.Select(x => new FormFileToDeviceTypeIOModel()
                {
                    FormFileToDeviceTypeID = x.FormFileToDeviceTypeID,
                    FormFileID = x.FormFileID,
                    DeviceGroupID = x.DeviceGroupID,
                    DeviceTypeID = x.DeviceTypeID,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }

        /// <summary>
        /// This is the list form of ToFormFileToDeviceType. It builds new entities and leaves the
        /// input list unchanged.
        /// </summary>
        public static List<FormFileToDeviceType> ToFormFileToDeviceType(this List<FormFileToDeviceTypeIOModel> model)
        {
            return model.Select(x => new FormFileToDeviceType()
                {
                    FormFileToDeviceTypeID = x.FormFileToDeviceTypeID,
                    FormFileID = x.FormFileID,
                    DeviceGroupID = x.DeviceGroupID,
                    DeviceTypeID = x.DeviceTypeID,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }


        /// <summary>
        /// Copies all seventeen FormHostDesigner members into a new IO model: its key, the device
        /// group and type keys, TableName and ColumnName, ControlEditingType, the four position and
        /// size factors, DisplayColor, FontStyle, the IsSystemControl and IsRequired flags, and the
        /// three audit values.
        /// </summary>
        public static FormHostDesignerIOModel ToFormHostDesignerIOModel(this FormHostDesigner entity)
        {
            // The factors are copied as stored, with no scaling or range check, so a PosFactorRow
            // of 2 in the entity is 2 in the model.
            return new FormHostDesignerIOModel()
            {
                FormHostDesignerID = entity.FormHostDesignerID,
                DeviceGroupID = entity.DeviceGroupID,
                DeviceTypeID = entity.DeviceTypeID,
                TableName = entity.TableName,
                ColumnName = entity.ColumnName,
                ControlEditingType = entity.ControlEditingType,
                PosFactorRow = entity.PosFactorRow,
                PosFactorColumn = entity.PosFactorColumn,
                VerticalHeightFactor = entity.VerticalHeightFactor,
                HorizontalWidthFactor = entity.HorizontalWidthFactor,
                DisplayColor = entity.DisplayColor,
                FontStyle = entity.FontStyle,
                IsSystemControl = entity.IsSystemControl,
                IsRequired = entity.IsRequired,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Rebuilds a FormHostDesigner from the IO model. IsSystemControl and IsRequired are taken
        /// from the model exactly as given.
        /// </summary>
        public static FormHostDesigner ToFormHostDesigner(this FormHostDesignerIOModel model)
        {
            return new FormHostDesigner()
            {
                FormHostDesignerID = model.FormHostDesignerID,
                DeviceGroupID = model.DeviceGroupID,
                DeviceTypeID = model.DeviceTypeID,
                TableName = model.TableName,
                ColumnName = model.ColumnName,
                ControlEditingType = model.ControlEditingType,
                PosFactorRow = model.PosFactorRow,
                PosFactorColumn = model.PosFactorColumn,
                VerticalHeightFactor = model.VerticalHeightFactor,
                HorizontalWidthFactor = model.HorizontalWidthFactor,
                DisplayColor = model.DisplayColor,
                FontStyle = model.FontStyle,
                IsSystemControl = model.IsSystemControl,
                IsRequired = model.IsRequired,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// The list overload for designer entities. Each item goes through the same seventeen
        /// assignments as the single-object method, and the result keeps the input order.
        /// </summary>
        public static List<FormHostDesignerIOModel> ToFormHostDesignerIOModel(this List<FormHostDesigner> entity)
        {
            return entity.Select(x => new FormHostDesignerIOModel()
                {
                    FormHostDesignerID = x.FormHostDesignerID,
                    DeviceGroupID = x.DeviceGroupID,
                    DeviceTypeID = x.DeviceTypeID,
                    TableName = x.TableName,
                    ColumnName = x.ColumnName,
                    ControlEditingType = x.ControlEditingType,
                    PosFactorRow = x.PosFactorRow,
                    PosFactorColumn = x.PosFactorColumn,
                    VerticalHeightFactor = x.VerticalHeightFactor,
                    HorizontalWidthFactor = x.HorizontalWidthFactor,
                    DisplayColor = x.DisplayColor,
                    FontStyle = x.FontStyle,
                    IsSystemControl = x.IsSystemControl,
                    IsRequired = x.IsRequired,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }

        /// <summary>
        /// Builds FormHostDesigner entities from the IO models one to one. The position and size
        /// factors and the flags pass through unchanged.
        /// </summary>
        public static List<FormHostDesigner> ToFormHostDesigner(this List<FormHostDesignerIOModel> model)
        {
            return model.Select(x => new FormHostDesigner()
                {
                    FormHostDesignerID = x.FormHostDesignerID,
                    DeviceGroupID = x.DeviceGroupID,
                    DeviceTypeID = x.DeviceTypeID,
                    TableName = x.TableName,
                    ColumnName = x.ColumnName,
                    ControlEditingType = x.ControlEditingType,
                    PosFactorRow = x.PosFactorRow,
                    PosFactorColumn = x.PosFactorColumn,
                    VerticalHeightFactor = x.VerticalHeightFactor,
                    HorizontalWidthFactor = x.HorizontalWidthFactor,
                    DisplayColor = x.DisplayColor,
                    FontStyle = x.FontStyle,
                    IsSystemControl = x.IsSystemControl,
                    IsRequired = x.IsRequired,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }


        /// <summary>
        /// Copies only five FormType members: its key, FormTypeType, FormTypeText, CultureCodeID
        /// and LastUpdate. Unlike the other pairs, there is no LastUpdateUser or
        /// LastUpdateLogOnUser assignment in these four methods.
        /// </summary>
        public static FormTypeIOModel ToFormTypeIOModel(this FormType entity)
        {
            return new FormTypeIOModel()
            {
                FormTypeID = entity.FormTypeID,
                FormTypeType = entity.FormTypeType,
                FormTypeText = entity.FormTypeText,
                CultureCodeID = entity.CultureCodeID,
                LastUpdate = entity.LastUpdate
            };
        }

        /// <summary>
        /// This is the inverse of ToFormTypeIOModel with the same five members. CultureCodeID
        /// travels with each item unchanged.
        /// </summary>
        public static FormType ToFormType(this FormTypeIOModel model)
        {
            return new FormType()
            {
                FormTypeID = model.FormTypeID,
                FormTypeType = model.FormTypeType,
                FormTypeText = model.FormTypeText,
                CultureCodeID = model.CultureCodeID,
                LastUpdate = model.LastUpdate
            };
        }

        /// <summary>
        /// For example, two FormType entities with FormTypeID 7 and CultureCodeID 1 and 2 become
        /// two models in that order. Nothing here merges items that share a FormTypeID.
        /// </summary>
        public static List<FormTypeIOModel> ToFormTypeIOModel(this List<FormType> entity)
        {
            return entity.Select(x => new FormTypeIOModel()
                {
                    FormTypeID = x.FormTypeID,
                    FormTypeType = x.FormTypeType,
                    FormTypeText = x.FormTypeText,
                    CultureCodeID = x.CultureCodeID,
                    LastUpdate = x.LastUpdate
                })
                .ToList();
        }

        /// <summary>
        /// This is the list form of ToFormType. It creates a new FormType for every model and uses
        /// the same five members as the single-object method.
        /// </summary>
        public static List<FormType> ToFormType(this List<FormTypeIOModel> model)
        {
            return model.Select(x => new FormType()
                {
                    FormTypeID = x.FormTypeID,
                    FormTypeType = x.FormTypeType,
                    FormTypeText = x.FormTypeText,
                    CultureCodeID = x.CultureCodeID,
                    LastUpdate = x.LastUpdate
                })
                .ToList();
        }


        /// <summary>
        /// Copies the six HandoverCheckList members, including Caption and IsActive, into a new IO
        /// model. Inactive items are mapped in the same way as active ones.
        /// </summary>
        public static HandoverCheckListIOModel ToHandoverCheckListIOModel(this HandoverCheckList entity)
        {
            return new HandoverCheckListIOModel()
            {
                HandoverCheckListID = entity.HandoverCheckListID,
                Caption = entity.Caption,
                IsActive = entity.IsActive,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Rebuilds a HandoverCheckList from the IO model, taking IsActive from the model as given.
        /// </summary>
        public static HandoverCheckList ToHandoverCheckList(this HandoverCheckListIOModel model)
        {
            return new HandoverCheckList()
            {
                HandoverCheckListID = model.HandoverCheckListID,
                Caption = model.Caption,
                IsActive = model.IsActive,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Maps every checklist entity in input order with no filtering on IsActive, so the result
        /// has as many items as the input.
        /// </summary>
        public static List<HandoverCheckListIOModel> ToHandoverCheckListIOModel(this List<HandoverCheckList> entity)
        {
            return entity.Select(x => new HandoverCheckListIOModel()
                {
                    HandoverCheckListID = x.HandoverCheckListID,
                    Caption = x.Caption,
                    IsActive = x.IsActive,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }

        /// <summary>
        /// This is the list form of ToHandoverCheckList. An empty input yields an empty list, and a
        /// null list throws from Select.
        /// </summary>
        public static List<HandoverCheckList> ToHandoverCheckList(this List<HandoverCheckListIOModel> model)
        {
            return model.Select(x => new HandoverCheckList()
                {
                    HandoverCheckListID = x.HandoverCheckListID,
                    Caption = x.Caption,
                    IsActive = x.IsActive,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }


        /// <summary>
        /// Copies the eight members of this record into a new IO model: its key,
        /// HandoverCheckListID, DeviceGroupID, DeviceTypeID, SWCatalogID and the three audit
        /// values. The keys are copied as values, and no lookup checks that they exist.
        /// </summary>
        public static HandoverCheckListToDeviceTypeIOModel ToHandoverCheckListToDeviceTypeIOModel(this HandoverCheckListToDeviceType entity)
        {
            return new HandoverCheckListToDeviceTypeIOModel()
            {
                HandoverCheckListToDeviceTypeID = entity.HandoverCheckListToDeviceTypeID,
                HandoverCheckListID = entity.HandoverCheckListID,
                DeviceGroupID = entity.DeviceGroupID,
                DeviceTypeID = entity.DeviceTypeID,
                SWCatalogID = entity.SWCatalogID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// This is the inverse of ToHandoverCheckListToDeviceTypeIOModel, so SWCatalogID and the
        /// other keys reach the entity exactly as they were in the model.
        /// </summary>
        public static HandoverCheckListToDeviceType ToHandoverCheckListToDeviceType(this HandoverCheckListToDeviceTypeIOModel model)
        {
            return new HandoverCheckListToDeviceType()
            {
                HandoverCheckListToDeviceTypeID = model.HandoverCheckListToDeviceTypeID,
                HandoverCheckListID = model.HandoverCheckListID,
                DeviceGroupID = model.DeviceGroupID,
                DeviceTypeID = model.DeviceTypeID,
                SWCatalogID = model.SWCatalogID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Maps each record in order. Two records for the same HandoverCheckListID with different
        /// DeviceTypeID values stay as two separate models.
        /// </summary>
        public static List<HandoverCheckListToDeviceTypeIOModel> ToHandoverCheckListToDeviceTypeIOModel(this List<HandoverCheckListToDeviceType> entity)
        {
            return entity.Select(x => new HandoverCheckListToDeviceTypeIOModel()
                {
                    HandoverCheckListToDeviceTypeID = x.HandoverCheckListToDeviceTypeID,
                    HandoverCheckListID = x.HandoverCheckListID,
                    DeviceGroupID = x.DeviceGroupID,
                    DeviceTypeID = x.DeviceTypeID,
                    SWCatalogID = x.SWCatalogID,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }

        /// <summary>
        /// This is the last list overload. It converts the IO models back to entities one to one,
        /// with the same order, empty-list and null-list behaviour as the other list methods.
        /// </summary>
        public static List<HandoverCheckListToDeviceType> ToHandoverCheckListToDeviceType(this List<HandoverCheckListToDeviceTypeIOModel> model)
        {
            return model.Select(x => new HandoverCheckListToDeviceType()
                {
                    HandoverCheckListToDeviceTypeID = x.HandoverCheckListToDeviceTypeID,
                    HandoverCheckListID = x.HandoverCheckListID,
                    DeviceGroupID = x.DeviceGroupID,
                    DeviceTypeID = x.DeviceTypeID,
                    SWCatalogID = x.SWCatalogID,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser
                })
                .ToList();
        }
    }
}
