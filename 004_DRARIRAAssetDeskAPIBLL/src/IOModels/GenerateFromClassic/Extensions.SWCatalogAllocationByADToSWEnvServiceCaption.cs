/*
 * Converts between entity types from the Model.Entities namespace and their IOModel counterparts:
 * AD allocations, catalog email notifications, catalogs, catalog-to-object links, categories,
 * environment services and service captions. Each conversion creates a new target object in an
 * object initializer and assigns each listed property from the source property of the same name.
 * None of the conversions adds lookups, checks or defaults. The single-item methods and the list
 * methods do not call one another: each list method repeats the property list inside a LINQ Select
 * and materializes the result with ToList. Because each mapping is written out at least twice per
 * direction, a property added to a type must be added to every matching method. Otherwise that
 * property keeps whatever value the new target object starts with.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Converts SWCatalogAllocationByADIOModel to SWCatalogAllocationByAD Entities.
        /// </summary>
        /// <param name="model">Input model as List</param>
        public static List<SWCatalogAllocationByAD> ToSWCatalogAllocationByAD(this List<SWCatalogAllocationByADIOModel> model)
        {
            // Builds a new list with one new SWCatalogAllocationByAD per input item, in input
            // order, and an empty input gives an empty list. A null list makes Select throw
            // ArgumentNullException. A null element throws NullReferenceException when its first
            // property is read, so no partial list is returned. ToList runs the projection before
            // returning, so later additions to or removals from the input list do not reach the
            // result.
            return model.Select(x => new SWCatalogAllocationByAD()
            {
                SWCatalogAllocationByADID = x.SWCatalogAllocationByADID,
                SWCatalogID = x.SWCatalogID,
                SWLicenseMetricID = x.SWLicenseMetricID,
                LicRequirement = x.LicRequirement,
                ADTypeOfDetermination = x.ADTypeOfDetermination,
                ADAllocationGroupName = x.ADAllocationGroupName,
                ADAllocationguid = x.ADAllocationguid,
                ADAllocationDomain = x.ADAllocationDomain,
                ADLastAllocationOfReq = x.ADLastAllocationOfReq,
                IsActive = x.IsActive,
                IsRefreshAllocation = x.IsRefreshAllocation,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
                
            }).ToList();
        }

        /// <summary>
        /// Converts SWCatalogEmailNotification Entity to SWCatalogEmailNotificationIOModel.
        /// </summary>
        /// <param name="entity">Input entity</param>
        public static SWCatalogEmailNotificationIOModel ToSWCatalogEmailNotificationIOModel(this SWCatalogEmailNotification entity)
        {
            // Assigns each notification property as it stands. Nothing here recomputes
            // NumberOfSentMails, LastMailSent or Threshold, so whatever counters the entity holds
            // pass straight to the model. Calling this on a null entity throws
            // NullReferenceException at the first property read, because an extension method is a
            // static call and does not guard its receiver.
            return new SWCatalogEmailNotificationIOModel()
            {
                SWCatalogEmailNotificationID = entity.SWCatalogEmailNotificationID,
                SWCatalogID = entity.SWCatalogID,
                EmailAddress = entity.EmailAddress,
                Threshold = entity.Threshold,
                NumberOfSentMails = entity.NumberOfSentMails,
                Repetition = entity.Repetition,
                LastMailSent = entity.LastMailSent,
                IsActive = entity.IsActive,
            };
        }

        /// <summary>
        /// Converts SWCatalogEmailNotificationIOModel to SWCatalogEmailNotification Entity.
        /// </summary>
        /// <param name="model">Input model</param>
        public static SWCatalogEmailNotification ToSWCatalogEmailNotification(this SWCatalogEmailNotificationIOModel model)
        {
            // Uses the same property list as ToSWCatalogEmailNotificationIOModel in the other
            // direction, so an entity taken to a model and back keeps these values. Any entity
            // property not named here keeps the value a new SWCatalogEmailNotification starts
            // with.
            return new SWCatalogEmailNotification()
            {
                SWCatalogEmailNotificationID = model.SWCatalogEmailNotificationID,
                SWCatalogID = model.SWCatalogID,
                EmailAddress = model.EmailAddress,
                Threshold = model.Threshold,
                NumberOfSentMails = model.NumberOfSentMails,
                Repetition = model.Repetition,
                LastMailSent = model.LastMailSent,
                IsActive = model.IsActive,
            };
        }
        /// <summary>
        /// The compiler chooses this overload by receiver type, and it binds only to a
        /// List&lt;SWCatalogEmailNotification&gt;. An array or another IEnumerable has to be turned
        /// into a List first, for example with ToList, before this method can be called on it.
        /// </summary>
        public static List<SWCatalogEmailNotificationIOModel> ToSWCatalogEmailNotificationIOModel(this List<SWCatalogEmailNotification> entity)
        {
            // Repeats the single-item mapping inline rather than calling it, so both places must
            // stay in step. For a source of three notifications, the result holds three new models
            // in the same order.
            return entity.Select(x => new SWCatalogEmailNotificationIOModel()
            {
                SWCatalogEmailNotificationID = x.SWCatalogEmailNotificationID,
                SWCatalogID = x.SWCatalogID,
                EmailAddress = x.EmailAddress,
                Threshold = x.Threshold,
                NumberOfSentMails = x.NumberOfSentMails,
                Repetition = x.Repetition,
                LastMailSent = x.LastMailSent,
                IsActive = x.IsActive,
            }).ToList();
        }

        /// <summary>
        /// List form of the model-to-entity direction. Like the other list methods, it returns a
        /// new List and writes nothing back to the input list or its items.
        /// </summary>
        public static List<SWCatalogEmailNotification> ToSWCatalogEmailNotification(this List<SWCatalogEmailNotificationIOModel> model)
        {
            // Uses the same property list as ToSWCatalogEmailNotification for one model. An empty
            // input gives an empty list rather than null, so callers can iterate the result
            // without a null check.
            return model.Select(x => new SWCatalogEmailNotification()
            {
                SWCatalogEmailNotificationID = x.SWCatalogEmailNotificationID,
                SWCatalogID = x.SWCatalogID,
                EmailAddress = x.EmailAddress,
                Threshold = x.Threshold,
                NumberOfSentMails = x.NumberOfSentMails,
                Repetition = x.Repetition,
                LastMailSent = x.LastMailSent,
                IsActive = x.IsActive,
            }).ToList();
        }

        /// <summary>
        /// Converts SWCatalog Entity to SWCatalogIOModel.
        /// </summary>
        /// <param name="entity">Input entity</param>
        public static SWCatalogIOModel ToSWCatalogIOModel(this SWCatalog entity)
        {
            // Copies the catalog ID, the vendor and category IDs, the product fields, the
            // licensing flags, the FCS link fields, Threshold and the three last-update audit
            // fields. IsGenCatalogNoByNumGen travels beside CatalogNo unchanged: no catalog number
            // is generated here, whatever the flag says.
            return new SWCatalogIOModel()
            {
                SWCatalogID = entity.SWCatalogID,
                VendorID = entity.VendorID,
                SWCategoryID = entity.SWCategoryID,
                CatalogNo = entity.CatalogNo,
                IsGenCatalogNoByNumGen = entity.IsGenCatalogNoByNumGen,
                ProdName = entity.ProdName,
                ProdVersion = entity.ProdVersion,
                ProdLanguage = entity.ProdLanguage,
                ProdVendor = entity.ProdVendor,
                DefaultLicRequirement = entity.DefaultLicRequirement,
                SupportTo = entity.SupportTo,
                IsLicenseRequired = entity.IsLicenseRequired,
                IsRefreshSWMapping = entity.IsRefreshSWMapping,
                FCSSWCatalogID = entity.FCSSWCatalogID,
                FCSSWCatalogLastUpdate = entity.FCSSWCatalogLastUpdate,
                Threshold = entity.Threshold,

                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Converts SWCatalogIOModel to SWCatalog Entity.
        /// </summary>
        /// <param name="model">Input model</param>
        public static SWCatalog ToSWCatalog(this SWCatalogIOModel model)
        {
            // Reverses ToSWCatalogIOModel over the same properties, so FCSSWCatalogID and
            // FCSSWCatalogLastUpdate reach the entity exactly as the caller set them on the model.
            // LastUpdate, LastUpdateUser and LastUpdateLogOnUser are likewise taken from the
            // model; they are not stamped with the current time or user.
            return new SWCatalog()
            {
                SWCatalogID = model.SWCatalogID,
                VendorID = model.VendorID,
                SWCategoryID = model.SWCategoryID,
                CatalogNo = model.CatalogNo,
                IsGenCatalogNoByNumGen = model.IsGenCatalogNoByNumGen,
                ProdName = model.ProdName,
                ProdVersion = model.ProdVersion,
                ProdLanguage = model.ProdLanguage,
                ProdVendor = model.ProdVendor,
                DefaultLicRequirement = model.DefaultLicRequirement,
                SupportTo = model.SupportTo,
                IsLicenseRequired = model.IsLicenseRequired,
                IsRefreshSWMapping = model.IsRefreshSWMapping,
                FCSSWCatalogID = model.FCSSWCatalogID,
                FCSSWCatalogLastUpdate = model.FCSSWCatalogLastUpdate,
                Threshold = model.Threshold,

                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }
        /// <summary>
        /// Shares its name with the single-item overload; the compiler picks this one when the
        /// receiver is a List&lt;SWCatalog&gt;.
        /// </summary>
        public static List<SWCatalogIOModel> ToSWCatalogIOModel(this List<SWCatalog> entity)
        {
            // Produces one new SWCatalogIOModel per catalog, preserving order and count, including
            // duplicates. Two list entries for the same catalog become two separate models with
            // equal values.
            return entity.Select(x => new SWCatalogIOModel()
            {
                SWCatalogID = x.SWCatalogID,
                VendorID = x.VendorID,
                SWCategoryID = x.SWCategoryID,
                CatalogNo = x.CatalogNo,
                IsGenCatalogNoByNumGen = x.IsGenCatalogNoByNumGen,
                ProdName = x.ProdName,
                ProdVersion = x.ProdVersion,
                ProdLanguage = x.ProdLanguage,
                ProdVendor = x.ProdVendor,
                DefaultLicRequirement = x.DefaultLicRequirement,
                SupportTo = x.SupportTo,
                IsLicenseRequired = x.IsLicenseRequired,
                IsRefreshSWMapping = x.IsRefreshSWMapping,
                FCSSWCatalogID = x.FCSSWCatalogID,
                FCSSWCatalogLastUpdate = x.FCSSWCatalogLastUpdate,
                Threshold = x.Threshold,

                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Entity-list counterpart of the catalog list conversion above; it is picked when the
        /// receiver is a List&lt;SWCatalogIOModel&gt;.
        /// </summary>
        public static List<SWCatalog> ToSWCatalog(this List<SWCatalogIOModel> model)
        {
            // Copies the single-item ToSWCatalog property list inline. A null model in the list
            // throws NullReferenceException during ToList, and the whole call fails with no
            // result.
            return model.Select(x => new SWCatalog()
            {
                SWCatalogID = x.SWCatalogID,
                VendorID = x.VendorID,
                SWCategoryID = x.SWCategoryID,
                CatalogNo = x.CatalogNo,
                IsGenCatalogNoByNumGen = x.IsGenCatalogNoByNumGen,
                ProdName = x.ProdName,
                ProdVersion = x.ProdVersion,
                ProdLanguage = x.ProdLanguage,
                ProdVendor = x.ProdVendor,
                DefaultLicRequirement = x.DefaultLicRequirement,
                SupportTo = x.SupportTo,
                IsLicenseRequired = x.IsLicenseRequired,
                IsRefreshSWMapping = x.IsRefreshSWMapping,
                FCSSWCatalogID = x.FCSSWCatalogID,
                FCSSWCatalogLastUpdate = x.FCSSWCatalogLastUpdate,
                Threshold = x.Threshold,

                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Converts SWCatalogToObject Entity to SWCatalogToObjectIOModel.
        /// </summary>
        /// <param name="entity">Input entity</param>
        public static SWCatalogToObjectIOModel ToSWCatalogToObjectIOModel(this SWCatalogToObject entity)
        {
            // Carries the link itself (SWCatalogToObjectID, RefType and RefID), the license
            // fields, the AD determination fields, the allocation reference, and both the create
            // and last-update audit fields. RefType and RefID are assigned side by side and never
            // checked against each other, so whatever pairing the entity holds is what the model
            // gets.
            return new SWCatalogToObjectIOModel()
            {
                SWCatalogToObjectID = entity.SWCatalogToObjectID,
                SWCatalogID = entity.SWCatalogID,
                RefType = entity.RefType,
                RefID = entity.RefID,
                IsSecondaryUse = entity.IsSecondaryUse,
                IsCoveredByDataCenter = entity.IsCoveredByDataCenter,
                IsCoveredByBundle = entity.IsCoveredByBundle,
                SWLicensesID = entity.SWLicensesID,
                SWLicenseMetricID = entity.SWLicenseMetricID,
                ProductKey = entity.ProductKey,
                LicenseNo = entity.LicenseNo,
                Descr = entity.Descr,
                ProductNo = entity.ProductNo,
                Mapping = entity.Mapping,
                InstalledAt = entity.InstalledAt,
                LicQuantity = entity.LicQuantity,
                LicAllocatedAt = entity.LicAllocatedAt,
                LicRequirement = entity.LicRequirement,
                DeterminationOfReq = entity.DeterminationOfReq,
                ADTypeOfDetermination = entity.ADTypeOfDetermination,
                ADGroupName = entity.ADGroupName,
                ADguid = entity.ADguid,
                ADDomain = entity.ADDomain,
                ADLastDeterminationOfReq = entity.ADLastDeterminationOfReq,
                SWCatalogAllocationByADID = entity.SWCatalogAllocationByADID,
                SWCatalogAllocationADguid = entity.SWCatalogAllocationADguid,
                ObjectHandoverProtocolID = entity.ObjectHandoverProtocolID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                CreateDate = entity.CreateDate,
                CreateUser = entity.CreateUser,
                CreateLogOnUser = entity.CreateLogOnUser,
            };
        }

        /// <summary>
        /// Converts SWCatalogToObjectIOModel to SWCatalogToObject Entity.
        /// </summary>
        /// <param name="model">Input model</param>
        public static SWCatalogToObject ToSWCatalogToObject(this SWCatalogToObjectIOModel model)
        {
            // Reverses the mapping over the same properties. CreateDate, CreateUser and
            // CreateLogOnUser also come from the model, so the create fields end up exactly as the
            // model held them, set or not.
            return new SWCatalogToObject()
            {
                SWCatalogToObjectID = model.SWCatalogToObjectID,
                SWCatalogID = model.SWCatalogID,
                RefType = model.RefType,
                RefID = model.RefID,
                IsSecondaryUse = model.IsSecondaryUse,
                IsCoveredByDataCenter = model.IsCoveredByDataCenter,
                IsCoveredByBundle = model.IsCoveredByBundle,
                SWLicensesID = model.SWLicensesID,
                SWLicenseMetricID = model.SWLicenseMetricID,
                ProductKey = model.ProductKey,
                LicenseNo = model.LicenseNo,
                Descr = model.Descr,
                ProductNo = model.ProductNo,
                Mapping = model.Mapping,
                InstalledAt = model.InstalledAt,
                LicQuantity = model.LicQuantity,
                LicAllocatedAt = model.LicAllocatedAt,
                LicRequirement = model.LicRequirement,
                DeterminationOfReq = model.DeterminationOfReq,
                ADTypeOfDetermination = model.ADTypeOfDetermination,
                ADGroupName = model.ADGroupName,
                ADguid = model.ADguid,
                ADDomain = model.ADDomain,
                ADLastDeterminationOfReq = model.ADLastDeterminationOfReq,
                SWCatalogAllocationByADID = model.SWCatalogAllocationByADID,
                SWCatalogAllocationADguid = model.SWCatalogAllocationADguid,
                ObjectHandoverProtocolID = model.ObjectHandoverProtocolID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                CreateDate = model.CreateDate,
                CreateUser = model.CreateUser,
                CreateLogOnUser = model.CreateLogOnUser,
            };
        }
        /// <summary>
        /// Binds only to a List&lt;SWCatalogToObject&gt;. The result is a new list, so adding items
        /// to it or removing them does not alter the source list.
        /// </summary>
        public static List<SWCatalogToObjectIOModel> ToSWCatalogToObjectIOModel(this List<SWCatalogToObject> entity)
        {
            // Keep this property list identical to the single-item ToSWCatalogToObjectIOModel. A
            // property added there but not here would be filled for single conversions and left at
            // its starting value for list conversions.
            return entity.Select(x => new SWCatalogToObjectIOModel()
            {
                SWCatalogToObjectID = x.SWCatalogToObjectID,
                SWCatalogID = x.SWCatalogID,
                RefType = x.RefType,
                RefID = x.RefID,
                IsSecondaryUse = x.IsSecondaryUse,
                IsCoveredByDataCenter = x.IsCoveredByDataCenter,
                IsCoveredByBundle = x.IsCoveredByBundle,
                SWLicensesID = x.SWLicensesID,
                SWLicenseMetricID = x.SWLicenseMetricID,
                ProductKey = x.ProductKey,
                LicenseNo = x.LicenseNo,
                Descr = x.Descr,
                ProductNo = x.ProductNo,
                Mapping = x.Mapping,
                InstalledAt = x.InstalledAt,
                LicQuantity = x.LicQuantity,
                LicAllocatedAt = x.LicAllocatedAt,
                LicRequirement = x.LicRequirement,
                DeterminationOfReq = x.DeterminationOfReq,
                ADTypeOfDetermination = x.ADTypeOfDetermination,
                ADGroupName = x.ADGroupName,
                ADguid = x.ADguid,
                ADDomain = x.ADDomain,
                ADLastDeterminationOfReq = x.ADLastDeterminationOfReq,
                SWCatalogAllocationByADID = x.SWCatalogAllocationByADID,
                SWCatalogAllocationADguid = x.SWCatalogAllocationADguid,
                ObjectHandoverProtocolID = x.ObjectHandoverProtocolID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Model-list to entity-list form for catalog-to-object links, picked when the receiver is
        /// a List&lt;SWCatalogToObjectIOModel&gt;.
        /// </summary>
        public static List<SWCatalogToObject> ToSWCatalogToObject(this List<SWCatalogToObjectIOModel> model)
        {
            // Uses the same inline property list as ToSWCatalogToObject. SWCatalogAllocationByADID
            // and SWCatalogAllocationADguid are passed through as a pair, with no check that they
            // agree.
            return model.Select(x => new SWCatalogToObject()
            {
                SWCatalogToObjectID = x.SWCatalogToObjectID,
                SWCatalogID = x.SWCatalogID,
                RefType = x.RefType,
                RefID = x.RefID,
                IsSecondaryUse = x.IsSecondaryUse,
                IsCoveredByDataCenter = x.IsCoveredByDataCenter,
                IsCoveredByBundle = x.IsCoveredByBundle,
                SWLicensesID = x.SWLicensesID,
                SWLicenseMetricID = x.SWLicenseMetricID,
                ProductKey = x.ProductKey,
                LicenseNo = x.LicenseNo,
                Descr = x.Descr,
                ProductNo = x.ProductNo,
                Mapping = x.Mapping,
                InstalledAt = x.InstalledAt,
                LicQuantity = x.LicQuantity,
                LicAllocatedAt = x.LicAllocatedAt,
                LicRequirement = x.LicRequirement,
                DeterminationOfReq = x.DeterminationOfReq,
                ADTypeOfDetermination = x.ADTypeOfDetermination,
                ADGroupName = x.ADGroupName,
                ADguid = x.ADguid,
                ADDomain = x.ADDomain,
                ADLastDeterminationOfReq = x.ADLastDeterminationOfReq,
                SWCatalogAllocationByADID = x.SWCatalogAllocationByADID,
                SWCatalogAllocationADguid = x.SWCatalogAllocationADguid,
                ObjectHandoverProtocolID = x.ObjectHandoverProtocolID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Converts SWCategory Entity to SWCategoryIOModel.
        /// </summary>
        /// <param name="entity">Input entity</param>
        public static SWCategoryIOModel ToSWCategoryIOModel(this SWCategory entity)
        {
            // Maps the category ID, name, description, color, last-update audit fields and
            // FCSSWCategoryID. Color is assigned as it stands, so whatever form the entity stores
            // reaches the model unchanged.
            return new SWCategoryIOModel()
            {
                SWCategoryID = entity.SWCategoryID,
                CategoryName = entity.CategoryName,
                Description = entity.Description,
                Color = entity.Color,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                FCSSWCategoryID = entity.FCSSWCategoryID,
            };
        }

        /// <summary>
        /// Converts SWCategoryIOModel to SWCategory Entity.
        /// </summary>
        /// <param name="model">Input model</param>
        public static SWCategory ToSWCategory(this SWCategoryIOModel model)
        {
            // Inverse of ToSWCategoryIOModel over the same properties. SWCategoryID is copied from
            // the model, so a model whose ID was never set yields an entity whose ID holds the
            // same value.
            return new SWCategory()
            {
                SWCategoryID = model.SWCategoryID,
                CategoryName = model.CategoryName,
                Description = model.Description,
                Color = model.Color,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                FCSSWCategoryID = model.FCSSWCategoryID,
            };
        }

        /// <summary>
        /// List overload for categories, selected when the receiver is a List&lt;SWCategory&gt;.
        /// </summary>
        public static List<SWCategoryIOModel> ToSWCategoryIOModel(this List<SWCategory> entity)
        {
            // Eager projection: ToList runs the mapping before returning. An exception from a null
            // element therefore surfaces inside this call, not later when the caller enumerates
            // the result.
            return entity.Select(x => new SWCategoryIOModel()
            {
                SWCategoryID = x.SWCategoryID,
                CategoryName = x.CategoryName,
                Description = x.Description,
                Color = x.Color,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                FCSSWCategoryID = x.FCSSWCategoryID,
            }).ToList();
        }

        /// <summary>
        /// List overload for the model-to-entity category direction, selected when the receiver is
        /// a List&lt;SWCategoryIOModel&gt;.
        /// </summary>
        public static List<SWCategory> ToSWCategory(this List<SWCategoryIOModel> model)
        {
            // Builds one SWCategory per model in input order, so an empty list gives an empty
            // list. Duplicate models produce separate entities with equal values.
            return model.Select(x => new SWCategory()
            {
                SWCategoryID = x.SWCategoryID,
                CategoryName = x.CategoryName,
                Description = x.Description,
                Color = x.Color,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                FCSSWCategoryID = x.FCSSWCategoryID,
            }).ToList();
        }

        /// <summary>
        /// Converts SWEnvironmentService Entity to SWEnvironmentServiceIOModel.
        /// </summary>
        /// <param name="entity">Input entity</param>
        public static SWEnvironmentServiceIOModel ToSWEnvironmentServiceIOModel(this SWEnvironmentService entity)
        {
            // Copies the service row: its own ID, DeviceID, and the caption, service name, path
            // name, service type and start account ID properties. It also copies StartMode,
            // ServiceStatus, ErrorControl, TagId and LastUpdate. Caption, name and path are
            // carried only as IDs, and no text is looked up. Unlike the catalog mappings, only
            // LastUpdate is copied, with no user audit fields.
            return new SWEnvironmentServiceIOModel()
            {
                SWEnvironmentServiceID = entity.SWEnvironmentServiceID,
                DeviceID = entity.DeviceID,
                SWEnvServiceCaptionID = entity.SWEnvServiceCaptionID,
                SWEnvServiceServiceNameID = entity.SWEnvServiceServiceNameID,
                SWEnvServicePathNameID = entity.SWEnvServicePathNameID,
                StartMode = entity.StartMode,
                ServiceStatus = entity.ServiceStatus,
                SWEnvServiceServiceTypeID = entity.SWEnvServiceServiceTypeID,
                ErrorControl = entity.ErrorControl,
                SWEnvServiceStartAccountNameID = entity.SWEnvServiceStartAccountNameID,
                TagId = entity.TagId,
                LastUpdate = entity.LastUpdate,
            };
        }

        /// <summary>
        /// Converts SWEnvironmentServiceIOModel to SWEnvironmentService Entity.
        /// </summary>
        /// <param name="model">Input model</param>
        public static SWEnvironmentService ToSWEnvironmentService(this SWEnvironmentServiceIOModel model)
        {
            // Reverses ToSWEnvironmentServiceIOModel over the same twelve properties. StartMode,
            // ServiceStatus and ErrorControl are assigned without validation, so any value the
            // model carries reaches the entity.
            return new SWEnvironmentService()
            {
                SWEnvironmentServiceID = model.SWEnvironmentServiceID,
                DeviceID = model.DeviceID,
                SWEnvServiceCaptionID = model.SWEnvServiceCaptionID,
                SWEnvServiceServiceNameID = model.SWEnvServiceServiceNameID,
                SWEnvServicePathNameID = model.SWEnvServicePathNameID,
                StartMode = model.StartMode,
                ServiceStatus = model.ServiceStatus,
                SWEnvServiceServiceTypeID = model.SWEnvServiceServiceTypeID,
                ErrorControl = model.ErrorControl,
                SWEnvServiceStartAccountNameID = model.SWEnvServiceStartAccountNameID,
                TagId = model.TagId,
                LastUpdate = model.LastUpdate,
            };
        }

        /// <summary>
        /// Selected when the receiver is a List&lt;SWEnvironmentService&gt;. An array of services
        /// must be turned into a List first.
        /// </summary>
        public static List<SWEnvironmentServiceIOModel> ToSWEnvironmentServiceIOModel(this List<SWEnvironmentService> entity)
        {
            // Repeats the single-item service mapping inline. For an input of five service rows,
            // the result is a new five-item list in the same order.
            return entity.Select(x => new SWEnvironmentServiceIOModel()
            {
                SWEnvironmentServiceID = x.SWEnvironmentServiceID,
                DeviceID = x.DeviceID,
                SWEnvServiceCaptionID = x.SWEnvServiceCaptionID,
                SWEnvServiceServiceNameID = x.SWEnvServiceServiceNameID,
                SWEnvServicePathNameID = x.SWEnvServicePathNameID,
                StartMode = x.StartMode,
                ServiceStatus = x.ServiceStatus,
                SWEnvServiceServiceTypeID = x.SWEnvServiceServiceTypeID,
                ErrorControl = x.ErrorControl,
                SWEnvServiceStartAccountNameID = x.SWEnvServiceStartAccountNameID,
                TagId = x.TagId,
                LastUpdate = x.LastUpdate,
            }).ToList();
        }

        /// <summary>
        /// List form of the model-to-entity service conversion; it returns a new list and writes
        /// nothing back to the input.
        /// </summary>
        public static List<SWEnvironmentService> ToSWEnvironmentService(this List<SWEnvironmentServiceIOModel> model)
        {
            // Keep this property list identical to ToSWEnvironmentService for one model. A field
            // missed here would be lost only for list conversions.
            return model.Select(x => new SWEnvironmentService()
            {
                SWEnvironmentServiceID = x.SWEnvironmentServiceID,
                DeviceID = x.DeviceID,
                SWEnvServiceCaptionID = x.SWEnvServiceCaptionID,
                SWEnvServiceServiceNameID = x.SWEnvServiceServiceNameID,
                SWEnvServicePathNameID = x.SWEnvServicePathNameID,
                StartMode = x.StartMode,
                ServiceStatus = x.ServiceStatus,
                SWEnvServiceServiceTypeID = x.SWEnvServiceServiceTypeID,
                ErrorControl = x.ErrorControl,
                SWEnvServiceStartAccountNameID = x.SWEnvServiceStartAccountNameID,
                TagId = x.TagId,
                LastUpdate = x.LastUpdate,
            }).ToList();
        }

        /// <summary>
        /// Converts SWEnvServiceCaption Entity to SWEnvServiceCaptionIOModel.
        /// </summary>
        /// <param name="entity">Input entity</param>
        public static SWEnvServiceCaptionIOModel ToSWEnvServiceCaptionIOModel(this SWEnvServiceCaption entity)
        {
            // The smallest mapping in the file: only the ID and the Caption text.
            // SWEnvironmentService rows carry a property with the same name,
            // SWEnvServiceCaptionID, so a service's caption ID can be compared with the ID
            // converted here.
            return new SWEnvServiceCaptionIOModel()
            {
                SWEnvServiceCaptionID = entity.SWEnvServiceCaptionID,
                Caption = entity.Caption,
            };
        }

        /// <summary>
        /// Converts SWEnvServiceCaptionIOModel to SWEnvServiceCaption Entity.
        /// </summary>
        /// <param name="model">Input model</param>
        public static SWEnvServiceCaption ToSWEnvServiceCaption(this SWEnvServiceCaptionIOModel model)
        {
            // Reverse of ToSWEnvServiceCaptionIOModel. Caption is assigned without trimming or
            // checks, so the entity gets exactly the text the model holds.
            return new SWEnvServiceCaption()
            {
                SWEnvServiceCaptionID = model.SWEnvServiceCaptionID,
                Caption = model.Caption,
            };
        }

        /// <summary>
        /// List form of the entity-to-model caption conversion, chosen when the receiver is a
        /// List&lt;SWEnvServiceCaption&gt;.
        /// </summary>
        public static List<SWEnvServiceCaptionIOModel> ToSWEnvServiceCaptionIOModel(this List<SWEnvServiceCaption> entity)
        {
            // Builds one model per caption, preserving order. For an input of two captions it
            // returns a new two-item list, and an empty input returns an empty list.
            return entity.Select(x => new SWEnvServiceCaptionIOModel()
            {
                SWEnvServiceCaptionID = x.SWEnvServiceCaptionID,
                Caption = x.Caption,
            }).ToList();
        }
    }
}
