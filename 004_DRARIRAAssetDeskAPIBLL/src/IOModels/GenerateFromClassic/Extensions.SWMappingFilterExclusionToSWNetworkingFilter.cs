/*
 * Converts between the GenerateFromClassic persistence entities and their IO models for software
 * mapping filters and their exclusions, mappings, mapping jobs, mobile apps, mobile OS records,
 * and networking filters and their exclusions. Each conversion builds a fresh target object with
 * an object initializer. Every listed property is assigned straight from the source, with no
 * validation, defaults or lookups, so a round trip yields a new object holding the same values.
 * The list overloads project with LINQ Select and materialize with ToList, which keeps input
 * order, count and duplicates. The methods share no state and can be called in any order; as
 * extension methods on a static partial class they are invoked as entity.ToSWMappingIOModel() or
 * model.ToSWMapping().
 */
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Maps each exclusion entity to a new IO model in source order. For example, three
        /// entities with one repeated give three models with the repeat kept, since Select neither
        /// filters nor deduplicates.
        /// </summary>
        public static List<SWMappingFilterExclusionIOModel> ToSWMappingFilterExclusionIOModel(this List<Model.Entities.GenerateFromClassic.SWMappingFilterExclusion> entity)
        {
            // ToList runs the projection at once, so later additions or removals on the input list
            // do not change the returned list. An empty input gives an empty list, and a null
            // input makes Select throw ArgumentNullException.
            return entity.Select(x => new SWMappingFilterExclusionIOModel
            {
                SWMappingFilterExclusionID = x.SWMappingFilterExclusionID,
                SWMappingFilterID = x.SWMappingFilterID,
                ProdName = x.ProdName,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                FCSSWMappingFilterExclusionID = x.FCSSWMappingFilterExclusionID
            }).ToList();
        }

        /// <summary>
        /// Reverses ToSWMappingFilterExclusionIOModel for lists. Both methods copy the same
        /// property set, so a property added to one must be added to the other or it is lost on a
        /// round trip.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.SWMappingFilterExclusion> ToSWMappingFilterExclusion(this List<SWMappingFilterExclusionIOModel> model)
        {
            // Each item becomes a new entity that no context tracks yet. Its key and the DRARIRA
            // key are copied as given, so the caller decides whether attaching it inserts or
            // updates a row.
            return model.Select(x => new Model.Entities.GenerateFromClassic.SWMappingFilterExclusion
            {
                SWMappingFilterExclusionID = x.SWMappingFilterExclusionID,
                SWMappingFilterID = x.SWMappingFilterID,
                ProdName = x.ProdName,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                FCSSWMappingFilterExclusionID = x.FCSSWMappingFilterExclusionID
            }).ToList();
        }
        /// <summary>
        /// Converts one filter entity to its IO model. A null entity throws NullReferenceException
        /// on the first property read, since nothing checks for null first.
        /// </summary>
        public static SWMappingFilterIOModel ToSWMappingFilterIOModel(this Model.Entities.GenerateFromClassic.SWMappingFilter entity)
        {
            // The version fields and ProdVersionCompareType pass through unchanged. Nothing here
            // parses or compares them, so the IO model carries whatever form the entity stores.
            return new SWMappingFilterIOModel
            {
                SWMappingFilterID = entity.SWMappingFilterID,
                SWCatalogID = entity.SWCatalogID,
                FCSSWMappingFilterID = entity.FCSSWMappingFilterID,
                ProdName = entity.ProdName,
                MainProdVersion = entity.MainProdVersion,
                SubProdVersion = entity.SubProdVersion,
                ProdVersionCompareType = entity.ProdVersionCompareType,
                ConnectionType = entity.ConnectionType,
                IsActive = entity.IsActive,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Inverse of ToSWMappingFilterIOModel: ToSWMappingFilter(ToSWMappingFilterIOModel(e))
        /// returns a different object whose twelve properties equal those of e.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.SWMappingFilter ToSWMappingFilter(this SWMappingFilterIOModel model)
        {
            // LastUpdate, LastUpdateUser and LastUpdateLogOnUser are copied from the model, not
            // stamped here. Any new timestamp or user has to be set on the model before this call
            // or on the entity after it.
            return new Model.Entities.GenerateFromClassic.SWMappingFilter
            {
                SWMappingFilterID = model.SWMappingFilterID,
                SWCatalogID = model.SWCatalogID,
                FCSSWMappingFilterID = model.FCSSWMappingFilterID,
                ProdName = model.ProdName,
                MainProdVersion = model.MainProdVersion,
                SubProdVersion = model.SubProdVersion,
                ProdVersionCompareType = model.ProdVersionCompareType,
                ConnectionType = model.ConnectionType,
                IsActive = model.IsActive,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form of ToSWMappingFilterIOModel. It writes the field assignments out inline
        /// instead of calling the single-item method, so the two field lists must be kept in step.
        /// </summary>
        public static List<SWMappingFilterIOModel> ToSWMappingFilterIOModel(this List<Model.Entities.GenerateFromClassic.SWMappingFilter> entity)
        {
            // Output index i always comes from input index i, so callers can pair results with
            // inputs by position.
            return entity.Select(x => new SWMappingFilterIOModel
            {
                SWMappingFilterID = x.SWMappingFilterID,
                SWCatalogID = x.SWCatalogID,
                FCSSWMappingFilterID = x.FCSSWMappingFilterID,
                ProdName = x.ProdName,
                MainProdVersion = x.MainProdVersion,
                SubProdVersion = x.SubProdVersion,
                ProdVersionCompareType = x.ProdVersionCompareType,
                ConnectionType = x.ConnectionType,
                IsActive = x.IsActive,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Builds one new entity per model. IsActive is taken from the model as given, so inactive
        /// filters are converted just like active ones rather than dropped.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.SWMappingFilter> ToSWMappingFilter(this List<SWMappingFilterIOModel> model)
        {
            // ToList forces evaluation here. An exception from reading a null element therefore
            // surfaces inside this call, not later when the result is enumerated.
            return model.Select(x => new Model.Entities.GenerateFromClassic.SWMappingFilter
            {
                SWMappingFilterID = x.SWMappingFilterID,
                SWCatalogID = x.SWCatalogID,
                FCSSWMappingFilterID = x.FCSSWMappingFilterID,
                ProdName = x.ProdName,
                MainProdVersion = x.MainProdVersion,
                SubProdVersion = x.SubProdVersion,
                ProdVersionCompareType = x.ProdVersionCompareType,
                ConnectionType = x.ConnectionType,
                IsActive = x.IsActive,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        /// <summary>
        /// Converts one mapping entity. SWMappingFilterID is copied as is, so the filter it refers
        /// to is neither loaded nor checked here.
        /// </summary>
        public static SWMappingIOModel ToSWMappingIOModel(this Model.Entities.GenerateFromClassic.SWMapping entity)
        {
            // IsExcluded passes through unchanged; the converter does not look at any filter
            // exclusion to decide it.
            return new SWMappingIOModel
            {
                SWMappingID = entity.SWMappingID,
                SWCatalogID = entity.SWCatalogID,
                SWProductCatalogID = entity.SWProductCatalogID,
                SWMappingFilterID = entity.SWMappingFilterID,
                ConnectionType = entity.ConnectionType,
                IsExcluded = entity.IsExcluded,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Rebuilds the entity from the IO model with the same nine properties as
        /// ToSWMappingIOModel. A round trip therefore keeps SWCatalogID, SWProductCatalogID and
        /// ConnectionType intact.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.SWMapping ToSWMapping(this SWMappingIOModel model)
        {
            // The new entity carries SWMappingID from the model. What a later save does with it
            // depends on that key and on how the caller attaches the entity.
            return new Model.Entities.GenerateFromClassic.SWMapping
            {
                SWMappingID = model.SWMappingID,
                SWCatalogID = model.SWCatalogID,
                SWProductCatalogID = model.SWProductCatalogID,
                SWMappingFilterID = model.SWMappingFilterID,
                ConnectionType = model.ConnectionType,
                IsExcluded = model.IsExcluded,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form of ToSWMappingIOModel, with the same field set written out again. For example,
        /// two mappings for one catalog give two IO models sharing that SWCatalogID, in the same
        /// order.
        /// </summary>
        public static List<SWMappingIOModel> ToSWMappingIOModel(this List<Model.Entities.GenerateFromClassic.SWMapping> entity)
        {
            // An empty list returns a new empty list, never null.
            return entity.Select(x => new SWMappingIOModel
            {
                SWMappingID = x.SWMappingID,
                SWCatalogID = x.SWCatalogID,
                SWProductCatalogID = x.SWProductCatalogID,
                SWMappingFilterID = x.SWMappingFilterID,
                ConnectionType = x.ConnectionType,
                IsExcluded = x.IsExcluded,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Converts IO models back to mapping entities one for one. Nothing is merged by
        /// SWMappingID, so two models with the same key give two entities with that key.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.SWMapping> ToSWMapping(this List<SWMappingIOModel> model)
        {
            // ToList evaluates eagerly, so the caller gets a concrete list it can add to or pass
            // on.
            return model.Select(x => new Model.Entities.GenerateFromClassic.SWMapping
            {
                SWMappingID = x.SWMappingID,
                SWCatalogID = x.SWCatalogID,
                SWProductCatalogID = x.SWProductCatalogID,
                SWMappingFilterID = x.SWMappingFilterID,
                ConnectionType = x.ConnectionType,
                IsExcluded = x.IsExcluded,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        /// <summary>
        /// Converts a mapping job entity. StatusID is copied as given, without translating it to a
        /// status name or checking its range.
        /// </summary>
        public static SWMappingJobIOModel ToSWMappingJobIOModel(this Model.Entities.GenerateFromClassic.SWMappingJob entity)
        {
            // Six properties are copied: SWMappingJobID, SWCatalogID, the status and the three
            // audit fields.
            return new SWMappingJobIOModel
            {
                SWMappingJobID = entity.SWMappingJobID,
                SWCatalogID = entity.SWCatalogID,
                StatusID = entity.StatusID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Inverse of ToSWMappingJobIOModel. The returned job is a separate object from the model
        /// it was built from.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.SWMappingJob ToSWMappingJob(this SWMappingJobIOModel model)
        {
            // Audit fields come from the model, so a status change converted here keeps whatever
            // LastUpdate the caller put on the model.
            return new Model.Entities.GenerateFromClassic.SWMappingJob
            {
                SWMappingJobID = model.SWMappingJobID,
                SWCatalogID = model.SWCatalogID,
                StatusID = model.StatusID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form for jobs. Three jobs with statuses 1, 2 and 1 give three IO models with
        /// statuses 1, 2 and 1, in that order.
        /// </summary>
        public static List<SWMappingJobIOModel> ToSWMappingJobIOModel(this List<Model.Entities.GenerateFromClassic.SWMappingJob> entity)
        {
            // Select with ToList gives a list of the same length as the input, built in one pass.
            return entity.Select(x => new SWMappingJobIOModel
            {
                SWMappingJobID = x.SWMappingJobID,
                SWCatalogID = x.SWCatalogID,
                StatusID = x.StatusID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Converts job IO models back to entities. It repeats the single-item field list inline,
        /// so edits to ToSWMappingJob must be mirrored here.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.SWMappingJob> ToSWMappingJob(this List<SWMappingJobIOModel> model)
        {
            // A null element in the input list throws NullReferenceException while ToList runs,
            // and no partial list is returned.
            return model.Select(x => new Model.Entities.GenerateFromClassic.SWMappingJob
            {
                SWMappingJobID = x.SWMappingJobID,
                SWCatalogID = x.SWCatalogID,
                StatusID = x.StatusID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        /// <summary>
        /// Converts one mobile app record. DeviceID, ProdName and ProdVersion are copied unchanged,
        /// and the version is not parsed or normalised.
        /// </summary>
        public static SWMobileAppIOModel ToSWMobileAppIOModel(this Model.Entities.GenerateFromClassic.SWMobileApp entity)
        {
            // InstallDate, UpdateDate and LastUpdate are separate values; none of them is derived
            // from another here.
            return new SWMobileAppIOModel
            {
                SWMobileAppID = entity.SWMobileAppID,
                DeviceID = entity.DeviceID,
                ProdName = entity.ProdName,
                ProdVersion = entity.ProdVersion,
                InstallDate = entity.InstallDate,
                UpdateDate = entity.UpdateDate,
                IsManualInput = entity.IsManualInput,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Inverse of ToSWMobileAppIOModel using the same ten properties, so IsManualInput survives
        /// a round trip.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.SWMobileApp ToSWMobileApp(this SWMobileAppIOModel model)
        {
            // No key is generated here; SWMobileAppID is whatever the model holds.
            return new Model.Entities.GenerateFromClassic.SWMobileApp
            {
                SWMobileAppID = model.SWMobileAppID,
                DeviceID = model.DeviceID,
                ProdName = model.ProdName,
                ProdVersion = model.ProdVersion,
                InstallDate = model.InstallDate,
                UpdateDate = model.UpdateDate,
                IsManualInput = model.IsManualInput,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form for mobile apps. Two apps on one device give two IO models with the same
        /// DeviceID, kept in input order.
        /// </summary>
        public static List<SWMobileAppIOModel> ToSWMobileAppIOModel(this List<Model.Entities.GenerateFromClassic.SWMobileApp> entity)
        {
            // The projection is materialized immediately, so later additions or removals on the
            // input list do not change the result.
            return entity.Select(x => new SWMobileAppIOModel
            {
                SWMobileAppID = x.SWMobileAppID,
                DeviceID = x.DeviceID,
                ProdName = x.ProdName,
                ProdVersion = x.ProdVersion,
                InstallDate = x.InstallDate,
                UpdateDate = x.UpdateDate,
                IsManualInput = x.IsManualInput,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Converts mobile app IO models back to entities. Each element gets one new entity and
        /// none is skipped, including those with IsManualInput set.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.SWMobileApp> ToSWMobileApp(this List<SWMobileAppIOModel> model)
        {
            // An empty input list yields an empty list; a null list makes Select throw
            // ArgumentNullException.
            return model.Select(x => new Model.Entities.GenerateFromClassic.SWMobileApp
            {
                SWMobileAppID = x.SWMobileAppID,
                DeviceID = x.DeviceID,
                ProdName = x.ProdName,
                ProdVersion = x.ProdVersion,
                InstallDate = x.InstallDate,
                UpdateDate = x.UpdateDate,
                IsManualInput = x.IsManualInput,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        /// <summary>
        /// Converts one mobile OS record. This is the widest mapping in the file, with twenty-two
        /// properties covering kernel, build and ChromeOS values.
        /// </summary>
        public static SWMobileOSIOModel ToSWMobileOSIOModel(this Model.Entities.GenerateFromClassic.SWMobileOS entity)
        {
            // IsChromeBook, ChromeOSVersion and ChromePlatform are copied independently. Nothing
            // here clears the ChromeOS values when IsChromeBook is false.
            return new SWMobileOSIOModel
            {
                SWMobileOSID = entity.SWMobileOSID,
                DeviceID = entity.DeviceID,
                ProdName = entity.ProdName,
                ProdVersion = entity.ProdVersion,
                Codename = entity.Codename,
                SDK = entity.SDK,
                Kernel = entity.Kernel,
                KernelVersion = entity.KernelVersion,
                CBIABI = entity.CBIABI,
                CBIABI2 = entity.CBIABI2,
                OSID = entity.OSID,
                Culture = entity.Culture,
                IsManualInput = entity.IsManualInput,
                Bootloader = entity.Bootloader,
                BuildID = entity.BuildID,
                Fingerprint = entity.Fingerprint,
                IsChromeBook = entity.IsChromeBook,
                ChromeOSVersion = entity.ChromeOSVersion,
                ChromePlatform = entity.ChromePlatform,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Inverse of ToSWMobileOSIOModel over the same twenty-two properties. A property left out
        /// of either method would be lost on a round trip.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.SWMobileOS ToSWMobileOS(this SWMobileOSIOModel model)
        {
            // Fingerprint, BuildID and Bootloader are copied as given and are not compared against
            // stored values.
            return new Model.Entities.GenerateFromClassic.SWMobileOS
            {
                SWMobileOSID = model.SWMobileOSID,
                DeviceID = model.DeviceID,
                ProdName = model.ProdName,
                ProdVersion = model.ProdVersion,
                Codename = model.Codename,
                SDK = model.SDK,
                Kernel = model.Kernel,
                KernelVersion = model.KernelVersion,
                CBIABI = model.CBIABI,
                CBIABI2 = model.CBIABI2,
                OSID = model.OSID,
                Culture = model.Culture,
                IsManualInput = model.IsManualInput,
                Bootloader = model.Bootloader,
                BuildID = model.BuildID,
                Fingerprint = model.Fingerprint,
                IsChromeBook = model.IsChromeBook,
                ChromeOSVersion = model.ChromeOSVersion,
                ChromePlatform = model.ChromePlatform,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form for mobile OS records. The full property list is repeated inline rather than
        /// calling ToSWMobileOSIOModel.
        /// </summary>
        public static List<SWMobileOSIOModel> ToSWMobileOSIOModel(this List<Model.Entities.GenerateFromClassic.SWMobileOS> entity)
        {
            // The output matches the input in count and order, since Select maps one to one.
            return entity.Select(x => new SWMobileOSIOModel
            {
                SWMobileOSID = x.SWMobileOSID,
                DeviceID = x.DeviceID,
                ProdName = x.ProdName,
                ProdVersion = x.ProdVersion,
                Codename = x.Codename,
                SDK = x.SDK,
                Kernel = x.Kernel,
                KernelVersion = x.KernelVersion,
                CBIABI = x.CBIABI,
                CBIABI2 = x.CBIABI2,
                OSID = x.OSID,
                Culture = x.Culture,
                IsManualInput = x.IsManualInput,
                Bootloader = x.Bootloader,
                BuildID = x.BuildID,
                Fingerprint = x.Fingerprint,
                IsChromeBook = x.IsChromeBook,
                ChromeOSVersion = x.ChromeOSVersion,
                ChromePlatform = x.ChromePlatform,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Converts OS IO models back to entities. Duplicates by SWMobileOSID or DeviceID are kept,
        /// not merged.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.SWMobileOS> ToSWMobileOS(this List<SWMobileOSIOModel> model)
        {
            // ToList runs every projection before returning, so an exception on any element stops
            // the whole conversion.
            return model.Select(x => new Model.Entities.GenerateFromClassic.SWMobileOS
            {
                SWMobileOSID = x.SWMobileOSID,
                DeviceID = x.DeviceID,
                ProdName = x.ProdName,
                ProdVersion = x.ProdVersion,
                Codename = x.Codename,
                SDK = x.SDK,
                Kernel = x.Kernel,
                KernelVersion = x.KernelVersion,
                CBIABI = x.CBIABI,
                CBIABI2 = x.CBIABI2,
                OSID = x.OSID,
                Culture = x.Culture,
                IsManualInput = x.IsManualInput,
                Bootloader = x.Bootloader,
                BuildID = x.BuildID,
                Fingerprint = x.Fingerprint,
                IsChromeBook = x.IsChromeBook,
                ChromeOSVersion = x.ChromeOSVersion,
                ChromePlatform = x.ChromePlatform,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        /// <summary>
        /// Converts one networking filter exclusion. SWNetworkingFilterID and ProdName are copied
        /// unchanged, and the filter with that ID is not loaded.
        /// </summary>
        public static SWNetworkingFilterExclusionIOModel ToSWNetworkingFilterExclusionIOModel(this Model.Entities.GenerateFromClassic.SWNetworkingFilterExclusion entity)
        {
            // Six properties are copied. This matches the mapping filter exclusion shape but has
            // no counterpart to FCSSWMappingFilterExclusionID.
            return new SWNetworkingFilterExclusionIOModel
            {
                SWNetworkingFilterExclusionID = entity.SWNetworkingFilterExclusionID,
                SWNetworkingFilterID = entity.SWNetworkingFilterID,
                ProdName = entity.ProdName,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Inverse of ToSWNetworkingFilterExclusionIOModel. The new entity takes
        /// SWNetworkingFilterExclusionID from the model, so the caller decides how it is attached.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.SWNetworkingFilterExclusion ToSWNetworkingFilterExclusion(this SWNetworkingFilterExclusionIOModel model)
        {
            // ProdName is copied exactly, with no trimming or case change.
            return new Model.Entities.GenerateFromClassic.SWNetworkingFilterExclusion
            {
                SWNetworkingFilterExclusionID = model.SWNetworkingFilterExclusionID,
                SWNetworkingFilterID = model.SWNetworkingFilterID,
                ProdName = model.ProdName,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form. Three exclusions with one SWNetworkingFilterID give three IO models sharing
        /// that ID, in input order.
        /// </summary>
        public static List<SWNetworkingFilterExclusionIOModel> ToSWNetworkingFilterExclusionIOModel(this List<Model.Entities.GenerateFromClassic.SWNetworkingFilterExclusion> entity)
        {
            // ToList evaluates eagerly, and an empty input returns an empty list.
            return entity.Select(x => new SWNetworkingFilterExclusionIOModel
            {
                SWNetworkingFilterExclusionID = x.SWNetworkingFilterExclusionID,
                SWNetworkingFilterID = x.SWNetworkingFilterID,
                ProdName = x.ProdName,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Converts exclusion IO models back to entities one for one, with no deduplication by
        /// ProdName.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.SWNetworkingFilterExclusion> ToSWNetworkingFilterExclusion(this List<SWNetworkingFilterExclusionIOModel> model)
        {
            // A null element throws NullReferenceException while ToList runs.
            return model.Select(x => new Model.Entities.GenerateFromClassic.SWNetworkingFilterExclusion
            {
                SWNetworkingFilterExclusionID = x.SWNetworkingFilterExclusionID,
                SWNetworkingFilterID = x.SWNetworkingFilterID,
                ProdName = x.ProdName,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        /// <summary>
        /// Converts one networking filter. IsAlternativeProdName and AlternativeProdName are copied
        /// independently, so AlternativeProdName is kept even when the flag is false.
        /// </summary>
        public static SWNetworkingFilterIOModel ToSWNetworkingFilterIOModel(this Model.Entities.GenerateFromClassic.SWNetworkingFilter entity)
        {
            // IsSystem and IsActive pass through unchanged; this code does not block or alter
            // filters by either flag.
            return new SWNetworkingFilterIOModel
            {
                SWNetworkingFilterID = entity.SWNetworkingFilterID,
                SWNetworkingTypeID = entity.SWNetworkingTypeID,
                ProdName = entity.ProdName,
                IsSystem = entity.IsSystem,
                IsActive = entity.IsActive,
                IsAlternativeProdName = entity.IsAlternativeProdName,
                AlternativeProdName = entity.AlternativeProdName,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Inverse of ToSWNetworkingFilterIOModel over the same ten properties.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.SWNetworkingFilter ToSWNetworkingFilter(this SWNetworkingFilterIOModel model)
        {
            // SWNetworkingTypeID is copied as given, with no lookup of the type.
            return new Model.Entities.GenerateFromClassic.SWNetworkingFilter
            {
                SWNetworkingFilterID = model.SWNetworkingFilterID,
                SWNetworkingTypeID = model.SWNetworkingTypeID,
                ProdName = model.ProdName,
                IsSystem = model.IsSystem,
                IsActive = model.IsActive,
                IsAlternativeProdName = model.IsAlternativeProdName,
                AlternativeProdName = model.AlternativeProdName,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
        /// <summary>
        /// List form for networking filters. Each entity is projected with the same ten assignments
        /// written out again.
        /// </summary>
        public static List<SWNetworkingFilterIOModel> ToSWNetworkingFilterIOModel(this List<Model.Entities.GenerateFromClassic.SWNetworkingFilter> entity)
        {
            // Inactive and system filters are included. For example, a list of four filters with
            // one inactive gives four IO models.
            return entity.Select(x => new SWNetworkingFilterIOModel
            {
                SWNetworkingFilterID = x.SWNetworkingFilterID,
                SWNetworkingTypeID = x.SWNetworkingTypeID,
                ProdName = x.ProdName,
                IsSystem = x.IsSystem,
                IsActive = x.IsActive,
                IsAlternativeProdName = x.IsAlternativeProdName,
                AlternativeProdName = x.AlternativeProdName,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
    }
}
