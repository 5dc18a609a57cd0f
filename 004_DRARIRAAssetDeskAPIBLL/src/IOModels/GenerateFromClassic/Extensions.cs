/*
 * Converts between the entity classes in Model.Entities.GenerateFromClassic and their IO model
 * counterparts for six record kinds: Address, ADImportSettings, ADInterfacingExternalNumber,
 * ADLoaderLogFileSettings, ADLoaderSchedulerSettings and ADLoaderSettingsDomain. Each kind has
 * four extension methods: a single entity to IO model, a single IO model to entity, and the same
 * two over a List. The list forms build new objects with Select and then ToList, keeping the
 * source order. The methods share no state and can be called in any order. They copy properties by
 * plain assignment, with no validation; the one exception is the Address IO model's
 * Country_CountryName, which is flattened from the Country navigation on the way out and dropped
 * on the way back.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{

    public static partial class Extensions
    {
        /// <summary>
        /// Builds a new AddressIOModel from the entity's 22 column properties and adds
        /// Country_CountryName, read from the related Country. Calling this on a null entity throws
        /// NullReferenceException at the first property read, because an extension method adds no
        /// null guard of its own.
        /// </summary>
        public static AddressIOModel ToAddressIOModel(this Model.Entities.GenerateFromClassic.Address entity)
        {
            // The ?. and ?? pair turns a missing Country into text. If Country is null, or if
            // Country is present but its CountryName is null, the IO model gets an empty string
            // rather than null, so readers of Country_CountryName need no null check.
            return new AddressIOModel()
            {
					AddressID = entity.AddressID,
					AddressType = entity.AddressType,
					IsActive = entity.IsActive,
					IsPreferred = entity.IsPreferred,
					ConnectedNodeType = entity.ConnectedNodeType,
					ConnectedNodeID = entity.ConnectedNodeID,
					CountryID = entity.CountryID,
					CompanyName = entity.CompanyName,
					AdditionalAddressInfo = entity.AdditionalAddressInfo,
					Street = entity.Street,
					ZipCode = entity.ZipCode,
					City = entity.City,
					Postbox = entity.Postbox,
					ContactPerson = entity.ContactPerson,
					Phone = entity.Phone,
					Mobile = entity.Mobile,
					Fax = entity.Fax,
					EMail = entity.EMail,
					LastUpdate = entity.LastUpdate,
					LastUpdateUser = entity.LastUpdateUser,
					LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
					AdditionalAddressInfo2 = entity.AdditionalAddressInfo2,
					Country_CountryName = entity.Country?.CountryName ?? "",
            };
        }

        /// <summary>
        /// Reverse of ToAddressIOModel for the column properties only. It does not read
        /// Country_CountryName and does not assign the Country navigation, so the country link
        /// comes solely from CountryID.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.Address ToAddress(this AddressIOModel model)
        {
            // The result is a new instance with no tie to any entity loaded earlier. A round trip
            // through ToAddressIOModel and back carries the same 22 values but loses the flattened
            // country name.
            return new Model.Entities.GenerateFromClassic.Address()
            {
				AddressID = model.AddressID,
				AddressType = model.AddressType,
				IsActive = model.IsActive,
				IsPreferred = model.IsPreferred,
				ConnectedNodeType = model.ConnectedNodeType,
				ConnectedNodeID = model.ConnectedNodeID,
				CountryID = model.CountryID,
				CompanyName = model.CompanyName,
				AdditionalAddressInfo = model.AdditionalAddressInfo,
				Street = model.Street,
				ZipCode = model.ZipCode,
				City = model.City,
				Postbox = model.Postbox,
				ContactPerson = model.ContactPerson,
				Phone = model.Phone,
				Mobile = model.Mobile,
				Fax = model.Fax,
				EMail = model.EMail,
				LastUpdate = model.LastUpdate,
				LastUpdateUser = model.LastUpdateUser,
				LastUpdateLogOnUser = model.LastUpdateLogOnUser,
				AdditionalAddressInfo2 = model.AdditionalAddressInfo2,
            };
        }

        /// <summary>
        /// Maps each Address into a new list in the same order. An empty list yields an empty list,
        /// and a null list makes Select throw ArgumentNullException. The field list is written
        /// inline rather than by calling the single-item ToAddressIOModel, so a field added to one
        /// must be added to the other to keep their outputs alike.
        /// </summary>
        public static List<AddressIOModel> ToAddressIOModel(this List<Model.Entities.GenerateFromClassic.Address> entity)
        {
            // ToList runs the projection at once, so later additions to or removals from the
            // source list do not affect the result. A null element throws NullReferenceException
            // inside the lambda.
            return entity
                .Select(x => new AddressIOModel()
                {
					AddressID = x.AddressID,
					AddressType = x.AddressType,
					IsActive = x.IsActive,
					IsPreferred = x.IsPreferred,
					ConnectedNodeType = x.ConnectedNodeType,
					ConnectedNodeID = x.ConnectedNodeID,
					CountryID = x.CountryID,
					CompanyName = x.CompanyName,
					AdditionalAddressInfo = x.AdditionalAddressInfo,
					Street = x.Street,
					ZipCode = x.ZipCode,
					City = x.City,
					Postbox = x.Postbox,
					ContactPerson = x.ContactPerson,
					Phone = x.Phone,
					Mobile = x.Mobile,
					Fax = x.Fax,
					EMail = x.EMail,
					LastUpdate = x.LastUpdate,
					LastUpdateUser = x.LastUpdateUser,
					LastUpdateLogOnUser = x.LastUpdateLogOnUser,
					AdditionalAddressInfo2 = x.AdditionalAddressInfo2,
					Country_CountryName = x.Country?.CountryName ?? "",
                })
                .ToList();
        }

        /// <summary>
        /// List counterpart of ToAddress. Like it, this skips Country_CountryName, so a country
        /// name edited in an IO model never reaches the entity.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.Address> ToAddress(this List<AddressIOModel> model)
        {
            // Output count and order match the input: three IO models give three new entities,
            // index for index.
            return model
                .Select(x => new Model.Entities.GenerateFromClassic.Address()
                {
					AddressID = x.AddressID,
					AddressType = x.AddressType,
					IsActive = x.IsActive,
					IsPreferred = x.IsPreferred,
					ConnectedNodeType = x.ConnectedNodeType,
					ConnectedNodeID = x.ConnectedNodeID,
					CountryID = x.CountryID,
					CompanyName = x.CompanyName,
					AdditionalAddressInfo = x.AdditionalAddressInfo,
					Street = x.Street,
					ZipCode = x.ZipCode,
					City = x.City,
					Postbox = x.Postbox,
					ContactPerson = x.ContactPerson,
					Phone = x.Phone,
					Mobile = x.Mobile,
					Fax = x.Fax,
					EMail = x.EMail,
					LastUpdate = x.LastUpdate,
					LastUpdateUser = x.LastUpdateUser,
					LastUpdateLogOnUser = x.LastUpdateLogOnUser,
					AdditionalAddressInfo2 = x.AdditionalAddressInfo2,
                })
                .ToList();
        }
        /// <summary>
        /// Copies the 19 settings fields one to one, with no derived field. The two directions list
        /// the same fields, so unlike Address nothing is lost on the way back.
        /// </summary>
        public static ADImportSettingsIOModel ToADImportSettingsIOModel(this Model.Entities.GenerateFromClassic.ADImportSettings entity)
        {
            // MaxParallelFileCount and MaxParallelFileCountAppMetering pass through unchecked. A
            // zero or negative value reaches the IO model as it stands, because no range is
            // enforced here.
            return new ADImportSettingsIOModel()
            {
					ADImportSettingsID = entity.ADImportSettingsID,
					IsHWHistory = entity.IsHWHistory,
					IsSWHistory = entity.IsSWHistory,
					IsHWHistoryDontAskAgain = entity.IsHWHistoryDontAskAgain,
					IsSWHistoryDontAskAgain = entity.IsSWHistoryDontAskAgain,
					IsChangeAlert = entity.IsChangeAlert,
					SMTPMailTo = entity.SMTPMailTo,
					IsGenerateInvNoByNumberGen = entity.IsGenerateInvNoByNumberGen,
					IsPrioSerial = entity.IsPrioSerial,
					IsSNMPPrioMAC = entity.IsSNMPPrioMAC,
					IsSNMPDHCP = entity.IsSNMPDHCP,
					IsSNMPPrioHostname = entity.IsSNMPPrioHostname,
					IsvCenterVMPrioVMName = entity.IsvCenterVMPrioVMName,
					IsDeleteXMLAfterImport = entity.IsDeleteXMLAfterImport,
					IsAllocateNewObjectsToEmployee = entity.IsAllocateNewObjectsToEmployee,
					IsSWMapping = entity.IsSWMapping,
					IsTREEGroupNameWithInvNo = entity.IsTREEGroupNameWithInvNo,
					MaxParallelFileCount = entity.MaxParallelFileCount,
					MaxParallelFileCountAppMetering = entity.MaxParallelFileCountAppMetering,
            };
        }

        /// <summary>
        /// Inverse of ToADImportSettingsIOModel over the same 19 fields. The entity is new, so its
        /// key comes only from the model's ADImportSettingsID.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.ADImportSettings ToADImportSettings(this ADImportSettingsIOModel model)
        {
            // SMTPMailTo is assigned as given, with no format or empty check.
            return new Model.Entities.GenerateFromClassic.ADImportSettings()
            {
				ADImportSettingsID = model.ADImportSettingsID,
				IsHWHistory = model.IsHWHistory,
				IsSWHistory = model.IsSWHistory,
				IsHWHistoryDontAskAgain = model.IsHWHistoryDontAskAgain,
				IsSWHistoryDontAskAgain = model.IsSWHistoryDontAskAgain,
				IsChangeAlert = model.IsChangeAlert,
				SMTPMailTo = model.SMTPMailTo,
				IsGenerateInvNoByNumberGen = model.IsGenerateInvNoByNumberGen,
				IsPrioSerial = model.IsPrioSerial,
				IsSNMPPrioMAC = model.IsSNMPPrioMAC,
				IsSNMPDHCP = model.IsSNMPDHCP,
				IsSNMPPrioHostname = model.IsSNMPPrioHostname,
				IsvCenterVMPrioVMName = model.IsvCenterVMPrioVMName,
				IsDeleteXMLAfterImport = model.IsDeleteXMLAfterImport,
				IsAllocateNewObjectsToEmployee = model.IsAllocateNewObjectsToEmployee,
				IsSWMapping = model.IsSWMapping,
				IsTREEGroupNameWithInvNo = model.IsTREEGroupNameWithInvNo,
				MaxParallelFileCount = model.MaxParallelFileCount,
				MaxParallelFileCountAppMetering = model.MaxParallelFileCountAppMetering,
            };
        }

        /// <summary>
        /// Projects each settings row in order: empty in gives empty out, and a null list throws
        /// ArgumentNullException from Select. The fields are repeated inline, so keep this block in
        /// step with the single-item mapper.
        /// </summary>
        public static List<ADImportSettingsIOModel> ToADImportSettingsIOModel(this List<Model.Entities.GenerateFromClassic.ADImportSettings> entity)
        {
            // ToList forces the mapping now, producing a list that is separate from the source
            // list.
            return entity
                .Select(x => new ADImportSettingsIOModel()
                {
					ADImportSettingsID = x.ADImportSettingsID,
					IsHWHistory = x.IsHWHistory,
					IsSWHistory = x.IsSWHistory,
					IsHWHistoryDontAskAgain = x.IsHWHistoryDontAskAgain,
					IsSWHistoryDontAskAgain = x.IsSWHistoryDontAskAgain,
					IsChangeAlert = x.IsChangeAlert,
					SMTPMailTo = x.SMTPMailTo,
					IsGenerateInvNoByNumberGen = x.IsGenerateInvNoByNumberGen,
					IsPrioSerial = x.IsPrioSerial,
					IsSNMPPrioMAC = x.IsSNMPPrioMAC,
					IsSNMPDHCP = x.IsSNMPDHCP,
					IsSNMPPrioHostname = x.IsSNMPPrioHostname,
					IsvCenterVMPrioVMName = x.IsvCenterVMPrioVMName,
					IsDeleteXMLAfterImport = x.IsDeleteXMLAfterImport,
					IsAllocateNewObjectsToEmployee = x.IsAllocateNewObjectsToEmployee,
					IsSWMapping = x.IsSWMapping,
					IsTREEGroupNameWithInvNo = x.IsTREEGroupNameWithInvNo,
					MaxParallelFileCount = x.MaxParallelFileCount,
					MaxParallelFileCountAppMetering = x.MaxParallelFileCountAppMetering,
                })
                .ToList();
        }

        /// <summary>
        /// Reverse list mapping. Each IO model yields one new entity at the same index, and a null
        /// element throws NullReferenceException inside the lambda.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.ADImportSettings> ToADImportSettings(this List<ADImportSettingsIOModel> model)
        {
            return model
                .Select(x => new Model.Entities.GenerateFromClassic.ADImportSettings()
                {
					ADImportSettingsID = x.ADImportSettingsID,
					IsHWHistory = x.IsHWHistory,
					IsSWHistory = x.IsSWHistory,
					IsHWHistoryDontAskAgain = x.IsHWHistoryDontAskAgain,
					IsSWHistoryDontAskAgain = x.IsSWHistoryDontAskAgain,
					IsChangeAlert = x.IsChangeAlert,
					SMTPMailTo = x.SMTPMailTo,
					IsGenerateInvNoByNumberGen = x.IsGenerateInvNoByNumberGen,
					IsPrioSerial = x.IsPrioSerial,
					IsSNMPPrioMAC = x.IsSNMPPrioMAC,
					IsSNMPDHCP = x.IsSNMPDHCP,
					IsSNMPPrioHostname = x.IsSNMPPrioHostname,
					IsvCenterVMPrioVMName = x.IsvCenterVMPrioVMName,
					IsDeleteXMLAfterImport = x.IsDeleteXMLAfterImport,
					IsAllocateNewObjectsToEmployee = x.IsAllocateNewObjectsToEmployee,
					IsSWMapping = x.IsSWMapping,
					IsTREEGroupNameWithInvNo = x.IsTREEGroupNameWithInvNo,
					MaxParallelFileCount = x.MaxParallelFileCount,
					MaxParallelFileCountAppMetering = x.MaxParallelFileCountAppMetering,
                })
                .ToList();
        }
        /// <summary>
        /// Copies the seven fields one to one. ConnectedNodeType and ConnectedNodeID travel as a
        /// pair, as in the Address mappers, and are not checked against each other.
        /// </summary>
        public static ADInterfacingExternalNumberIOModel ToADInterfacingExternalNumberIOModel(this Model.Entities.GenerateFromClassic.ADInterfacingExternalNumber entity)
        {
            // UpdatedAt is copied from the entity rather than stamped with the current time.
            return new ADInterfacingExternalNumberIOModel()
            {
					ADInterfacingExternalNumberID = entity.ADInterfacingExternalNumberID,
					ADInterfacingTypeID = entity.ADInterfacingTypeID,
					ConnectedNodeType = entity.ConnectedNodeType,
					ConnectedNodeID = entity.ConnectedNodeID,
					ExternalID = entity.ExternalID,
					UpdatedAt = entity.UpdatedAt,
					ExternalSysID = entity.ExternalSysID,
            };
        }

        /// <summary>
        /// Inverse mapping over the same seven fields. UpdatedAt comes from the model, so a caller
        /// that wants a fresh timestamp must set it before or after this call.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.ADInterfacingExternalNumber ToADInterfacingExternalNumber(this ADInterfacingExternalNumberIOModel model)
        {
            return new Model.Entities.GenerateFromClassic.ADInterfacingExternalNumber()
            {
				ADInterfacingExternalNumberID = model.ADInterfacingExternalNumberID,
				ADInterfacingTypeID = model.ADInterfacingTypeID,
				ConnectedNodeType = model.ConnectedNodeType,
				ConnectedNodeID = model.ConnectedNodeID,
				ExternalID = model.ExternalID,
				UpdatedAt = model.UpdatedAt,
				ExternalSysID = model.ExternalSysID,
            };
        }

        /// <summary>
        /// List form, with the fields inlined rather than delegated to the single-item method. An
        /// empty input gives an empty list, and a null input throws ArgumentNullException from
        /// Select.
        /// </summary>
        public static List<ADInterfacingExternalNumberIOModel> ToADInterfacingExternalNumberIOModel(this List<Model.Entities.GenerateFromClassic.ADInterfacingExternalNumber> entity)
        {
            return entity
                .Select(x => new ADInterfacingExternalNumberIOModel()
                {
					ADInterfacingExternalNumberID = x.ADInterfacingExternalNumberID,
					ADInterfacingTypeID = x.ADInterfacingTypeID,
					ConnectedNodeType = x.ConnectedNodeType,
					ConnectedNodeID = x.ConnectedNodeID,
					ExternalID = x.ExternalID,
					UpdatedAt = x.UpdatedAt,
					ExternalSysID = x.ExternalSysID,
                })
                .ToList();
        }

        /// <summary>
        /// Reverse list form. Results keep the input order, one new entity per IO model.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.ADInterfacingExternalNumber> ToADInterfacingExternalNumber(this List<ADInterfacingExternalNumberIOModel> model)
        {
            return model
                .Select(x => new Model.Entities.GenerateFromClassic.ADInterfacingExternalNumber()
                {
					ADInterfacingExternalNumberID = x.ADInterfacingExternalNumberID,
					ADInterfacingTypeID = x.ADInterfacingTypeID,
					ConnectedNodeType = x.ConnectedNodeType,
					ConnectedNodeID = x.ConnectedNodeID,
					ExternalID = x.ExternalID,
					UpdatedAt = x.UpdatedAt,
					ExternalSysID = x.ExternalSysID,
                })
                .ToList();
        }
        /// <summary>
        /// Copies the three log-file fields. TransferMaxLogFileSizeMB passes through with no
        /// conversion, so the IO model holds the same number as the entity.
        /// </summary>
        public static ADLoaderLogFileSettingsIOModel ToADLoaderLogFileSettingsIOModel(this Model.Entities.GenerateFromClassic.ADLoaderLogFileSettings entity)
        {
            return new ADLoaderLogFileSettingsIOModel()
            {
					ADLoaderLogFileSettingsID = entity.ADLoaderLogFileSettingsID,
					TransferLogFileName = entity.TransferLogFileName,
					TransferMaxLogFileSizeMB = entity.TransferMaxLogFileSizeMB,
            };
        }

        /// <summary>
        /// Inverse of the mapping above. TransferLogFileName is assigned as given, with no path or
        /// empty check.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.ADLoaderLogFileSettings ToADLoaderLogFileSettings(this ADLoaderLogFileSettingsIOModel model)
        {
            return new Model.Entities.GenerateFromClassic.ADLoaderLogFileSettings()
            {
				ADLoaderLogFileSettingsID = model.ADLoaderLogFileSettingsID,
				TransferLogFileName = model.TransferLogFileName,
				TransferMaxLogFileSizeMB = model.TransferMaxLogFileSizeMB,
            };
        }

        /// <summary>
        /// List form, projected in order and materialized by ToList. A null element throws
        /// NullReferenceException inside the lambda.
        /// </summary>
        public static List<ADLoaderLogFileSettingsIOModel> ToADLoaderLogFileSettingsIOModel(this List<Model.Entities.GenerateFromClassic.ADLoaderLogFileSettings> entity)
        {
            return entity
                .Select(x => new ADLoaderLogFileSettingsIOModel()
                {
					ADLoaderLogFileSettingsID = x.ADLoaderLogFileSettingsID,
					TransferLogFileName = x.TransferLogFileName,
					TransferMaxLogFileSizeMB = x.TransferMaxLogFileSizeMB,
                })
                .ToList();
        }

        /// <summary>
        /// Reverse list form. Empty in gives empty out, and a null list throws
        /// ArgumentNullException.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.ADLoaderLogFileSettings> ToADLoaderLogFileSettings(this List<ADLoaderLogFileSettingsIOModel> model)
        {
            return model
                .Select(x => new Model.Entities.GenerateFromClassic.ADLoaderLogFileSettings()
                {
					ADLoaderLogFileSettingsID = x.ADLoaderLogFileSettingsID,
					TransferLogFileName = x.TransferLogFileName,
					TransferMaxLogFileSizeMB = x.TransferMaxLogFileSizeMB,
                })
                .ToList();
        }
        /// <summary>
        /// Copies the 14 scheduling fields one to one. Hour, Minute, Day, Month and Weekday pass
        /// straight through with no range check, so any value stored on the entity reaches the IO
        /// model unchanged.
        /// </summary>
        public static ADLoaderSchedulerSettingsIOModel ToADLoaderSchedulerSettingsIOModel(this Model.Entities.GenerateFromClassic.ADLoaderSchedulerSettings entity)
        {
            // ADLoaderSettingsProfileID is carried as a bare key; no profile object is loaded or
            // attached.
            return new ADLoaderSchedulerSettingsIOModel()
            {
					ADLoaderSchedulerSettingsID = entity.ADLoaderSchedulerSettingsID,
					ADDeterminationType = entity.ADDeterminationType,
					ADLoaderSettingsProfileID = entity.ADLoaderSettingsProfileID,
					JobName = entity.JobName,
					JobDescription = entity.JobDescription,
					Hour = entity.Hour,
					Minute = entity.Minute,
					Day = entity.Day,
					Month = entity.Month,
					Weekday = entity.Weekday,
					IsActive = entity.IsActive,
					LastUpdate = entity.LastUpdate,
					LastUpdateUser = entity.LastUpdateUser,
					LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Inverse of the mapping above. The model's LastUpdate, LastUpdateUser and
        /// LastUpdateLogOnUser are copied as given and are not refreshed here.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.ADLoaderSchedulerSettings ToADLoaderSchedulerSettings(this ADLoaderSchedulerSettingsIOModel model)
        {
            // JobName and JobDescription are assigned as given, with no trimming or length check.
            return new Model.Entities.GenerateFromClassic.ADLoaderSchedulerSettings()
            {
				ADLoaderSchedulerSettingsID = model.ADLoaderSchedulerSettingsID,
				ADDeterminationType = model.ADDeterminationType,
				ADLoaderSettingsProfileID = model.ADLoaderSettingsProfileID,
				JobName = model.JobName,
				JobDescription = model.JobDescription,
				Hour = model.Hour,
				Minute = model.Minute,
				Day = model.Day,
				Month = model.Month,
				Weekday = model.Weekday,
				IsActive = model.IsActive,
				LastUpdate = model.LastUpdate,
				LastUpdateUser = model.LastUpdateUser,
				LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// List form, with the 14 fields repeated inline. Keep it in step with the single-item
        /// mapper when fields change.
        /// </summary>
        public static List<ADLoaderSchedulerSettingsIOModel> ToADLoaderSchedulerSettingsIOModel(this List<Model.Entities.GenerateFromClassic.ADLoaderSchedulerSettings> entity)
        {
            return entity
                .Select(x => new ADLoaderSchedulerSettingsIOModel()
                {
					ADLoaderSchedulerSettingsID = x.ADLoaderSchedulerSettingsID,
					ADDeterminationType = x.ADDeterminationType,
					ADLoaderSettingsProfileID = x.ADLoaderSettingsProfileID,
					JobName = x.JobName,
					JobDescription = x.JobDescription,
					Hour = x.Hour,
					Minute = x.Minute,
					Day = x.Day,
					Month = x.Month,
					Weekday = x.Weekday,
					IsActive = x.IsActive,
					LastUpdate = x.LastUpdate,
					LastUpdateUser = x.LastUpdateUser,
					LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                })
                .ToList();
        }

        /// <summary>
        /// Reverse list form. Each IO model yields one new entity at the same index.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.ADLoaderSchedulerSettings> ToADLoaderSchedulerSettings(this List<ADLoaderSchedulerSettingsIOModel> model)
        {
            return model
                .Select(x => new Model.Entities.GenerateFromClassic.ADLoaderSchedulerSettings()
                {
					ADLoaderSchedulerSettingsID = x.ADLoaderSchedulerSettingsID,
					ADDeterminationType = x.ADDeterminationType,
					ADLoaderSettingsProfileID = x.ADLoaderSettingsProfileID,
					JobName = x.JobName,
					JobDescription = x.JobDescription,
					Hour = x.Hour,
					Minute = x.Minute,
					Day = x.Day,
					Month = x.Month,
					Weekday = x.Weekday,
					IsActive = x.IsActive,
					LastUpdate = x.LastUpdate,
					LastUpdateUser = x.LastUpdateUser,
					LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                })
                .ToList();
        }
        /// <summary>
        /// Copies the nine domain fields, ADUserName and ADPassword included, by plain assignment
        /// with no transformation in either direction.
        /// </summary>
        public static ADLoaderSettingsDomainIOModel ToADLoaderSettingsDomainIOModel(this Model.Entities.GenerateFromClassic.ADLoaderSettingsDomain entity)
        {
            return new ADLoaderSettingsDomainIOModel()
            {
					ADLoaderSettingsDomainID = entity.ADLoaderSettingsDomainID,
					ADDomain = entity.ADDomain,
					ADServer = entity.ADServer,
					ADUserName = entity.ADUserName,
					ADPassword = entity.ADPassword,
					IsImpersonation = entity.IsImpersonation,
					LastUpdate = entity.LastUpdate,
					LastUpdateUser = entity.LastUpdateUser,
					LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Inverse of the mapping above over the same nine fields. IsImpersonation is copied as
        /// given and does not alter how the other fields are filled.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.ADLoaderSettingsDomain ToADLoaderSettingsDomain(this ADLoaderSettingsDomainIOModel model)
        {
            return new Model.Entities.GenerateFromClassic.ADLoaderSettingsDomain()
            {
				ADLoaderSettingsDomainID = model.ADLoaderSettingsDomainID,
				ADDomain = model.ADDomain,
				ADServer = model.ADServer,
				ADUserName = model.ADUserName,
				ADPassword = model.ADPassword,
				IsImpersonation = model.IsImpersonation,
				LastUpdate = model.LastUpdate,
				LastUpdateUser = model.LastUpdateUser,
				LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// List form, projected in order and materialized by ToList. A null list throws
        /// ArgumentNullException, and a null element throws NullReferenceException.
        /// </summary>
        public static List<ADLoaderSettingsDomainIOModel> ToADLoaderSettingsDomainIOModel(this List<Model.Entities.GenerateFromClassic.ADLoaderSettingsDomain> entity)
        {
            return entity
                .Select(x => new ADLoaderSettingsDomainIOModel()
                {
					ADLoaderSettingsDomainID = x.ADLoaderSettingsDomainID,
					ADDomain = x.ADDomain,
					ADServer = x.ADServer,
					ADUserName = x.ADUserName,
					ADPassword = x.ADPassword,
					IsImpersonation = x.IsImpersonation,
					LastUpdate = x.LastUpdate,
					LastUpdateUser = x.LastUpdateUser,
					LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                })
                .ToList();
        }

        /// <summary>
        /// Reverse list form. Empty in gives empty out, and the count and order of the results
        /// match the input.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.ADLoaderSettingsDomain> ToADLoaderSettingsDomain(this List<ADLoaderSettingsDomainIOModel> model)
        {
            return model
                .Select(x => new Model.Entities.GenerateFromClassic.ADLoaderSettingsDomain()
                {
					ADLoaderSettingsDomainID = x.ADLoaderSettingsDomainID,
					ADDomain = x.ADDomain,
					ADServer = x.ADServer,
					ADUserName = x.ADUserName,
					ADPassword = x.ADPassword,
					IsImpersonation = x.IsImpersonation,
					LastUpdate = x.LastUpdate,
					LastUpdateUser = x.LastUpdateUser,
					LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                })
                .ToList();
        }

    }

}
