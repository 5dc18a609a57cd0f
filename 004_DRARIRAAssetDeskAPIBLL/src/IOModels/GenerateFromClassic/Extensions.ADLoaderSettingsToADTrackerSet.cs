/*
 * Converts the persistence entities for loader settings, loader profiles, loader tree nodes,
 * scheduler settings, manager and tracker name/value settings, and reminder e-mail settings into
 * the IO models used by the API layer, and converts them back. Each entity type has a pair of
 * single-object extension methods, one for each direction, that build a new target object by
 * copying properties one at a time. Most types also have List overloads that repeat the same copy
 * inside a LINQ Select and build the result eagerly with ToList. The methods share no state and
 * can be called in any order. The only change beyond a plain copy is the reminder e-mail body,
 * which the entity stores as bytes and the IO model exposes as UTF-8 text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Builds a new IO model by assigning each listed property straight from the entity, with
        /// no validation or conversion. A null entity throws NullReferenceException at the first
        /// property read. Four methods repeat this property list instead of sharing it: this one,
        /// ToADLoaderSettings and both List overloads. A property added to ADLoaderSettings has to
        /// be added to all four by hand, or it is silently dropped in whichever direction was
        /// missed.
        /// </summary>
        public static ADLoaderSettingsIOModel ToADLoaderSettingsIOModel(this ADLoaderSettings entity)
        {
            // Object initializer: the parameterless constructor runs first, then these
            // assignments. Only the listed properties are overwritten, so any other property keeps
            // whatever value that constructor gives it.
            return new ADLoaderSettingsIOModel()
            {
                ADLoaderSettingsID = entity.ADLoaderSettingsID,
                IsExportLocation = entity.IsExportLocation,
                AttributeNameForLocation = entity.AttributeNameForLocation,
                IsExportBuilding = entity.IsExportBuilding,
                AttributeNameForBuilding = entity.AttributeNameForBuilding,
                IsExportFloor = entity.IsExportFloor,
                AttributeNameForFloor = entity.AttributeNameForFloor,
                IsExportRoom = entity.IsExportRoom,
                AttributeNameForRoom = entity.AttributeNameForRoom,
                IsExportCostCenter = entity.IsExportCostCenter,
                AttributeNameForCostCenter = entity.AttributeNameForCostCenter,
                CompanyCodeExportRefType = entity.CompanyCodeExportRefType,
                AttributeNameForCompanyCode = entity.AttributeNameForCompanyCode,
                CompanyCodeID = entity.CompanyCodeID,
                IsExportSearchFirstLastname = entity.IsExportSearchFirstLastname,
                IsExportSearchOnlySameLocation = entity.IsExportSearchOnlySameLocation,
                IsExportSearchOnlySameBuilding = entity.IsExportSearchOnlySameBuilding,
                IsExportSearchOnlySameFloor = entity.IsExportSearchOnlySameFloor,
                IsExportSearchOnlySameRoom = entity.IsExportSearchOnlySameRoom,
                IsExportSearchEMail = entity.IsExportSearchEMail,
                IsExportCutDomainAtUserName = entity.IsExportCutDomainAtUserName,
                IsExportCompanyAttribute = entity.IsExportCompanyAttribute,
                IsExportDisabledUsers = entity.IsExportDisabledUsers,
                ADLoaderDepartmentType = entity.ADLoaderDepartmentType,
                ADLoaderDepartmentWithOUParent = entity.ADLoaderDepartmentWithOUParent,
                IsShowDeactivatedUsers = entity.IsShowDeactivatedUsers,
                UserNameFromPrincipalName = entity.UserNameFromPrincipalName,
                IsDisableNonExistingADLoaderEmployee = entity.IsDisableNonExistingADLoaderEmployee,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// Reverse of ToADLoaderSettingsIOModel: creates a new entity from the model.
        /// ADLoaderSettingsID and the three LastUpdate audit properties are copied as well, so
        /// whatever the caller put in those model values reaches the entity unchanged. Nothing here
        /// stamps a new time or user. A null model throws NullReferenceException.
        /// </summary>
        public static ADLoaderSettings ToADLoaderSettings(this ADLoaderSettingsIOModel model)
        {
            return new ADLoaderSettings()
            {
                ADLoaderSettingsID = model.ADLoaderSettingsID,
                IsExportLocation = model.IsExportLocation,
                AttributeNameForLocation = model.AttributeNameForLocation,
                IsExportBuilding = model.IsExportBuilding,
                AttributeNameForBuilding = model.AttributeNameForBuilding,
                IsExportFloor = model.IsExportFloor,
                AttributeNameForFloor = model.AttributeNameForFloor,
                IsExportRoom = model.IsExportRoom,
                AttributeNameForRoom = model.AttributeNameForRoom,
                IsExportCostCenter = model.IsExportCostCenter,
                AttributeNameForCostCenter = model.AttributeNameForCostCenter,
                CompanyCodeExportRefType = model.CompanyCodeExportRefType,
                AttributeNameForCompanyCode = model.AttributeNameForCompanyCode,
                CompanyCodeID = model.CompanyCodeID,
                IsExportSearchFirstLastname = model.IsExportSearchFirstLastname,
                IsExportSearchOnlySameLocation = model.IsExportSearchOnlySameLocation,
                IsExportSearchOnlySameBuilding = model.IsExportSearchOnlySameBuilding,
                IsExportSearchOnlySameFloor = model.IsExportSearchOnlySameFloor,
                IsExportSearchOnlySameRoom = model.IsExportSearchOnlySameRoom,
                IsExportSearchEMail = model.IsExportSearchEMail,
                IsExportCutDomainAtUserName = model.IsExportCutDomainAtUserName,
                IsExportCompanyAttribute = model.IsExportCompanyAttribute,
                IsExportDisabledUsers = model.IsExportDisabledUsers,
                ADLoaderDepartmentType = model.ADLoaderDepartmentType,
                ADLoaderDepartmentWithOUParent = model.ADLoaderDepartmentWithOUParent,
                IsShowDeactivatedUsers = model.IsShowDeactivatedUsers,
                UserNameFromPrincipalName = model.UserNameFromPrincipalName,
                IsDisableNonExistingADLoaderEmployee = model.IsDisableNonExistingADLoaderEmployee,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// The compiler picks this overload when the receiver is a List&lt;ADLoaderSettings&gt;; an
        /// array or other IEnumerable does not bind to it. Select keeps element order, so element n
        /// of the result maps element n of the input. ToList runs the projection at once, so the
        /// method returns a filled list rather than a deferred query. An empty list gives an empty
        /// list. A null list makes Select throw ArgumentNullException, and a null element throws
        /// NullReferenceException inside the lambda.
        /// </summary>
        public static List<ADLoaderSettingsIOModel> ToADLoaderSettingsIOModel(this List<ADLoaderSettings> entity)
        {
            // The lambda writes out the single-object mapping again instead of calling
            // x.ToADLoaderSettingsIOModel(), so the two copies must be kept in step by hand.
            return entity.Select(x => { return new ADLoaderSettingsIOModel()
            {
                ADLoaderSettingsID = x.ADLoaderSettingsID,
                IsExportLocation = x.IsExportLocation,
                AttributeNameForLocation = x.AttributeNameForLocation,
                IsExportBuilding = x.IsExportBuilding,
                AttributeNameForBuilding = x.AttributeNameForBuilding,
                IsExportFloor = x.IsExportFloor,
                AttributeNameForFloor = x.AttributeNameForFloor,
                IsExportRoom = x.IsExportRoom,
                AttributeNameForRoom = x.AttributeNameForRoom,
                IsExportCostCenter = x.IsExportCostCenter,
                AttributeNameForCostCenter = x.AttributeNameForCostCenter,
                CompanyCodeExportRefType = x.CompanyCodeExportRefType,
                AttributeNameForCompanyCode = x.AttributeNameForCompanyCode,
                CompanyCodeID = x.CompanyCodeID,
                IsExportSearchFirstLastname = x.IsExportSearchFirstLastname,
                IsExportSearchOnlySameLocation = x.IsExportSearchOnlySameLocation,
                IsExportSearchOnlySameBuilding = x.IsExportSearchOnlySameBuilding,
                IsExportSearchOnlySameFloor = x.IsExportSearchOnlySameFloor,
                IsExportSearchOnlySameRoom = x.IsExportSearchOnlySameRoom,
                IsExportSearchEMail = x.IsExportSearchEMail,
                IsExportCutDomainAtUserName = x.IsExportCutDomainAtUserName,
                IsExportCompanyAttribute = x.IsExportCompanyAttribute,
                IsExportDisabledUsers = x.IsExportDisabledUsers,
                ADLoaderDepartmentType = x.ADLoaderDepartmentType,
                ADLoaderDepartmentWithOUParent = x.ADLoaderDepartmentWithOUParent,
                IsShowDeactivatedUsers = x.IsShowDeactivatedUsers,
                UserNameFromPrincipalName = x.UserNameFromPrincipalName,
                IsDisableNonExistingADLoaderEmployee = x.IsDisableNonExistingADLoaderEmployee,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }; }).ToList();
        }
        /// <summary>
        /// Model-to-entity list form. It has the same ordering, eager ToList, and empty and null
        /// behaviour as the list overload above, and it repeats the same property list as
        /// ToADLoaderSettings.
        /// </summary>
        public static List<ADLoaderSettings> ToADLoaderSettings(this List<ADLoaderSettingsIOModel> model)
        {
            return model.Select(x => { return new ADLoaderSettings()
            {
                ADLoaderSettingsID = x.ADLoaderSettingsID,
                IsExportLocation = x.IsExportLocation,
                AttributeNameForLocation = x.AttributeNameForLocation,
                IsExportBuilding = x.IsExportBuilding,
                AttributeNameForBuilding = x.AttributeNameForBuilding,
                IsExportFloor = x.IsExportFloor,
                AttributeNameForFloor = x.AttributeNameForFloor,
                IsExportRoom = x.IsExportRoom,
                AttributeNameForRoom = x.AttributeNameForRoom,
                IsExportCostCenter = x.IsExportCostCenter,
                AttributeNameForCostCenter = x.AttributeNameForCostCenter,
                CompanyCodeExportRefType = x.CompanyCodeExportRefType,
                AttributeNameForCompanyCode = x.AttributeNameForCompanyCode,
                CompanyCodeID = x.CompanyCodeID,
                IsExportSearchFirstLastname = x.IsExportSearchFirstLastname,
                IsExportSearchOnlySameLocation = x.IsExportSearchOnlySameLocation,
                IsExportSearchOnlySameBuilding = x.IsExportSearchOnlySameBuilding,
                IsExportSearchOnlySameFloor = x.IsExportSearchOnlySameFloor,
                IsExportSearchOnlySameRoom = x.IsExportSearchOnlySameRoom,
                IsExportSearchEMail = x.IsExportSearchEMail,
                IsExportCutDomainAtUserName = x.IsExportCutDomainAtUserName,
                IsExportCompanyAttribute = x.IsExportCompanyAttribute,
                IsExportDisabledUsers = x.IsExportDisabledUsers,
                ADLoaderDepartmentType = x.ADLoaderDepartmentType,
                ADLoaderDepartmentWithOUParent = x.ADLoaderDepartmentWithOUParent,
                IsShowDeactivatedUsers = x.IsShowDeactivatedUsers,
                UserNameFromPrincipalName = x.UserNameFromPrincipalName,
                IsDisableNonExistingADLoaderEmployee = x.IsDisableNonExistingADLoaderEmployee,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }; }).ToList();
        }


        /// <summary>
        /// Copies the seven profile properties into a new IO model. The linked settings are
        /// referenced only by ADLoaderSettingsID, which is copied as a plain value. No settings
        /// object is read or converted here, so a caller that needs the settings themselves has to
        /// map them with the ADLoaderSettings methods above.
        /// </summary>
        public static ADLoaderSettingsProfileIOModel ToADLoaderSettingsProfileIOModel(this ADLoaderSettingsProfile entity)
        {
            return new ADLoaderSettingsProfileIOModel()
            {
                ADLoaderSettingsProfileID = entity.ADLoaderSettingsProfileID,
                ProfileName = entity.ProfileName,
                IsDifferentADLoaderSetting = entity.IsDifferentADLoaderSetting,
                ADLoaderSettingsID = entity.ADLoaderSettingsID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// Builds a profile entity from the model. It copies the ID, ProfileName, the
        /// IsDifferentADLoaderSetting flag, the settings ID and the audit values exactly as given,
        /// and does not check that ADLoaderSettingsID refers to an existing settings row.
        /// </summary>
        public static ADLoaderSettingsProfile ToADLoaderSettingsProfile(this ADLoaderSettingsProfileIOModel model)
        {
            return new ADLoaderSettingsProfile()
            {
                ADLoaderSettingsProfileID = model.ADLoaderSettingsProfileID,
                ProfileName = model.ProfileName,
                IsDifferentADLoaderSetting = model.IsDifferentADLoaderSetting,
                ADLoaderSettingsID = model.ADLoaderSettingsID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form of the profile mapping: one output element for each input element, in the same
        /// order, built at once by ToList. An empty list returns an empty list.
        /// </summary>
        public static List<ADLoaderSettingsProfileIOModel> ToADLoaderSettingsProfileIOModel(this List<ADLoaderSettingsProfile> entity)
        {
            return entity.Select(x => { return new ADLoaderSettingsProfileIOModel()
            {
                ADLoaderSettingsProfileID = x.ADLoaderSettingsProfileID,
                ProfileName = x.ProfileName,
                IsDifferentADLoaderSetting = x.IsDifferentADLoaderSetting,
                ADLoaderSettingsID = x.ADLoaderSettingsID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }; }).ToList();
        }
        /// <summary>
        /// Model-to-entity list form for profiles. A null list throws ArgumentNullException from
        /// Select, and a null element throws NullReferenceException inside the lambda.
        /// </summary>
        public static List<ADLoaderSettingsProfile> ToADLoaderSettingsProfile(this List<ADLoaderSettingsProfileIOModel> model)
        {
            return model.Select(x => { return new ADLoaderSettingsProfile()
            {
                ADLoaderSettingsProfileID = x.ADLoaderSettingsProfileID,
                ProfileName = x.ProfileName,
                IsDifferentADLoaderSetting = x.IsDifferentADLoaderSetting,
                ADLoaderSettingsID = x.ADLoaderSettingsID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }; }).ToList();
        }


        /// <summary>
        /// Copies one tree node. Both ADguid and ParentADGuid are carried over, and the
        /// parent-child link between nodes lives only in those two keys. Dropping either key here
        /// would lose the tree structure, because this method neither builds nor checks a tree.
        /// CheckState and TypeOfGroupNode are copied without interpretation.
        /// </summary>
        public static ADLoaderTreeObjectIOModel ToADLoaderTreeObjectIOModel(this ADLoaderTreeObject entity)
        {
            return new ADLoaderTreeObjectIOModel()
            {
                ADLoaderTreeObjectID = entity.ADLoaderTreeObjectID,
                ADLoaderSettingsProfileID = entity.ADLoaderSettingsProfileID,
                ADguid = entity.ADguid,
                TypeOfGroupNode = entity.TypeOfGroupNode,
                CheckState = entity.CheckState,
                ParentADGuid = entity.ParentADGuid,
                Domain = entity.Domain,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// Reverse copy for a tree node. ADLoaderSettingsProfileID ties the node to its profile and
        /// is taken from the model without checking that the profile exists. Likewise, ParentADGuid
        /// is not checked against any other node.
        /// </summary>
        public static ADLoaderTreeObject ToADLoaderTreeObject(this ADLoaderTreeObjectIOModel model)
        {
            return new ADLoaderTreeObject()
            {
                ADLoaderTreeObjectID = model.ADLoaderTreeObjectID,
                ADLoaderSettingsProfileID = model.ADLoaderSettingsProfileID,
                ADguid = model.ADguid,
                TypeOfGroupNode = model.TypeOfGroupNode,
                CheckState = model.CheckState,
                ParentADGuid = model.ParentADGuid,
                Domain = model.Domain,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// Converts a flat list of nodes. The result stays flat and in input order, and parent
        /// links are still expressed only through ParentADGuid. A node whose parent appears later
        /// in the list is copied the same way as one whose parent appears earlier.
        /// </summary>
        public static List<ADLoaderTreeObjectIOModel> ToADLoaderTreeObjectIOModel(this List<ADLoaderTreeObject> entity)
        {
            return entity.Select(x => { return new ADLoaderTreeObjectIOModel()
            {
                ADLoaderTreeObjectID = x.ADLoaderTreeObjectID,
                ADLoaderSettingsProfileID = x.ADLoaderSettingsProfileID,
                ADguid = x.ADguid,
                TypeOfGroupNode = x.TypeOfGroupNode,
                CheckState = x.CheckState,
                ParentADGuid = x.ParentADGuid,
                Domain = x.Domain,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }; }).ToList();
        }
        /// <summary>
        /// Model-to-entity list form for tree nodes. An empty input gives an empty list, and a null
        /// list throws ArgumentNullException from Select.
        /// </summary>
        public static List<ADLoaderTreeObject> ToADLoaderTreeObject(this List<ADLoaderTreeObjectIOModel> model)
        {
            return model.Select(x => { return new ADLoaderTreeObject()
            {
                ADLoaderTreeObjectID = x.ADLoaderTreeObjectID,
                ADLoaderSettingsProfileID = x.ADLoaderSettingsProfileID,
                ADguid = x.ADguid,
                TypeOfGroupNode = x.TypeOfGroupNode,
                CheckState = x.CheckState,
                ParentADGuid = x.ParentADGuid,
                Domain = x.Domain,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }; }).ToList();
        }


        /// <summary>
        /// Copies the scheduler timing fields and IsActive unchanged. No range or consistency
        /// checks run, so whatever values are stored for Hour, Minute, Day, Month and Weekday pass
        /// through as they are, whatever ADTimingType is set.
        /// </summary>
        public static ADManagerSchedulerSettingsIOModel ToADManagerSchedulerSettingsIOModel(this ADManagerSchedulerSettings entity)
        {
            return new ADManagerSchedulerSettingsIOModel()
            {
                ADManagerSchedulerSettingsID = entity.ADManagerSchedulerSettingsID,
                ADTimingType = entity.ADTimingType,
                Hour = entity.Hour,
                Minute = entity.Minute,
                Day = entity.Day,
                Month = entity.Month,
                Weekday = entity.Weekday,
                IsActive = entity.IsActive,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// Reverse scheduler copy, also without validation. Any range check on the timing fields,
        /// or any check that they fit the chosen ADTimingType, is not done here.
        /// </summary>
        public static ADManagerSchedulerSettings ToADManagerSchedulerSettings(this ADManagerSchedulerSettingsIOModel model)
        {
            return new ADManagerSchedulerSettings()
            {
                ADManagerSchedulerSettingsID = model.ADManagerSchedulerSettingsID,
                ADTimingType = model.ADTimingType,
                Hour = model.Hour,
                Minute = model.Minute,
                Day = model.Day,
                Month = model.Month,
                Weekday = model.Weekday,
                IsActive = model.IsActive,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form of the scheduler mapping. Order is kept, ToList builds the result eagerly, and
        /// an empty list gives an empty list.
        /// </summary>
        public static List<ADManagerSchedulerSettingsIOModel> ToADManagerSchedulerSettingsIOModel(this List<ADManagerSchedulerSettings> entity)
        {
            return entity.Select(x => { return new ADManagerSchedulerSettingsIOModel()
            {
                ADManagerSchedulerSettingsID = x.ADManagerSchedulerSettingsID,
                ADTimingType = x.ADTimingType,
                Hour = x.Hour,
                Minute = x.Minute,
                Day = x.Day,
                Month = x.Month,
                Weekday = x.Weekday,
                IsActive = x.IsActive,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }; }).ToList();
        }
        /// <summary>
        /// Model-to-entity list form for scheduler settings. The same property list is repeated
        /// here, so it must change together with ToADManagerSchedulerSettings.
        /// </summary>
        public static List<ADManagerSchedulerSettings> ToADManagerSchedulerSettings(this List<ADManagerSchedulerSettingsIOModel> model)
        {
            return model.Select(x => { return new ADManagerSchedulerSettings()
            {
                ADManagerSchedulerSettingsID = x.ADManagerSchedulerSettingsID,
                ADTimingType = x.ADTimingType,
                Hour = x.Hour,
                Minute = x.Minute,
                Day = x.Day,
                Month = x.Month,
                Weekday = x.Weekday,
                IsActive = x.IsActive,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }; }).ToList();
        }


        /// <summary>
        /// Copies one name/value setting row. SettingValueImage is assigned directly rather than
        /// converted, unlike the reminder e-mail body further down.
        /// </summary>
        public static ADManagerSetIOModel ToADManagerSetIOModel(this ADManagerSet entity)
        {
            return new ADManagerSetIOModel()
            {
                ADManagerSetID = entity.ADManagerSetID,
                SettingName = entity.SettingName,
                SettingValue = entity.SettingValue,
                SettingValueImage = entity.SettingValueImage
            };
        }
        /// <summary>
        /// Builds a setting entity from the model by copying the four properties as given. A null
        /// model throws NullReferenceException.
        /// </summary>
        public static ADManagerSet ToADManagerSet(this ADManagerSetIOModel model)
        {
            return new ADManagerSet()
            {
                ADManagerSetID = model.ADManagerSetID,
                SettingName = model.SettingName,
                SettingValue = model.SettingValue,
                SettingValueImage = model.SettingValueImage
            };
        }
        /// <summary>
        /// List form for setting rows: one output per input, in order, built eagerly. This makes it
        /// suited to sending a whole group of settings at once.
        /// </summary>
        public static List<ADManagerSetIOModel> ToADManagerSetIOModel(this List<ADManagerSet> entity)
        {
            return entity.Select(x => { return new ADManagerSetIOModel()
            {
                ADManagerSetID = x.ADManagerSetID,
                SettingName = x.SettingName,
                SettingValue = x.SettingValue,
                SettingValueImage = x.SettingValueImage
            }; }).ToList();
        }
        /// <summary>
        /// Model-to-entity list form for setting rows. A null list throws ArgumentNullException
        /// from Select.
        /// </summary>
        public static List<ADManagerSet> ToADManagerSet(this List<ADManagerSetIOModel> model)
        {
            return model.Select(x => { return new ADManagerSet()
            {
                ADManagerSetID = x.ADManagerSetID,
                SettingName = x.SettingName,
                SettingValue = x.SettingValue,
                SettingValueImage = x.SettingValueImage
            }; }).ToList();
        }


        /// <summary>
        /// Unlike the other mappers, this one converts a field: the EmailContent bytes are decoded
        /// as UTF-8 into a string, and a null byte array becomes "". Encoding.UTF8 replaces invalid
        /// byte sequences with U+FFFD rather than throwing. For example, the bytes C3 A9 decode to
        /// "é". No LastUpdate audit properties are copied for this type.
        /// </summary>
        public static ADMRemindEmailSettingsIOModel ToADMRemindEmailSettingsIOModel(this ADMRemindEmailSettings entity)
        {
            return new ADMRemindEmailSettingsIOModel()
            {
                ADMRemindEmailSettingsID = entity.ADMRemindEmailSettingsID,
                IsActive = entity.IsActive,
                ReminderType = entity.ReminderType,
                ReminderSubType = entity.ReminderSubType,
                EmailAddress = entity.EmailAddress,
                EmailSubject = entity.EmailSubject,
                EmailContent = entity.EmailContent != null ? Encoding.UTF8.GetString(entity.EmailContent) : "",
            };
        }
        /// <summary>
        /// Encodes EmailContent back to UTF-8 bytes, with no byte-order mark. A null string becomes
        /// an empty array rather than null. Trace: entity content null becomes "" in the model,
        /// then an empty array on the way back, so null is not restored. The text "é" becomes the
        /// two bytes C3 A9.
        /// </summary>
        public static ADMRemindEmailSettings ToADMRemindEmailSettings(this ADMRemindEmailSettingsIOModel model)
        {
            return new ADMRemindEmailSettings()
            {
                ADMRemindEmailSettingsID = model.ADMRemindEmailSettingsID,
                IsActive = model.IsActive,
                ReminderType = model.ReminderType,
                ReminderSubType = model.ReminderSubType,
                EmailAddress = model.EmailAddress,
                EmailSubject = model.EmailSubject,
                EmailContent = model.EmailContent != null ? Encoding.UTF8.GetBytes(model.EmailContent) : new byte[] { },
            };
        }
        /// <summary>
        /// List form of the entity-to-model reminder mapping. It repeats the null-to-"" rule for
        /// each element, so a list with some null bodies yields models whose EmailContent is "" for
        /// those elements.
        /// </summary>
        public static List<ADMRemindEmailSettingsIOModel> ToADMRemindEmailSettingsIOModel(this List<ADMRemindEmailSettings> entity)
        {
            return entity.Select(x => { return new ADMRemindEmailSettingsIOModel()
            {
                ADMRemindEmailSettingsID = x.ADMRemindEmailSettingsID,
                IsActive = x.IsActive,
                ReminderType = x.ReminderType,
                ReminderSubType = x.ReminderSubType,
                EmailAddress = x.EmailAddress,
                EmailSubject = x.EmailSubject,
                EmailContent = x.EmailContent != null ? Encoding.UTF8.GetString(x.EmailContent) : "",
            }; }).ToList();
        }
        /// <summary>
        /// Model-to-entity list form. Each element's text is encoded separately, and a null body
        /// becomes an empty byte array just as in the single-object method.
        /// </summary>
        public static List<ADMRemindEmailSettings> ToADMRemindEmailSettings(this List<ADMRemindEmailSettingsIOModel> model)
        {
            return model.Select(x => { return new ADMRemindEmailSettings()
            {
                ADMRemindEmailSettingsID = x.ADMRemindEmailSettingsID,
                IsActive = x.IsActive,
                ReminderType = x.ReminderType,
                ReminderSubType = x.ReminderSubType,
                EmailAddress = x.EmailAddress,
                EmailSubject = x.EmailSubject,
                EmailContent = x.EmailContent != null ? Encoding.UTF8.GetBytes(x.EmailContent) : new byte[] { },
            }; }).ToList();
        }


        /// <summary>
        /// Copies the three tracker setting properties into a new IO model. Unlike ADManagerSet,
        /// there is no image property to carry.
        /// </summary>
        public static ADTrackerSetIOModel ToADTrackerSetIOModel(this ADTrackerSet entity)
        {
            return new ADTrackerSetIOModel()
            {
                ADTrackerSetID = entity.ADTrackerSetID,
                SettingName = entity.SettingName,
                SettingValue = entity.SettingValue
            };
        }
        /// <summary>
        /// Builds a tracker setting entity from the model, copying ADTrackerSetID, SettingName and
        /// SettingValue as given. A null model throws NullReferenceException.
        /// </summary>
        public static ADTrackerSet ToADTrackerSet(this ADTrackerSetIOModel model)
        {
            return new ADTrackerSet()
            {
                ADTrackerSetID = model.ADTrackerSetID,
                SettingName = model.SettingName,
                SettingValue = model.SettingValue
            };
        }
    }
}
