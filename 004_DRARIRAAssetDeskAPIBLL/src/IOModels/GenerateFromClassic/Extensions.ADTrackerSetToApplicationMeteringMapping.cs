/*
 * Converts between the entities of the GenerateFromClassic namespace and their IO model
 * counterparts, member by member, for nine record kinds. Most kinds get four extension methods:
 * entity to IO model, IO model to entity, and a list form of each. The tracker setting kind has
 * only the two list methods. Every method builds new objects and reads only its argument, so there
 * is no shared state and no required call order. Overloads that share a name are told apart by
 * receiver type, either a single object or a List.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Projects each tracker setting into a new IO model with its ID, name and value, keeping
        /// order and count. A list of three settings yields three models in the same positions, and
        /// an empty list yields an empty, non-null list. A null receiver makes Enumerable.Select
        /// throw ArgumentNullException, and a null element throws when the lambda reads its
        /// members.
        /// </summary>
        public static List<ADTrackerSetIOModel> ToADTrackerSetIOModel(this List<ADTrackerSet> entity)
        {
            // ToList runs the projection at once, so the caller gets a filled list rather than a
            // deferred query that would reread the source on each enumeration.
            return entity.Select(x =>
                new ADTrackerSetIOModel
                {
                    ADTrackerSetID = x.ADTrackerSetID, SettingName = x.SettingName, SettingValue = x.SettingValue
                }).ToList();
        }
            
        /// <summary>
        /// Maps the same three members back into entities. The two methods mirror each other member
        /// for member, so a setting sent out and back keeps its ID, name and value.
        /// </summary>
        public static List<ADTrackerSet> ToADTrackerSet(this List<ADTrackerSetIOModel> model)
        {
            return model.Select(x =>
                new ADTrackerSet
                {
                    ADTrackerSetID = x.ADTrackerSetID, SettingName = x.SettingName, SettingValue = x.SettingValue

                }).ToList();
        }

        /// <summary>
        /// Single-object form. A null receiver throws NullReferenceException on the first member
        /// read, whereas the list forms fail inside Select.
        /// </summary>
        public static ADW_BotChatHistoryIOModel ToADW_BotChatHistoryIOModel(this ADW_BotChatHistory entity)
        {
            return new ADW_BotChatHistoryIOModel
            {
                ADW_BotChatHistoryID = entity.ADW_BotChatHistoryID,
                UserAdminID = entity.UserAdminID,
                ChatMessage = entity.ChatMessage
            };
        }
            
        /// <summary>
        /// Builds an entity from the same three members the outbound method sets, so the pair
        /// round-trips the ID, user reference and message.
        /// </summary>
        public static ADW_BotChatHistory ToADW_BotChatHistory(this ADW_BotChatHistoryIOModel model)
        {
            return new ADW_BotChatHistory
            {
                ADW_BotChatHistoryID = model.ADW_BotChatHistoryID,
                UserAdminID = model.UserAdminID,
                ChatMessage = model.ChatMessage

            };
        }
        /// <summary>
        /// Repeats the member assignments rather than calling the single-object method. A member
        /// added to one of them must also be added to the other, or the single and list paths will
        /// return different results.
        /// </summary>
        public static List<ADW_BotChatHistoryIOModel> ToADW_BotChatHistoryIOModel(this List<ADW_BotChatHistory> entity)
        {
            // Each element becomes a fresh IO model, so the returned list holds no references to
            // the source entities themselves.
            return entity.Select(x => 
                new ADW_BotChatHistoryIOModel
                {
                    ADW_BotChatHistoryID = x.ADW_BotChatHistoryID, UserAdminID = x.UserAdminID, ChatMessage = x.ChatMessage
                }).ToList();
        }
            
        /// <summary>
        /// Binds only to List receivers, so an array or other IEnumerable of IO models will not
        /// select this overload until it is turned into a List.
        /// </summary>
        public static List<ADW_BotChatHistory> ToADW_BotChatHistory(this List<ADW_BotChatHistoryIOModel> model)
        {
            return model.Select(x => 
                new ADW_BotChatHistory
                {
                    ADW_BotChatHistoryID = x.ADW_BotChatHistoryID, UserAdminID = x.UserAdminID, ChatMessage = x.ChatMessage

                }).ToList();
        }

        /// <summary>
        /// Copies all seven members straight across, including both blobs and the parameters. Their
        /// contents are not checked or transformed, so whatever the entity holds reaches the IO
        /// model as is.
        /// </summary>
        public static ADW_BotRAGModelIOModel ToADW_BotRAGModelIOModel(this ADW_BotRAGModel entity)
        {
            return new ADW_BotRAGModelIOModel
            {
                ADW_BotRAGModelID = entity.ADW_BotRAGModelID,
                VersionName = entity.VersionName,
                ModelBlob = entity.ModelBlob,
                SchemaBlob = entity.SchemaBlob,
                ModelParameters = entity.ModelParameters,
                DateCreated = entity.DateCreated,
                IsActive = entity.IsActive
            };
        }
            
        /// <summary>
        /// Sets the same seven members the outbound method reads, including DateCreated and
        /// IsActive. Nothing here resets the creation date or the active flag; both take whatever
        /// the model carries.
        /// </summary>
        public static ADW_BotRAGModel ToADW_BotRAGModel(this ADW_BotRAGModelIOModel model)
        {
            return new ADW_BotRAGModel
            {
                ADW_BotRAGModelID = model.ADW_BotRAGModelID,
                VersionName = model.VersionName,
                ModelBlob = model.ModelBlob,
                SchemaBlob = model.SchemaBlob,
                ModelParameters = model.ModelParameters,
                DateCreated = model.DateCreated,
                IsActive = model.IsActive

            };
        }
        /// <summary>
        /// All seven assignments sit on one line. Keep them matched with the single-object method,
        /// because this list path does not reuse it.
        /// </summary>
        public static List<ADW_BotRAGModelIOModel> ToADW_BotRAGModelIOModel(this List<ADW_BotRAGModel> entity)
        {
            return entity.Select(x => 
                new ADW_BotRAGModelIOModel
                {
                    ADW_BotRAGModelID = x.ADW_BotRAGModelID, VersionName = x.VersionName, ModelBlob = x.ModelBlob, SchemaBlob = x.SchemaBlob, ModelParameters = x.ModelParameters, DateCreated = x.DateCreated, IsActive = x.IsActive
                }).ToList();
        }
            
        /// <summary>
        /// Converts each IO model in order. A single null element stops the whole call with an
        /// exception, and no partial list is returned.
        /// </summary>
        public static List<ADW_BotRAGModel> ToADW_BotRAGModel(this List<ADW_BotRAGModelIOModel> model)
        {
            return model.Select(x => 
                new ADW_BotRAGModel
                {
                    ADW_BotRAGModelID = x.ADW_BotRAGModelID, VersionName = x.VersionName, ModelBlob = x.ModelBlob, SchemaBlob = x.SchemaBlob, ModelParameters = x.ModelParameters, DateCreated = x.DateCreated, IsActive = x.IsActive

                }).ToList();
        }

        /// <summary>
        /// Copies the six members one to one, Features included, without reading or reshaping their
        /// values.
        /// </summary>
        public static ADW_BotTextAndVectorIOModel ToADW_BotTextAndVectorIOModel(this ADW_BotTextAndVector entity)
        {
            return new ADW_BotTextAndVectorIOModel
            {
                ADW_BotTextAndVectorID = entity.ADW_BotTextAndVectorID,
                TextContent = entity.TextContent,
                Purpose = entity.Purpose,
                Features = entity.Features,
                DateAdded = entity.DateAdded,
                IsActive = entity.IsActive
            };
        }
            
        /// <summary>
        /// Rebuilds the entity from the same six members the outbound method sets. A round trip
        /// therefore keeps the text, purpose, features, date and flag.
        /// </summary>
        public static ADW_BotTextAndVector ToADW_BotTextAndVector(this ADW_BotTextAndVectorIOModel model)
        {
            return new ADW_BotTextAndVector
            {
                ADW_BotTextAndVectorID = model.ADW_BotTextAndVectorID,
                TextContent = model.TextContent,
                Purpose = model.Purpose,
                Features = model.Features,
                DateAdded = model.DateAdded,
                IsActive = model.IsActive

            };
        }
        /// <summary>
        /// Repeats the six assignments instead of calling the single-object method above.
        /// </summary>
        public static List<ADW_BotTextAndVectorIOModel> ToADW_BotTextAndVectorIOModel(this List<ADW_BotTextAndVector> entity)
        {
            return entity.Select(x => 
                new ADW_BotTextAndVectorIOModel
                {
                    ADW_BotTextAndVectorID = x.ADW_BotTextAndVectorID, TextContent = x.TextContent, Purpose = x.Purpose, Features = x.Features, DateAdded = x.DateAdded, IsActive = x.IsActive
                }).ToList();
        }
            
        /// <summary>
        /// Output order matches input order, and an empty input gives an empty list.
        /// </summary>
        public static List<ADW_BotTextAndVector> ToADW_BotTextAndVector(this List<ADW_BotTextAndVectorIOModel> model)
        {
            return model.Select(x => 
                new ADW_BotTextAndVector
                {
                    ADW_BotTextAndVectorID = x.ADW_BotTextAndVectorID, TextContent = x.TextContent, Purpose = x.Purpose, Features = x.Features, DateAdded = x.DateAdded, IsActive = x.IsActive

                }).ToList();
        }

        /// <summary>
        /// Copies all eight members to the IO model, including the UpdatedAt and UpdatedBy stamps.
        /// </summary>
        public static ADW_UserGridSettingIOModel ToADW_UserGridSettingIOModel(this ADW_UserGridSetting entity)
        {
            return new ADW_UserGridSettingIOModel
            {
                ADW_UserGridSettingID = entity.ADW_UserGridSettingID,
                Setting = entity.Setting,
                UserAdminID = entity.UserAdminID,
                GridID = entity.GridID,
                CreatedAt = entity.CreatedAt,
                CreatedBy = entity.CreatedBy,
                UpdatedAt = entity.UpdatedAt,
                UpdatedBy = entity.UpdatedBy
            };
        }
            
        /// <summary>
        /// Assigns only six members. UpdatedAt and UpdatedBy are not set here, so the returned
        /// entity carries no update stamp taken from the model.
        /// </summary>
        public static ADW_UserGridSetting ToADW_UserGridSetting(this ADW_UserGridSettingIOModel model)
        {
            return new ADW_UserGridSetting
            {
                ADW_UserGridSettingID = model.ADW_UserGridSettingID,
                Setting = model.Setting,
                UserAdminID = model.UserAdminID,
                GridID = model.GridID,
                CreatedAt = model.CreatedAt,
                CreatedBy = model.CreatedBy

            };
        }
        /// <summary>
        /// Like the single-object method, this carries all eight members, including the update
        /// stamps.
        /// </summary>
        public static List<ADW_UserGridSettingIOModel> ToADW_UserGridSettingIOModel(this List<ADW_UserGridSetting> entity)
        {
            return entity.Select(x => 
                new ADW_UserGridSettingIOModel
                {
                    ADW_UserGridSettingID = x.ADW_UserGridSettingID, Setting = x.Setting, UserAdminID = x.UserAdminID, GridID = x.GridID, CreatedAt = x.CreatedAt, CreatedBy = x.CreatedBy, UpdatedAt = x.UpdatedAt, UpdatedBy = x.UpdatedBy
                }).ToList();
        }
            
        /// <summary>
        /// As in the single-object method, only six members are assigned, and the model's update
        /// stamps are not carried into the entities.
        /// </summary>
        public static List<ADW_UserGridSetting> ToADW_UserGridSetting(this List<ADW_UserGridSettingIOModel> model)
        {
            // Each new entity gets the ID, setting, user, grid and creation members from its
            // model, in the same list position.
            return model.Select(x => 
                new ADW_UserGridSetting
                {
                    ADW_UserGridSettingID = x.ADW_UserGridSettingID, Setting = x.Setting, UserAdminID = x.UserAdminID, GridID = x.GridID, CreatedAt = x.CreatedAt, CreatedBy = x.CreatedBy

                }).ToList();
        }

        /// <summary>
        /// Copies the seven members, including date, value, percent and book value, with no
        /// arithmetic. The IO model receives the stored figures unchanged rather than recomputing
        /// one from another.
        /// </summary>
        public static AfAValuesIOModel ToAfAValuesIOModel(this AfAValues entity)
        {
            return new AfAValuesIOModel
            {
                AfAValuesID = entity.AfAValuesID,
                RefID = entity.RefID,
                RefType = entity.RefType,
                AfaDate = entity.AfaDate,
                AfaValue = entity.AfaValue,
                AfaPercent = entity.AfaPercent,
                BookValue = entity.BookValue
            };
        }
            
        /// <summary>
        /// Passes the same seven members back as given. Any consistency between value, percent and
        /// book value depends on whoever filled the model.
        /// </summary>
        public static AfAValues ToAfAValues(this AfAValuesIOModel model)
        {
            return new AfAValues
            {
                AfAValuesID = model.AfAValuesID,
                RefID = model.RefID,
                RefType = model.RefType,
                AfaDate = model.AfaDate,
                AfaValue = model.AfaValue,
                AfaPercent = model.AfaPercent,
                BookValue = model.BookValue

            };
        }
        /// <summary>
        /// The list form repeats the seven assignments. A member added to the single-object method
        /// has to be added here as well.
        /// </summary>
        public static List<AfAValuesIOModel> ToAfAValuesIOModel(this List<AfAValues> entity)
        {
            return entity.Select(x => 
                new AfAValuesIOModel
                {
                    AfAValuesID = x.AfAValuesID, RefID = x.RefID, RefType = x.RefType, AfaDate = x.AfaDate, AfaValue = x.AfaValue, AfaPercent = x.AfaPercent, BookValue = x.BookValue
                }).ToList();
        }
            
        /// <summary>
        /// One entity per model, in the same order. An empty list returns empty, and a null element
        /// throws before any result is returned.
        /// </summary>
        public static List<AfAValues> ToAfAValues(this List<AfAValuesIOModel> model)
        {
            return model.Select(x => 
                new AfAValues
                {
                    AfAValuesID = x.AfAValuesID, RefID = x.RefID, RefType = x.RefType, AfaDate = x.AfaDate, AfaValue = x.AfaValue, AfaPercent = x.AfaPercent, BookValue = x.BookValue

                }).ToList();
        }

        /// <summary>
        /// Copies eleven members one to one. The process and file path IDs pass as plain values, so
        /// the related process and path records are neither loaded nor mapped here.
        /// </summary>
        public static ApplicationMeteringEventIOModel ToApplicationMeteringEventIOModel(this ApplicationMeteringEvent entity)
        {
            return new ApplicationMeteringEventIOModel
            {
                ApplicationMeteringEventID = entity.ApplicationMeteringEventID,
                DeviceID = entity.DeviceID,
                ApplicationMeteringProcessID = entity.ApplicationMeteringProcessID,
                Productversion = entity.Productversion,
                ProcessFileCreateDate = entity.ProcessFileCreateDate,
                EventCreateDate = entity.EventCreateDate,
                ProcessUser = entity.ProcessUser,
                ProcessClient = entity.ProcessClient,
                Action = entity.Action,
                LastUpdate = entity.LastUpdate,
                ApplicationMeteringFilePathID = entity.ApplicationMeteringFilePathID
            };
        }
            
        /// <summary>
        /// Sets the same eleven members the outbound method reads, so an event round-trips intact,
        /// including LastUpdate.
        /// </summary>
        public static ApplicationMeteringEvent ToApplicationMeteringEvent(this ApplicationMeteringEventIOModel model)
        {
            return new ApplicationMeteringEvent
            {
                ApplicationMeteringEventID = model.ApplicationMeteringEventID,
                DeviceID = model.DeviceID,
                ApplicationMeteringProcessID = model.ApplicationMeteringProcessID,
                Productversion = model.Productversion,
                ProcessFileCreateDate = model.ProcessFileCreateDate,
                EventCreateDate = model.EventCreateDate,
                ProcessUser = model.ProcessUser,
                ProcessClient = model.ProcessClient,
                Action = model.Action,
                LastUpdate = model.LastUpdate,
                ApplicationMeteringFilePathID = model.ApplicationMeteringFilePathID

            };
        }
        /// <summary>
        /// All eleven assignments repeat on one line. Compare them with the single-object method
        /// when adding or renaming a member.
        /// </summary>
        public static List<ApplicationMeteringEventIOModel> ToApplicationMeteringEventIOModel(this List<ApplicationMeteringEvent> entity)
        {
            return entity.Select(x => 
                new ApplicationMeteringEventIOModel
                {
                    ApplicationMeteringEventID = x.ApplicationMeteringEventID, DeviceID = x.DeviceID, ApplicationMeteringProcessID = x.ApplicationMeteringProcessID, Productversion = x.Productversion, ProcessFileCreateDate = x.ProcessFileCreateDate, EventCreateDate = x.EventCreateDate, ProcessUser = x.ProcessUser, ProcessClient = x.ProcessClient, Action = x.Action, LastUpdate = x.LastUpdate, ApplicationMeteringFilePathID = x.ApplicationMeteringFilePathID
                }).ToList();
        }
            
        /// <summary>
        /// Count and order match the input. For example, two IO models give two events, the first
        /// built from the first model.
        /// </summary>
        public static List<ApplicationMeteringEvent> ToApplicationMeteringEvent(this List<ApplicationMeteringEventIOModel> model)
        {
            return model.Select(x => 
                new ApplicationMeteringEvent
                {
                    ApplicationMeteringEventID = x.ApplicationMeteringEventID, DeviceID = x.DeviceID, ApplicationMeteringProcessID = x.ApplicationMeteringProcessID, Productversion = x.Productversion, ProcessFileCreateDate = x.ProcessFileCreateDate, EventCreateDate = x.EventCreateDate, ProcessUser = x.ProcessUser, ProcessClient = x.ProcessClient, Action = x.Action, LastUpdate = x.LastUpdate, ApplicationMeteringFilePathID = x.ApplicationMeteringFilePathID

                }).ToList();
        }

        /// <summary>
        /// Carries just two members, the ID and the process file path.
        /// </summary>
        public static ApplicationMeteringFilePathIOModel ToApplicationMeteringFilePathIOModel(this ApplicationMeteringFilePath entity)
        {
            return new ApplicationMeteringFilePathIOModel
            {
                ApplicationMeteringFilePathID = entity.ApplicationMeteringFilePathID,
                ProcessFilePath = entity.ProcessFilePath
            };
        }
            
        /// <summary>
        /// Copies the same two members back, so the path text and its ID round-trip unchanged.
        /// </summary>
        public static ApplicationMeteringFilePath ToApplicationMeteringFilePath(this ApplicationMeteringFilePathIOModel model)
        {
            return new ApplicationMeteringFilePath
            {
                ApplicationMeteringFilePathID = model.ApplicationMeteringFilePathID,
                ProcessFilePath = model.ProcessFilePath

            };
        }
        /// <summary>
        /// The list form repeats the two assignments rather than reusing the single-object method.
        /// </summary>
        public static List<ApplicationMeteringFilePathIOModel> ToApplicationMeteringFilePathIOModel(this List<ApplicationMeteringFilePath> entity)
        {
            return entity.Select(x => 
                new ApplicationMeteringFilePathIOModel
                {
                    ApplicationMeteringFilePathID = x.ApplicationMeteringFilePathID, ProcessFilePath = x.ProcessFilePath
                }).ToList();
        }
            
        /// <summary>
        /// An empty input returns an empty list, and a null receiver makes Select throw
        /// ArgumentNullException.
        /// </summary>
        public static List<ApplicationMeteringFilePath> ToApplicationMeteringFilePath(this List<ApplicationMeteringFilePathIOModel> model)
        {
            return model.Select(x => 
                new ApplicationMeteringFilePath
                {
                    ApplicationMeteringFilePathID = x.ApplicationMeteringFilePathID, ProcessFilePath = x.ProcessFilePath

                }).ToList();
        }

        /// <summary>
        /// Copies six members. The catalog and process references pass as IDs, and the three
        /// last-update members pass as stored values. No stamp is set from the current time or
        /// user.
        /// </summary>
        public static ApplicationMeteringMappingIOModel ToApplicationMeteringMappingIOModel(this ApplicationMeteringMapping entity)
        {
            return new ApplicationMeteringMappingIOModel
            {
                ApplicationMeteringMappingID = entity.ApplicationMeteringMappingID,
                SWCatalogID = entity.SWCatalogID,
                ApplicationMeteringProcessID = entity.ApplicationMeteringProcessID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }
            
        /// <summary>
        /// Sets the same six members back. LastUpdate, LastUpdateUser and LastUpdateLogOnUser come
        /// only from the model, so a caller that wants fresh audit values must set them on the
        /// model first.
        /// </summary>
        public static ApplicationMeteringMapping ToApplicationMeteringMapping(this ApplicationMeteringMappingIOModel model)
        {
            return new ApplicationMeteringMapping
            {
                ApplicationMeteringMappingID = model.ApplicationMeteringMappingID,
                SWCatalogID = model.SWCatalogID,
                ApplicationMeteringProcessID = model.ApplicationMeteringProcessID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser

            };
        }
        /// <summary>
        /// Keep these six assignments matched with the single-object method, since this path does
        /// not call it.
        /// </summary>
        public static List<ApplicationMeteringMappingIOModel> ToApplicationMeteringMappingIOModel(this List<ApplicationMeteringMapping> entity)
        {
            return entity.Select(x => 
                new ApplicationMeteringMappingIOModel
                {
                    ApplicationMeteringMappingID = x.ApplicationMeteringMappingID, SWCatalogID = x.SWCatalogID, ApplicationMeteringProcessID = x.ApplicationMeteringProcessID, LastUpdate = x.LastUpdate, LastUpdateUser = x.LastUpdateUser, LastUpdateLogOnUser = x.LastUpdateLogOnUser
                }).ToList();
        }
            
        /// <summary>
        /// Converts each IO model in order into a new mapping entity. The first null element ends
        /// the call with an exception.
        /// </summary>
        public static List<ApplicationMeteringMapping> ToApplicationMeteringMapping(this List<ApplicationMeteringMappingIOModel> model)
        {
            return model.Select(x => 
                new ApplicationMeteringMapping
                {
                    ApplicationMeteringMappingID = x.ApplicationMeteringMappingID, SWCatalogID = x.SWCatalogID, ApplicationMeteringProcessID = x.ApplicationMeteringProcessID, LastUpdate = x.LastUpdate, LastUpdateUser = x.LastUpdateUser, LastUpdateLogOnUser = x.LastUpdateLogOnUser

                }).ToList();
        }
    }
}
