/*
 * Copies property values between entity types from the Model.Entities namespace and matching IO
 * model types, in both directions. It covers user role links, tree settings, user apps, change
 * history and several UserDefInfos link types. Most types get four extension methods: item to
 * model, model back to item, and the same two over a List, where the list forms project with LINQ
 * Select and materialize with ToList. The methods share no state and need no call order; each only
 * reads its input and returns new objects. ToAllocatedUser derives values instead of copying them,
 * and ToIQueryableUserChangeHistory returns a lazy queryable that fills only some fields.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {        
        /// <summary>
        /// Builds one AllocatedUser per UserAdmin, in the same order. A null list makes Select
        /// throw ArgumentNullException, an empty list gives an empty list, and a null element
        /// throws NullReferenceException when ToList reaches it.
        /// </summary>
        public static List<AllocatedUser> ToAllocatedUser(this List<UserAdmin> entity)
        {
            // UserAdminToUserRoleID is set to 0 for every result because a UserAdmin carries no
            // role link. IsActive is the negation of InActive, so InActive = true gives IsActive =
            // false. UserFullName is stored in CompleteName.
            return entity.Select(x => new AllocatedUser
            {
                UserAdminToUserRoleID = 0,
                UserName = x.UserName,
                CompleteName = x.UserFullName,
                Description = x.Description,
                IsActive = !x.InActive,
                UserAdminID = x.UserAdminID
            }).ToList();
        }
        /// <summary>
        /// Copies the three IDs of one role link into a new IO model. A null entity throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public static UserAdminToUserRoleIOModel ToUserAdminToUserRoleIOModel(this UserAdminToUserRole entity)
        {
            return new UserAdminToUserRoleIOModel()
            {
                UserAdminToUserRoleID = entity.UserAdminToUserRoleID,
                UserAdminID = entity.UserAdminID,
                UserRoleID = entity.UserRoleID
            };
        }
        /// <summary>
        /// Reverses ToUserAdminToUserRoleIOModel for the same three IDs, so mapping an entity to
        /// the model and back gives an entity with equal IDs.
        /// </summary>
        public static UserAdminToUserRole ToUserAdminToUserRole(this UserAdminToUserRoleIOModel model)
        {
            return new UserAdminToUserRole()
            {
                UserAdminToUserRoleID = model.UserAdminToUserRoleID,
                UserAdminID = model.UserAdminID,
                UserRoleID = model.UserRoleID
            };
        }
        /// <summary>
        /// Shares its name with the single-item overload, and the compiler picks one by the
        /// receiver type. ToList runs the projection at once, so later changes to the source list
        /// leave the result unchanged.
        /// </summary>
        public static List<UserAdminToUserRoleIOModel> ToUserAdminToUserRoleIOModel(this List<UserAdminToUserRole> entity)
        {
            return entity.Select(x => new UserAdminToUserRoleIOModel
            {
                UserAdminToUserRoleID = x.UserAdminToUserRoleID,
                UserAdminID = x.UserAdminID,
                UserRoleID = x.UserRoleID
            }).ToList();
        }
        /// <summary>
        /// Output order matches input order, and duplicate elements in the input become separate
        /// entities rather than being merged.
        /// </summary>
        public static List<UserAdminToUserRole> ToUserAdminToUserRole(this List<UserAdminToUserRoleIOModel> model)
        {
            return model.Select(x => new UserAdminToUserRole
            {
                UserAdminToUserRoleID = x.UserAdminToUserRoleID,
                UserAdminID = x.UserAdminID,
                UserRoleID = x.UserRoleID
            }).ToList();
        }
        /// <summary>
        /// Copies all eight tree setting properties. LastUpdate is passed through as it is rather
        /// than refreshed, so the model keeps the entity's timestamp.
        /// </summary>
        public static UserAdminTreeSettingIOModel ToUserAdminTreeSettingIOModel(this UserAdminTreeSetting entity)
        {
            return new UserAdminTreeSettingIOModel()
            {
                UserAdminTreeSettingID = entity.UserAdminTreeSettingID,
                UserAdminID = entity.UserAdminID,
                TreeSettingTypeID = entity.TreeSettingTypeID,
                TreeSettingData = entity.TreeSettingData,
                LastUpdate = entity.LastUpdate,
                TREEExpandedNodeWeb = entity.TREEExpandedNodeWeb,
                TREEWidthWeb = entity.TREEWidthWeb,
                TREESelectedNodeWeb = entity.TREESelectedNodeWeb
            };
        }
        /// <summary>
        /// Covers the same eight properties as ToUserAdminTreeSettingIOModel. A property added to
        /// only one of the two mappers is silently dropped on a round trip.
        /// </summary>
        public static UserAdminTreeSetting ToUserAdminTreeSetting(this UserAdminTreeSettingIOModel model)
        {
            return new UserAdminTreeSetting()
            {
                UserAdminTreeSettingID = model.UserAdminTreeSettingID,
                UserAdminID = model.UserAdminID,
                TreeSettingTypeID = model.TreeSettingTypeID,
                TreeSettingData = model.TreeSettingData,
                LastUpdate = model.LastUpdate,
                TREEExpandedNodeWeb = model.TREEExpandedNodeWeb,
                TREEWidthWeb = model.TREEWidthWeb,
                TREESelectedNodeWeb = model.TREESelectedNodeWeb
            };
        }
        /// <summary>
        /// Maps each element like the single-item version, but through its own inline initializer,
        /// so a change to the mapped properties has to be repeated here.
        /// </summary>
        public static List<UserAdminTreeSettingIOModel> ToUserAdminTreeSettingIOModel(this List<UserAdminTreeSetting> entity)
        {
            return entity.Select(x => new UserAdminTreeSettingIOModel
            {
                UserAdminTreeSettingID = x.UserAdminTreeSettingID,
                UserAdminID = x.UserAdminID,
                TreeSettingTypeID = x.TreeSettingTypeID,
                TreeSettingData = x.TreeSettingData,
                LastUpdate = x.LastUpdate,
                TREEExpandedNodeWeb = x.TREEExpandedNodeWeb,
                TREEWidthWeb = x.TREEWidthWeb,
                TREESelectedNodeWeb = x.TREESelectedNodeWeb
            }).ToList();
        }
        /// <summary>
        /// List form of the model-to-entity mapping. A null element throws NullReferenceException
        /// during ToList, and no partial list is returned.
        /// </summary>
        public static List<UserAdminTreeSetting> ToUserAdminTreeSetting(this List<UserAdminTreeSettingIOModel> model)
        {
            return model.Select(x => new UserAdminTreeSetting
            {
                UserAdminTreeSettingID = x.UserAdminTreeSettingID,
                UserAdminID = x.UserAdminID,
                TreeSettingTypeID = x.TreeSettingTypeID,
                TreeSettingData = x.TreeSettingData,
                LastUpdate = x.LastUpdate,
                TREEExpandedNodeWeb = x.TREEExpandedNodeWeb,
                TREEWidthWeb = x.TREEWidthWeb,
                TREESelectedNodeWeb = x.TREESelectedNodeWeb
            }).ToList();
        }
        /// <summary>
        /// Copies the seven UserApps properties. Title, Command and Arguments are assigned as they
        /// are, with no check or change of their content.
        /// </summary>
        public static UserAppsIOModel ToUserAppsIOModel(this UserApps entity)
        {
            return new UserAppsIOModel()
            {
                UserAppsID = entity.UserAppsID,
                UserAppRefType = entity.UserAppRefType,
                Title = entity.Title,
                Command = entity.Command,
                Arguments = entity.Arguments,
                UserAdminID = entity.UserAdminID,
                LastUpdate = entity.LastUpdate
            };
        }
        /// <summary>
        /// Reverses ToUserAppsIOModel over the same seven properties, including UserAdminID and
        /// LastUpdate.
        /// </summary>
        public static UserApps ToUserApps(this UserAppsIOModel model)
        {
            return new UserApps()
            {
                UserAppsID = model.UserAppsID,
                UserAppRefType = model.UserAppRefType,
                Title = model.Title,
                Command = model.Command,
                Arguments = model.Arguments,
                UserAdminID = model.UserAdminID,
                LastUpdate = model.LastUpdate
            };
        }
        /// <summary>
        /// Projects eagerly with ToList, so the returned list is independent of later additions to
        /// or removals from the source list.
        /// </summary>
        public static List<UserAppsIOModel> ToUserAppsIOModel(this List<UserApps> entity)
        {
            return entity.Select(x => new UserAppsIOModel
            {
                UserAppsID = x.UserAppsID,
                UserAppRefType = x.UserAppRefType,
                Title = x.Title,
                Command = x.Command,
                Arguments = x.Arguments,
                UserAdminID = x.UserAdminID,
                LastUpdate = x.LastUpdate
            }).ToList();
        }
        /// <summary>
        /// Keeps input order. An empty list gives an empty list, and a null list makes Select throw
        /// ArgumentNullException.
        /// </summary>
        public static List<UserApps> ToUserApps(this List<UserAppsIOModel> model)
        {
            return model.Select(x => new UserApps
            {
                UserAppsID = x.UserAppsID,
                UserAppRefType = x.UserAppRefType,
                Title = x.Title,
                Command = x.Command,
                Arguments = x.Arguments,
                UserAdminID = x.UserAdminID,
                LastUpdate = x.LastUpdate
            }).ToList();
        }
        /// <summary>
        /// Copies eleven properties, including the three audit values LastUpdate, LastUpdateUser
        /// and LastUpdateLogOnUser as well as the OldValue and NewValue pair.
        /// </summary>
        public static UserChangeHistoryIOModel ToUserChangeHistoryIOModel(this UserChangeHistory entity)
        {
            return new UserChangeHistoryIOModel()
            {
                UserChangeHistoryID = entity.UserChangeHistoryID,
                RefType = entity.RefType,
                RefID = entity.RefID,
                Name = entity.Name,
                IDValue = entity.IDValue,
                OldValue = entity.OldValue,
                NewValue = entity.NewValue,
                EventType = entity.EventType,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// Reverses ToUserChangeHistoryIOModel over all eleven properties, so a round trip keeps
        /// the audit values.
        /// </summary>
        public static UserChangeHistory ToUserChangeHistory(this UserChangeHistoryIOModel model)
        {
            return new UserChangeHistory()
            {
                UserChangeHistoryID = model.UserChangeHistoryID,
                RefType = model.RefType,
                RefID = model.RefID,
                Name = model.Name,
                IDValue = model.IDValue,
                OldValue = model.OldValue,
                NewValue = model.NewValue,
                EventType = model.EventType,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// Maps each element like the single-item version, through a separate inline initializer
        /// that has to stay in step with it.
        /// </summary>
        public static List<UserChangeHistoryIOModel> ToUserChangeHistoryIOModel(this List<UserChangeHistory> entity)
        {
            return entity.Select(x => new UserChangeHistoryIOModel
            {
                UserChangeHistoryID = x.UserChangeHistoryID,
                RefType = x.RefType,
                RefID = x.RefID,
                Name = x.Name,
                IDValue = x.IDValue,
                OldValue = x.OldValue,
                NewValue = x.NewValue,
                EventType = x.EventType,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        /// <summary>
        /// Copies all eleven properties, whereas ToIQueryableUserChangeHistory copies eight from
        /// the same input type.
        /// </summary>
        public static List<UserChangeHistory> ToUserChangeHistory(this List<UserChangeHistoryIOModel> model)
        {
            return model.Select(x => new UserChangeHistory
            {
                UserChangeHistoryID = x.UserChangeHistoryID,
                RefType = x.RefType,
                RefID = x.RefID,
                Name = x.Name,
                IDValue = x.IDValue,
                OldValue = x.OldValue,
                NewValue = x.NewValue,
                EventType = x.EventType,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        /// <summary>
        /// Copies only the first eight properties. LastUpdate, LastUpdateUser and
        /// LastUpdateLogOnUser are not set, so they keep whatever values a new UserChangeHistory
        /// starts with.
        /// </summary>
        public static IQueryable<UserChangeHistory> ToIQueryableUserChangeHistory(this List<UserChangeHistoryIOModel> entity)
        {
            // Select here is deferred, and AsQueryable wraps it for in-memory LINQ, so nothing is
            // copied until the result is enumerated. Each enumeration creates new objects, and
            // changes made to the list before then are reflected. A null list still throws at once
            // from Select.
            return entity.Select(x => new UserChangeHistory
            {
                UserChangeHistoryID = x.UserChangeHistoryID,
                RefType = x.RefType,
                RefID = x.RefID,
                Name = x.Name,
                IDValue = x.IDValue,
                OldValue = x.OldValue,
                NewValue = x.NewValue,
                EventType = x.EventType
            }).AsQueryable();
        }
        /// <summary>
        /// Copies the link ID and BuildingID. A null entity throws NullReferenceException.
        /// </summary>
        public static UserDefInfosBuildingIOModel ToUserDefInfosBuildingIOModel(this UserDefInfosBuilding entity)
        {
            return new UserDefInfosBuildingIOModel()
            {
                UserDefInfosBuildingID = entity.UserDefInfosBuildingID,
                BuildingID = entity.BuildingID
            };
        }
        /// <summary>
        /// Reverses ToUserDefInfosBuildingIOModel over the same two IDs.
        /// </summary>
        public static UserDefInfosBuilding ToUserDefInfosBuilding(this UserDefInfosBuildingIOModel model)
        {
            return new UserDefInfosBuilding()
            {
                UserDefInfosBuildingID = model.UserDefInfosBuildingID,
                BuildingID = model.BuildingID
            };
        }
        /// <summary>
        /// List form with ToList, so the result is fixed when the call returns.
        /// </summary>
        public static List<UserDefInfosBuildingIOModel> ToUserDefInfosBuildingIOModel(this List<UserDefInfosBuilding> entity)
        {
            return entity.Select(x => new UserDefInfosBuildingIOModel
            {
                UserDefInfosBuildingID = x.UserDefInfosBuildingID,
                BuildingID = x.BuildingID
            }).ToList();
        }
        /// <summary>
        /// Keeps input order, and an empty list gives an empty list.
        /// </summary>
        public static List<UserDefInfosBuilding> ToUserDefInfosBuilding(this List<UserDefInfosBuildingIOModel> model)
        {
            return model.Select(x => new UserDefInfosBuilding
            {
                UserDefInfosBuildingID = x.UserDefInfosBuildingID,
                BuildingID = x.BuildingID
            }).ToList();
        }
        /// <summary>
        /// The chattel link carries a DeviceID just like UserDefInfosDevice, but it is a separate
        /// type with its own UserDefInfosChattelID.
        /// </summary>
        public static UserDefInfosChattelIOModel ToUserDefInfosChattelIOModel(this UserDefInfosChattel entity)
        {
            return new UserDefInfosChattelIOModel()
            {
                UserDefInfosChattelID = entity.UserDefInfosChattelID,
                DeviceID = entity.DeviceID
            };
        }
        /// <summary>
        /// Reverses ToUserDefInfosChattelIOModel, copying DeviceID back unchanged.
        /// </summary>
        public static UserDefInfosChattel ToUserDefInfosChattel(this UserDefInfosChattelIOModel model)
        {
            return new UserDefInfosChattel()
            {
                UserDefInfosChattelID = model.UserDefInfosChattelID,
                DeviceID = model.DeviceID
            };
        }
        /// <summary>
        /// A null element in the list throws NullReferenceException when ToList reaches it.
        /// </summary>
        public static List<UserDefInfosChattelIOModel> ToUserDefInfosChattelIOModel(this List<UserDefInfosChattel> entity)
        {
            return entity.Select(x => new UserDefInfosChattelIOModel
            {
                UserDefInfosChattelID = x.UserDefInfosChattelID,
                DeviceID = x.DeviceID
            }).ToList();
        }
        /// <summary>
        /// Maps in order. Duplicate models become separate entities with equal IDs.
        /// </summary>
        public static List<UserDefInfosChattel> ToUserDefInfosChattel(this List<UserDefInfosChattelIOModel> model)
        {
            return model.Select(x => new UserDefInfosChattel
            {
                UserDefInfosChattelID = x.UserDefInfosChattelID,
                DeviceID = x.DeviceID
            }).ToList();
        }
        /// <summary>
        /// Copies the link ID and ContractID. A null entity throws NullReferenceException.
        /// </summary>
        public static UserDefInfosContractIOModel ToUserDefInfosContractIOModel(this UserDefInfosContract entity)
        {
            return new UserDefInfosContractIOModel()
            {
                UserDefInfosContractID = entity.UserDefInfosContractID,
                ContractID = entity.ContractID
            };
        }
        /// <summary>
        /// Reverses ToUserDefInfosContractIOModel over the same two IDs.
        /// </summary>
        public static UserDefInfosContract ToUserDefInfosContract(this UserDefInfosContractIOModel model)
        {
            return new UserDefInfosContract()
            {
                UserDefInfosContractID = model.UserDefInfosContractID,
                ContractID = model.ContractID
            };
        }
        /// <summary>
        /// Projects eagerly, so later edits to the source list leave the result unchanged.
        /// </summary>
        public static List<UserDefInfosContractIOModel> ToUserDefInfosContractIOModel(this List<UserDefInfosContract> entity)
        {
            return entity.Select(x => new UserDefInfosContractIOModel
            {
                UserDefInfosContractID = x.UserDefInfosContractID,
                ContractID = x.ContractID
            }).ToList();
        }
        /// <summary>
        /// Keeps input order. A null list makes Select throw ArgumentNullException.
        /// </summary>
        public static List<UserDefInfosContract> ToUserDefInfosContract(this List<UserDefInfosContractIOModel> model)
        {
            return model.Select(x => new UserDefInfosContract
            {
                UserDefInfosContractID = x.UserDefInfosContractID,
                ContractID = x.ContractID
            }).ToList();
        }
        /// <summary>
        /// Copies the link ID and DepartmentID. A null entity throws NullReferenceException.
        /// </summary>
        public static UserDefInfosDepartmentIOModel ToUserDefInfosDepartmentIOModel(this UserDefInfosDepartment entity)
        {
            return new UserDefInfosDepartmentIOModel()
            {
                UserDefInfosDepartmentID = entity.UserDefInfosDepartmentID,
                DepartmentID = entity.DepartmentID
            };
        }
        /// <summary>
        /// Reverses ToUserDefInfosDepartmentIOModel over the same two IDs.
        /// </summary>
        public static UserDefInfosDepartment ToUserDefInfosDepartment(this UserDefInfosDepartmentIOModel model)
        {
            return new UserDefInfosDepartment()
            {
                UserDefInfosDepartmentID = model.UserDefInfosDepartmentID,
                DepartmentID = model.DepartmentID
            };
        }
        /// <summary>
        /// The list form repeats the two assignments inline rather than calling the single-item
        /// mapper.
        /// </summary>
        public static List<UserDefInfosDepartmentIOModel> ToUserDefInfosDepartmentIOModel(this List<UserDefInfosDepartment> entity)
        {
            return entity.Select(x => new UserDefInfosDepartmentIOModel
            {
                UserDefInfosDepartmentID = x.UserDefInfosDepartmentID,
                DepartmentID = x.DepartmentID
            }).ToList();
        }
        /// <summary>
        /// Keeps input order. An empty list gives an empty list.
        /// </summary>
        public static List<UserDefInfosDepartment> ToUserDefInfosDepartment(this List<UserDefInfosDepartmentIOModel> model)
        {
            return model.Select(x => new UserDefInfosDepartment
            {
                UserDefInfosDepartmentID = x.UserDefInfosDepartmentID,
                DepartmentID = x.DepartmentID
            }).ToList();
        }
        /// <summary>
        /// Copies the link ID and DeviceID. A null entity throws NullReferenceException.
        /// </summary>
        public static UserDefInfosDeviceIOModel ToUserDefInfosDeviceIOModel(this UserDefInfosDevice entity)
        {
            return new UserDefInfosDeviceIOModel()
            {
                UserDefInfosDeviceID = entity.UserDefInfosDeviceID,
                DeviceID = entity.DeviceID
            };
        }
        /// <summary>
        /// Reverses ToUserDefInfosDeviceIOModel over the same two IDs.
        /// </summary>
        public static UserDefInfosDevice ToUserDefInfosDevice(this UserDefInfosDeviceIOModel model)
        {
            return new UserDefInfosDevice()
            {
                UserDefInfosDeviceID = model.UserDefInfosDeviceID,
                DeviceID = model.DeviceID
            };
        }
        /// <summary>
        /// Projects eagerly with ToList. A null element throws NullReferenceException.
        /// </summary>
        public static List<UserDefInfosDeviceIOModel> ToUserDefInfosDeviceIOModel(this List<UserDefInfosDevice> entity)
        {
            return entity.Select(x => new UserDefInfosDeviceIOModel
            {
                UserDefInfosDeviceID = x.UserDefInfosDeviceID,
                DeviceID = x.DeviceID
            }).ToList();
        }
        /// <summary>
        /// Keeps input order, and duplicates stay as separate entities.
        /// </summary>
        public static List<UserDefInfosDevice> ToUserDefInfosDevice(this List<UserDefInfosDeviceIOModel> model)
        {
            return model.Select(x => new UserDefInfosDevice
            {
                UserDefInfosDeviceID = x.UserDefInfosDeviceID,
                DeviceID = x.DeviceID
            }).ToList();
        }
        /// <summary>
        /// Copies the link ID and EmployeeID into a new IO model. A null entity throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public static UserDefInfosEmployeeIOModel ToUserDefInfosEmployeeIOModel(this UserDefInfosEmployee entity)
        {
            return new UserDefInfosEmployeeIOModel()
            {
                UserDefInfosEmployeeID = entity.UserDefInfosEmployeeID,
                EmployeeID = entity.EmployeeID
            };
        }
    }
}
