/*
 * Converts between persistence entities and their IO model counterparts by building a new object
 * and copying each same-named property across, with no lookups, validation or defaults. Most types
 * get four converters: single entity to IO model, single IO model to entity, and the same two
 * directions for whole lists. The list converters project with Select and materialize with ToList,
 * copying properties inline rather than calling the single-object converters. The methods share no
 * state and need no call order, so any converter can be used alone. Being part of the partial
 * static Extensions class, they all resolve as extension methods on the receiving type.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static InspectionMethod ToInspectionMethod(this InspectionMethodIOModel model)
        {
            return new InspectionMethod
            {
                InspectionMethodID = model.InspectionMethodID,
                InspectionMethodText = model.InspectionMethodText,
                Deadline = model.Deadline,
            };
        }

        /// <summary>
        /// Maps each entity to a new IO model in source order, so [A, B] yields [A', B']. An empty
        /// list gives a new empty list, a null list throws ArgumentNullException from Select, and a
        /// null element throws NullReferenceException inside the lambda.
        /// </summary>
        public static List<InspectionMethodIOModel> ToInspectionMethodIOModel(this List<InspectionMethod> entity)
        {
            // ToList runs the projection once, straight away. Without it, each enumeration by a
            // caller would rerun the lambda and create new IO model instances, and later edits to
            // the source list would show through.
            return entity.Select(x =>
            {
                return new InspectionMethodIOModel
                {
                    InspectionMethodID = x.InspectionMethodID,
                    InspectionMethodText = x.InspectionMethodText,
                    Deadline = x.Deadline,
                };
            }).ToList();
        }

        public static List<InspectionMethod> ToInspectionMethod(this List<InspectionMethodIOModel> model)
        {
            return model.Select(x =>
            {
                // Each element becomes a distinct entity instance even when two input models hold
                // identical values. Duplicate IDs therefore pass through unchanged and unmerged.
                return new InspectionMethod
                {
                    InspectionMethodID = x.InspectionMethodID,
                    InspectionMethodText = x.InspectionMethodText,
                    Deadline = x.Deadline,
                };
            }).ToList();
        }

        /// <summary>
        /// Copies the category's ID, ProjectType, CategoryID, CategoryName and
        /// DefaultForSavedFileRefType into a new IO model. Values are not checked or normalized, so
        /// an empty CategoryName stays empty.
        /// </summary>
        public static KomXworkCategoryIOModel ToKomXworkCategoryIOModel(this KomXworkCategory entity)
        {
            return new KomXworkCategoryIOModel
            {
                KomXworkCategoryID = entity.KomXworkCategoryID,
                ProjectType = entity.ProjectType,
                CategoryID = entity.CategoryID,
                CategoryName = entity.CategoryName,
                DefaultForSavedFileRefType = entity.DefaultForSavedFileRefType,
            };
        }

        public static KomXworkCategory ToKomXworkCategory(this KomXworkCategoryIOModel model)
        {
            return new KomXworkCategory
            {
                KomXworkCategoryID = model.KomXworkCategoryID,
                ProjectType = model.ProjectType,
                CategoryID = model.CategoryID,
                CategoryName = model.CategoryName,
                DefaultForSavedFileRefType = model.DefaultForSavedFileRefType,
            };
        }

        public static List<KomXworkCategoryIOModel> ToKomXworkCategoryIOModel(this List<KomXworkCategory> entity)
        {
            return entity.Select(x =>
            {
                return new KomXworkCategoryIOModel
                {
                    KomXworkCategoryID = x.KomXworkCategoryID,
                    ProjectType = x.ProjectType,
                    CategoryID = x.CategoryID,
                    CategoryName = x.CategoryName,
                    DefaultForSavedFileRefType = x.DefaultForSavedFileRefType,
                };
            }).ToList();
        }

        public static List<KomXworkCategory> ToKomXworkCategory(this List<KomXworkCategoryIOModel> model)
        {
            return model.Select(x =>
            {
                return new KomXworkCategory
                {
                    KomXworkCategoryID = x.KomXworkCategoryID,
                    ProjectType = x.ProjectType,
                    CategoryID = x.CategoryID,
                    CategoryName = x.CategoryName,
                    DefaultForSavedFileRefType = x.DefaultForSavedFileRefType,
                };
            }).ToList();
        }

        /// <summary>
        /// Copies the project setting, including KomXworkRootSetID and
        /// KomXworkTargetProjectSettingID, as plain values. No related root set or target setting
        /// is loaded or converted here, so any linking is up to the caller.
        /// </summary>
        public static KomXworkProjectSettingIOModel ToKomXworkProjectSettingIOModel(this KomXworkProjectSetting entity)
        {
            return new KomXworkProjectSettingIOModel
            {
                KomXworkProjectSettingID = entity.KomXworkProjectSettingID,
                ProjectType = entity.ProjectType,
                RefID = entity.RefID,
                ToKomXwork = entity.ToKomXwork,
                KomXworkKeywords = entity.KomXworkKeywords,
                KomXworkRootSetID = entity.KomXworkRootSetID,
                KomXworkTargetSetting = entity.KomXworkTargetSetting,
                KomXworkTargetProjectSettingID = entity.KomXworkTargetProjectSettingID,
            };
        }

        public static KomXworkProjectSetting ToKomXworkProjectSetting(this KomXworkProjectSettingIOModel model)
        {
            return new KomXworkProjectSetting
            {
                KomXworkProjectSettingID = model.KomXworkProjectSettingID,
                ProjectType = model.ProjectType,
                RefID = model.RefID,
                ToKomXwork = model.ToKomXwork,
                KomXworkKeywords = model.KomXworkKeywords,
                KomXworkRootSetID = model.KomXworkRootSetID,
                KomXworkTargetSetting = model.KomXworkTargetSetting,
                KomXworkTargetProjectSettingID = model.KomXworkTargetProjectSettingID,
            };
        }

        public static List<KomXworkProjectSettingIOModel> ToKomXworkProjectSettingIOModel(this List<KomXworkProjectSetting> entity)
        {
            return entity.Select(x =>
            {
                return new KomXworkProjectSettingIOModel
                {
                    KomXworkProjectSettingID = x.KomXworkProjectSettingID,
                    ProjectType = x.ProjectType,
                    RefID = x.RefID,
                    ToKomXwork = x.ToKomXwork,
                    KomXworkKeywords = x.KomXworkKeywords,
                    KomXworkRootSetID = x.KomXworkRootSetID,
                    KomXworkTargetSetting = x.KomXworkTargetSetting,
                    KomXworkTargetProjectSettingID = x.KomXworkTargetProjectSettingID,
                };
            }).ToList();
        }

        /// <summary>
        /// Converts a list of project setting IO models back to entities in the same order. A null
        /// element throws partway through, and no partial list is returned because ToList never
        /// completes.
        /// </summary>
        public static List<KomXworkProjectSetting> ToKomXworkProjectSetting(this List<KomXworkProjectSettingIOModel> model)
        {
            return model.Select(x =>
            {
                return new KomXworkProjectSetting
                {
                    KomXworkProjectSettingID = x.KomXworkProjectSettingID,
                    ProjectType = x.ProjectType,
                    RefID = x.RefID,
                    ToKomXwork = x.ToKomXwork,
                    KomXworkKeywords = x.KomXworkKeywords,
                    KomXworkRootSetID = x.KomXworkRootSetID,
                    KomXworkTargetSetting = x.KomXworkTargetSetting,
                    KomXworkTargetProjectSettingID = x.KomXworkTargetProjectSettingID,
                };
            }).ToList();
        }

        /// <summary>
        /// Maps a root set into a new IO model, including the two DetailFieldName values and the
        /// IsDefault and IsActive flags. Nothing here enforces a single default per ProjectType, so
        /// two inputs with IsDefault set both come out with it set.
        /// </summary>
        public static KomXworkRootSetIOModel ToKomXworkRootSetIOModel(this KomXworkRootSet entity)
        {
            return new KomXworkRootSetIOModel
            {
                KomXworkRootSetID = entity.KomXworkRootSetID,
                ProjectType = entity.ProjectType,
                RootID = entity.RootID,
                Caption = entity.Caption,
                DetailFieldNameProject = entity.DetailFieldNameProject,
                DetailFieldNameDocument = entity.DetailFieldNameDocument,
                IsDefault = entity.IsDefault,
                IsActive = entity.IsActive,
            };
        }

        public static KomXworkRootSet ToKomXworkRootSet(this KomXworkRootSetIOModel model)
        {
            return new KomXworkRootSet
            {
                KomXworkRootSetID = model.KomXworkRootSetID,
                ProjectType = model.ProjectType,
                RootID = model.RootID,
                Caption = model.Caption,
                DetailFieldNameProject = model.DetailFieldNameProject,
                DetailFieldNameDocument = model.DetailFieldNameDocument,
                IsDefault = model.IsDefault,
                IsActive = model.IsActive,
            };
        }

        public static List<KomXworkRootSetIOModel> ToKomXworkRootSetIOModel(this List<KomXworkRootSet> entity)
        {
            return entity.Select(x =>
            {
                return new KomXworkRootSetIOModel
                {
                    KomXworkRootSetID = x.KomXworkRootSetID,
                    ProjectType = x.ProjectType,
                    RootID = x.RootID,
                    Caption = x.Caption,
                    DetailFieldNameProject = x.DetailFieldNameProject,
                    DetailFieldNameDocument = x.DetailFieldNameDocument,
                    IsDefault = x.IsDefault,
                    IsActive = x.IsActive,
                };
            }).ToList();
        }

        public static List<KomXworkRootSet> ToKomXworkRootSet(this List<KomXworkRootSetIOModel> model)
        {
            return model.Select(x =>
            {
                return new KomXworkRootSet
                {
                    KomXworkRootSetID = x.KomXworkRootSetID,
                    ProjectType = x.ProjectType,
                    RootID = x.RootID,
                    Caption = x.Caption,
                    DetailFieldNameProject = x.DetailFieldNameProject,
                    DetailFieldNameDocument = x.DetailFieldNameDocument,
                    IsDefault = x.IsDefault,
                    IsActive = x.IsActive,
                };
            }).ToList();
        }

        /// <summary>
        /// Copies a name and value setting pair and its ID into a new IO model. For example, an
        /// entity with SettingName N and SettingValue V gives an IO model with the same N and V.
        /// </summary>
        public static KomXworkSetIOModel ToKomXworkSetIOModel(this KomXworkSet entity)
        {
            return new KomXworkSetIOModel
            {
                KomXworkSetID = entity.KomXworkSetID,
                SettingName = entity.SettingName,
                SettingValue = entity.SettingValue,
            };
        }

        public static KomXworkSet ToKomXworkSet(this KomXworkSetIOModel model)
        {
            return new KomXworkSet
            {
                KomXworkSetID = model.KomXworkSetID,
                SettingName = model.SettingName,
                SettingValue = model.SettingValue,
            };
        }

        /// <summary>
        /// Converts a list of settings entity by entity. An empty input gives an empty list rather
        /// than null.
        /// </summary>
        public static List<KomXworkSetIOModel> ToKomXworkSetIOModel(this List<KomXworkSet> entity)
        {
            return entity.Select(x =>
            {
                return new KomXworkSetIOModel
                {
                    KomXworkSetID = x.KomXworkSetID,
                    SettingName = x.SettingName,
                    SettingValue = x.SettingValue,
                };
            }).ToList();
        }

        public static List<KomXworkSet> ToKomXworkSet(this List<KomXworkSetIOModel> model)
        {
            return model.Select(x =>
            {
                return new KomXworkSet
                {
                    KomXworkSetID = x.KomXworkSetID,
                    SettingName = x.SettingName,
                    SettingValue = x.SettingValue,
                };
            }).ToList();
        }

        /// <summary>
        /// Copies a KPI history row, including the device, object type, cost center, location and
        /// company code IDs, Age, the four state values and CreateDate. Age and the states are
        /// carried over as stored, not recomputed, so the result reflects the moment the row was
        /// written.
        /// </summary>
        public static KPIHistoryIOModel ToKPIHistoryIOModel(this KPIHistory entity)
        {
            return new KPIHistoryIOModel
            {
                KPIHistoryID = entity.KPIHistoryID,
                DeviceID = entity.DeviceID,
                ObjectTypeID = entity.ObjectTypeID,
                CostCenterID = entity.CostCenterID,
                LocationID = entity.LocationID,
                CompanyCodeID = entity.CompanyCodeID,
                Age = entity.Age,
                AuditState = entity.AuditState,
                InventoryState = entity.InventoryState,
                WarrantyState = entity.WarrantyState,
                MaintenanceState = entity.MaintenanceState,
                CreateDate = entity.CreateDate,
            };
        }

        public static KPIHistory ToKPIHistory(this KPIHistoryIOModel model)
        {
            return new KPIHistory
            {
                KPIHistoryID = model.KPIHistoryID,
                DeviceID = model.DeviceID,
                ObjectTypeID = model.ObjectTypeID,
                CostCenterID = model.CostCenterID,
                LocationID = model.LocationID,
                CompanyCodeID = model.CompanyCodeID,
                Age = model.Age,
                AuditState = model.AuditState,
                InventoryState = model.InventoryState,
                WarrantyState = model.WarrantyState,
                MaintenanceState = model.MaintenanceState,
                CreateDate = model.CreateDate,
            };
        }

        public static List<KPIHistoryIOModel> ToKPIHistoryIOModel(this List<KPIHistory> entity)
        {
            return entity.Select(x =>
            {
                return new KPIHistoryIOModel
                {
                    KPIHistoryID = x.KPIHistoryID,
                    DeviceID = x.DeviceID,
                    ObjectTypeID = x.ObjectTypeID,
                    CostCenterID = x.CostCenterID,
                    LocationID = x.LocationID,
                    CompanyCodeID = x.CompanyCodeID,
                    Age = x.Age,
                    AuditState = x.AuditState,
                    InventoryState = x.InventoryState,
                    WarrantyState = x.WarrantyState,
                    MaintenanceState = x.MaintenanceState,
                    CreateDate = x.CreateDate,
                };
            }).ToList();
        }

        public static List<KPIHistory> ToKPIHistory(this List<KPIHistoryIOModel> model)
        {
            return model.Select(x =>
            {
                return new KPIHistory
                {
                    KPIHistoryID = x.KPIHistoryID,
                    DeviceID = x.DeviceID,
                    ObjectTypeID = x.ObjectTypeID,
                    CostCenterID = x.CostCenterID,
                    LocationID = x.LocationID,
                    CompanyCodeID = x.CompanyCodeID,
                    Age = x.Age,
                    AuditState = x.AuditState,
                    InventoryState = x.InventoryState,
                    WarrantyState = x.WarrantyState,
                    MaintenanceState = x.MaintenanceState,
                    CreateDate = x.CreateDate,
                };
            }).ToList();
        }

        /// <summary>
        /// Maps a license group, including the audit fields LastUpdate, LastUpdateUser and
        /// LastUpdateLogOnUser, into a new IO model. SystemEntry is copied like any other value and
        /// does not change how the conversion behaves.
        /// </summary>
        public static LicenseGroupIOModel ToLicenseGroupIOModel(this LicenseGroup entity)
        {
            return new LicenseGroupIOModel
            {
                LicenseGroupID = entity.LicenseGroupID,
                TypeName = entity.TypeName,
                Descr = entity.Descr,
                SystemEntry = entity.SystemEntry,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        public static LicenseGroup ToLicenseGroup(this LicenseGroupIOModel model)
        {
            return new LicenseGroup
            {
                LicenseGroupID = model.LicenseGroupID,
                TypeName = model.TypeName,
                Descr = model.Descr,
                SystemEntry = model.SystemEntry,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        public static List<LicenseGroupIOModel> ToLicenseGroupIOModel(this List<LicenseGroup> entity)
        {
            return entity.Select(x =>
            {
                return new LicenseGroupIOModel
                {
                    LicenseGroupID = x.LicenseGroupID,
                    TypeName = x.TypeName,
                    Descr = x.Descr,
                    SystemEntry = x.SystemEntry,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                };
            }).ToList();
        }

        public static List<LicenseGroup> ToLicenseGroup(this List<LicenseGroupIOModel> model)
        {
            return model.Select(x =>
            {
                return new LicenseGroup
                {
                    LicenseGroupID = x.LicenseGroupID,
                    TypeName = x.TypeName,
                    Descr = x.Descr,
                    SystemEntry = x.SystemEntry,
                    LastUpdate = x.LastUpdate,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                };
            }).ToList();
        }

        /// <summary>
        /// Copies the local device info, including its contact, location, InventarNo and CostCenter
        /// fields, into a new IO model. CostCenter is copied as it is, independent of any cost
        /// center ID held elsewhere.
        /// </summary>
        public static LocalDevInfoIOModel ToLocalDevInfoIOModel(this LocalDevInfo entity)
        {
            return new LocalDevInfoIOModel
            {
                LocalDevInfoID = entity.LocalDevInfoID,
                DeviceID = entity.DeviceID,
                Employee = entity.Employee,
                PreName = entity.PreName,
                Company = entity.Company,
                Office = entity.Office,
                Department = entity.Department,
                Room = entity.Room,
                Phone = entity.Phone,
                Email = entity.Email,
                Info = entity.Info,
                InventarNo = entity.InventarNo,
                CostCenter = entity.CostCenter,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdate = entity.LastUpdate,
            };
        }

        public static LocalDevInfo ToLocalDevInfo(this LocalDevInfoIOModel model)
        {
            return new LocalDevInfo
            {
                LocalDevInfoID = model.LocalDevInfoID,
                DeviceID = model.DeviceID,
                Employee = model.Employee,
                PreName = model.PreName,
                Company = model.Company,
                Office = model.Office,
                Department = model.Department,
                Room = model.Room,
                Phone = model.Phone,
                Email = model.Email,
                Info = model.Info,
                InventarNo = model.InventarNo,
                CostCenter = model.CostCenter,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdate = model.LastUpdate,
            };
        }

        public static List<LocalDevInfoIOModel> ToLocalDevInfoIOModel(this List<LocalDevInfo> entity)
        {
            return entity.Select(x =>
            {
                return new LocalDevInfoIOModel
                {
                    LocalDevInfoID = x.LocalDevInfoID,
                    DeviceID = x.DeviceID,
                    Employee = x.Employee,
                    PreName = x.PreName,
                    Company = x.Company,
                    Office = x.Office,
                    Department = x.Department,
                    Room = x.Room,
                    Phone = x.Phone,
                    Email = x.Email,
                    Info = x.Info,
                    InventarNo = x.InventarNo,
                    CostCenter = x.CostCenter,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdate = x.LastUpdate,
                };
            }).ToList();
        }

        public static List<LocalDevInfo> ToLocalDevInfo(this List<LocalDevInfoIOModel> model)
        {
            return model.Select(x =>
            {
                return new LocalDevInfo
                {
                    LocalDevInfoID = x.LocalDevInfoID,
                    DeviceID = x.DeviceID,
                    Employee = x.Employee,
                    PreName = x.PreName,
                    Company = x.Company,
                    Office = x.Office,
                    Department = x.Department,
                    Room = x.Room,
                    Phone = x.Phone,
                    Email = x.Email,
                    Info = x.Info,
                    InventarNo = x.InventarNo,
                    CostCenter = x.CostCenter,
                    LastUpdateUser = x.LastUpdateUser,
                    LastUpdate = x.LastUpdate,
                };
            }).ToList();
        }

        /// <summary>
        /// Copies a localization column's ID, its LocalizationTableID, ColumnName and LastUpdate.
        /// The table reference stays an ID only, and no table object is resolved.
        /// </summary>
        public static LocalizationColumnIOModel ToLocalizationColumnIOModel(this LocalizationColumn entity)
        {
            return new LocalizationColumnIOModel
            {
                LocalizationColumnID = entity.LocalizationColumnID,
                LocalizationTableID = entity.LocalizationTableID,
                ColumnName = entity.ColumnName,
                LastUpdate = entity.LastUpdate,
            };
        }

        public static LocalizationColumn ToLocalizationColumn(this LocalizationColumnIOModel model)
        {
            return new LocalizationColumn
            {
                LocalizationColumnID = model.LocalizationColumnID,
                LocalizationTableID = model.LocalizationTableID,
                ColumnName = model.ColumnName,
                LastUpdate = model.LastUpdate,
            };
        }

        public static List<LocalizationColumnIOModel> ToLocalizationColumnIOModel(this List<LocalizationColumn> entity)
        {
            return entity.Select(x =>
            {
                return new LocalizationColumnIOModel
                {
                    LocalizationColumnID = x.LocalizationColumnID,
                    LocalizationTableID = x.LocalizationTableID,
                    ColumnName = x.ColumnName,
                    LastUpdate = x.LastUpdate,
                };
            }).ToList();
        }

        public static List<LocalizationColumn> ToLocalizationColumn(this List<LocalizationColumnIOModel> model)
        {
            return model.Select(x =>
            {
                return new LocalizationColumn
                {
                    LocalizationColumnID = x.LocalizationColumnID,
                    LocalizationTableID = x.LocalizationTableID,
                    ColumnName = x.ColumnName,
                    LastUpdate = x.LastUpdate,
                };
            }).ToList();
        }

        /// <summary>
        /// Maps one localization value with its table, column and culture IDs, DataID, DataValue
        /// and LastUpdate into a new IO model. The three IDs are copied independently, so nothing
        /// checks that the column belongs to the given table.
        /// </summary>
        public static LocalizationDataIOModel ToLocalizationDataIOModel(this LocalizationData entity)
        {
            return new LocalizationDataIOModel
            {
                LocalizationDataID = entity.LocalizationDataID,
                LocalizationTableID = entity.LocalizationTableID,
                LocalizationColumnID = entity.LocalizationColumnID,
                CultureCodeID = entity.CultureCodeID,
                DataID = entity.DataID,
                DataValue = entity.DataValue,
                LastUpdate = entity.LastUpdate,
            };
        }
    }
}
