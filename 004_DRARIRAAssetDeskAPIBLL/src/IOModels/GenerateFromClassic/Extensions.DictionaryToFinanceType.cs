/*
 * Converts between the persistence entities and their IO models for dictionary entries, disposed
 * objects, e-mail signatures, e-mail templates, employees and finance types, by copying each
 * listed property one-to-one into a freshly built object. Each region pairs extension methods for
 * the two directions, and most regions add list versions that project with LINQ Select and
 * materialize with ToList. The methods share no state and need no call order, since each reads
 * only its receiver and returns a new instance. The list versions repeat the property assignments
 * instead of calling the single-object methods, so both copies must be edited together to stay in
 * step.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        #region Dictionary

        /// <summary>
        /// Builds the IO model by plain assignment of eight properties, with no validation or
        /// transformation, so empty or null translations pass through unchanged. The receiver of an
        /// extension method is not null-checked here, so calling it on a null entity throws
        /// NullReferenceException at the first property read.
        /// </summary>
        public static DictionaryIOModel ToDictionaryIOModel(this Model.Entities.GenerateFromClassic.Dictionary entity)
        {
            // Any DictionaryIOModel property not named in this initializer keeps its type default
            // on the returned object, so adding a column means adding a line here, in ToDictionary
            // and in both list versions below.
            return new DictionaryIOModel()
            {
                DictionaryID = entity.DictionaryID,
                Tablename = entity.Tablename,
                Columnname = entity.Columnname,
                TranslationGerman = entity.TranslationGerman,
                TranslationEnglish = entity.TranslationEnglish,
                TranslationFrench = entity.TranslationFrench,
                TranslationPolish = entity.TranslationPolish,
                CanOverwrite = entity.CanOverwrite
            };
        }

        /// <summary>
        /// This is the reverse of ToDictionaryIOModel, copying the same eight properties.
        /// Round-tripping an entity through both methods gives an object with equal values for
        /// these properties, but it is a distinct instance, so reference comparisons with the
        /// original entity return false.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.Dictionary ToDictionary(this DictionaryIOModel model)
        {
            // The qualified name points at the entity type under Model.Entities rather than the IO
            // model. DictionaryID is taken from the model exactly as the caller set it, because
            // nothing in this method assigns, generates or checks a key.
            return new Model.Entities.GenerateFromClassic.Dictionary()
            {
                DictionaryID = model.DictionaryID,
                Tablename = model.Tablename,
                Columnname = model.Columnname,
                TranslationGerman = model.TranslationGerman,
                TranslationEnglish = model.TranslationEnglish,
                TranslationFrench = model.TranslationFrench,
                TranslationPolish = model.TranslationPolish,
                CanOverwrite = model.CanOverwrite
            };
        }

        /// <summary>
        /// C# overload resolution picks this method over the single-object one when the receiver is
        /// a List of entities, so both share the name. Select keeps source order: for example,
        /// three entities A, B, C give three IO models in the order A, B, C, and an empty list
        /// gives an empty list with Count 0.
        /// </summary>
        public static List<DictionaryIOModel> ToDictionaryIOModel(this List<Model.Entities.GenerateFromClassic.Dictionary> entity)
        {
            // ToList runs the projection at once, so the returned list is independent of the input
            // list and later additions to the input do not show up in it. A null list throws
            // ArgumentNullException from Select, and a null element throws NullReferenceException
            // inside the lambda during ToList. The same entity listed twice yields two separate IO
            // objects with equal values.
            return entity.Select(x => new DictionaryIOModel()
            {
                DictionaryID = x.DictionaryID,
                Tablename = x.Tablename,
                Columnname = x.Columnname,
                TranslationGerman = x.TranslationGerman,
                TranslationEnglish = x.TranslationEnglish,
                TranslationFrench = x.TranslationFrench,
                TranslationPolish = x.TranslationPolish,
                CanOverwrite = x.CanOverwrite
            }).ToList();
        }

        /// <summary>
        /// Converts a list of IO models back to entities in the same order and with the same count,
        /// following the same rules as ToDictionaryIOModel's list overload for empty, null and
        /// duplicate input.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.Dictionary> ToDictionary(this List<DictionaryIOModel> model)
        {
            // This lambda repeats the assignments of the single-object ToDictionary instead of
            // calling it, so a property added there has no effect on list conversions until it is
            // added here too.
            return model.Select(x => new Model.Entities.GenerateFromClassic.Dictionary()
            {
                DictionaryID = x.DictionaryID,
                Tablename = x.Tablename,
                Columnname = x.Columnname,
                TranslationGerman = x.TranslationGerman,
                TranslationEnglish = x.TranslationEnglish,
                TranslationFrench = x.TranslationFrench,
                TranslationPolish = x.TranslationPolish,
                CanOverwrite = x.CanOverwrite
            }).ToList();
        }

        #endregion Dictionary

        #region DisposedObjects

        /// <summary>
        /// Copies all forty-two listed fields of a disposed object into its IO model. Money and tax
        /// fields such as PurchasePrice, TaxRate, SumObjectBookCosts and SumObjectBookCostsWithTax
        /// are copied as stored and nothing is recalculated, so the sums here always equal the
        /// entity's stored sums.
        /// </summary>
        public static DisposedObjectsIOModel ToDisposedObjectsIOModel(this Model.Entities.GenerateFromClassic.DisposedObjects entity)
        {
            // FinanceTypeID and CompanyCodeID are carried as raw IDs, and no finance type or
            // company object is looked up or converted. The audit fields LastUpdate,
            // LastUpdateUser and LastUpdateLogOnUser are passed through rather than stamped with
            // the current time or user.
            return new DisposedObjectsIOModel()
            {
                DisposedObjectsID = entity.DisposedObjectsID,
                ObjectType = entity.ObjectType,
                InventoryNo = entity.InventoryNo,
                ObjectName = entity.ObjectName,
                Model = entity.Model,
                Manufacturer = entity.Manufacturer,
                Descr = entity.Descr,
                SerialNo = entity.SerialNo,
                SerialNoChassis = entity.SerialNoChassis,
                Vendor = entity.Vendor,
                LastLocation = entity.LastLocation,
                LastBuilding = entity.LastBuilding,
                LastFloor = entity.LastFloor,
                LastDepartment = entity.LastDepartment,
                LastRoom = entity.LastRoom,
                LastEmployee = entity.LastEmployee,
                LastUsage = entity.LastUsage,
                EmployeeDisposed = entity.EmployeeDisposed,
                ReceiptPrinted = entity.ReceiptPrinted,
                DisposalReason = entity.DisposalReason,
                PurchaseDate = entity.PurchaseDate,
                FinanceTypeID = entity.FinanceTypeID,
                PurchasePrice = entity.PurchasePrice,
                TaxRate = entity.TaxRate,
                DisposalDate = entity.DisposalDate,
                Consumer = entity.Consumer,
                SumObjectBookCosts = entity.SumObjectBookCosts,
                SumObjectBookCostsWithTax = entity.SumObjectBookCostsWithTax,
                AssetValue = entity.AssetValue,
                CommercialDescription = entity.CommercialDescription,
                CostCenter = entity.CostCenter,
                CompanyCodeID = entity.CompanyCodeID,
                CostUnit = entity.CostUnit,
                InvoiceDate = entity.InvoiceDate,
                InvoiceNo = entity.InvoiceNo,
                ExternalNo = entity.ExternalNo,
                AssetNo = entity.AssetNo,
                PurchaseProcessNumber = entity.PurchaseProcessNumber,
                PurchaseOrderNumber = entity.PurchaseOrderNumber,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                LastUpdate = entity.LastUpdate
            };
        }

        /// <summary>
        /// Rebuilds the entity from the IO model field by field. Changing TaxRate on the model
        /// before calling this does not change SumObjectBookCostsWithTax on the result, because
        /// each value is assigned independently and no arithmetic links them.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.DisposedObjects ToDisposedObjects(this DisposedObjectsIOModel model)
        {
            // Inside this initializer the left-hand Model names a property of the new
            // DisposedObjects object, not the Model namespace used in the type name, so the two do
            // not collide. DisposedObjectsID is copied unchecked, so a zero or reused ID reaches
            // the entity exactly as supplied.
            return new Model.Entities.GenerateFromClassic.DisposedObjects()
            {
                DisposedObjectsID = model.DisposedObjectsID,
                ObjectType = model.ObjectType,
                InventoryNo = model.InventoryNo,
                ObjectName = model.ObjectName,
                Model = model.Model,
                Manufacturer = model.Manufacturer,
                Descr = model.Descr,
                SerialNo = model.SerialNo,
                SerialNoChassis = model.SerialNoChassis,
                Vendor = model.Vendor,
                LastLocation = model.LastLocation,
                LastBuilding = model.LastBuilding,
                LastFloor = model.LastFloor,
                LastDepartment = model.LastDepartment,
                LastRoom = model.LastRoom,
                LastEmployee = model.LastEmployee,
                LastUsage = model.LastUsage,
                EmployeeDisposed = model.EmployeeDisposed,
                ReceiptPrinted = model.ReceiptPrinted,
                DisposalReason = model.DisposalReason,
                PurchaseDate = model.PurchaseDate,
                FinanceTypeID = model.FinanceTypeID,
                PurchasePrice = model.PurchasePrice,
                TaxRate = model.TaxRate,
                DisposalDate = model.DisposalDate,
                Consumer = model.Consumer,
                SumObjectBookCosts = model.SumObjectBookCosts,
                SumObjectBookCostsWithTax = model.SumObjectBookCostsWithTax,
                AssetValue = model.AssetValue,
                CommercialDescription = model.CommercialDescription,
                CostCenter = model.CostCenter,
                CompanyCodeID = model.CompanyCodeID,
                CostUnit = model.CostUnit,
                InvoiceDate = model.InvoiceDate,
                InvoiceNo = model.InvoiceNo,
                ExternalNo = model.ExternalNo,
                AssetNo = model.AssetNo,
                PurchaseProcessNumber = model.PurchaseProcessNumber,
                PurchaseOrderNumber = model.PurchaseOrderNumber,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                LastUpdate = model.LastUpdate
            };
        }

        /// <summary>
        /// The list overload from entity to IO model keeps order and count. For example, a list
        /// holding two disposed objects yields a two-element list whose first item carries the
        /// first entity's InventoryNo and SerialNo.
        /// </summary>
        public static List<DisposedObjectsIOModel> ToDisposedObjectsIOModel(this List<Model.Entities.GenerateFromClassic.DisposedObjects> entity)
        {
            // Because the assignments are repeated rather than delegated to
            // ToDisposedObjectsIOModel, a field added to the single-object method is silently left
            // at its default in list results until it is added here. A null element throws
            // NullReferenceException during ToList.
            return entity.Select(x => new DisposedObjectsIOModel()
            {
                DisposedObjectsID = x.DisposedObjectsID,
                ObjectType = x.ObjectType,
                InventoryNo = x.InventoryNo,
                ObjectName = x.ObjectName,
                Model = x.Model,
                Manufacturer = x.Manufacturer,
                Descr = x.Descr,
                SerialNo = x.SerialNo,
                SerialNoChassis = x.SerialNoChassis,
                Vendor = x.Vendor,
                LastLocation = x.LastLocation,
                LastBuilding = x.LastBuilding,
                LastFloor = x.LastFloor,
                LastDepartment = x.LastDepartment,
                LastRoom = x.LastRoom,
                LastEmployee = x.LastEmployee,
                LastUsage = x.LastUsage,
                EmployeeDisposed = x.EmployeeDisposed,
                ReceiptPrinted = x.ReceiptPrinted,
                DisposalReason = x.DisposalReason,
                PurchaseDate = x.PurchaseDate,
                FinanceTypeID = x.FinanceTypeID,
                PurchasePrice = x.PurchasePrice,
                TaxRate = x.TaxRate,
                DisposalDate = x.DisposalDate,
                Consumer = x.Consumer,
                SumObjectBookCosts = x.SumObjectBookCosts,
                SumObjectBookCostsWithTax = x.SumObjectBookCostsWithTax,
                AssetValue = x.AssetValue,
                CommercialDescription = x.CommercialDescription,
                CostCenter = x.CostCenter,
                CompanyCodeID = x.CompanyCodeID,
                CostUnit = x.CostUnit,
                InvoiceDate = x.InvoiceDate,
                InvoiceNo = x.InvoiceNo,
                ExternalNo = x.ExternalNo,
                AssetNo = x.AssetNo,
                PurchaseProcessNumber = x.PurchaseProcessNumber,
                PurchaseOrderNumber = x.PurchaseOrderNumber,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                LastUpdate = x.LastUpdate
            }).ToList();
        }

        /// <summary>
        /// Maps IO models back to entities one per item and in order, and an empty input gives an
        /// empty list.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.DisposedObjects> ToDisposedObjects(this List<DisposedObjectsIOModel> model)
        {
            // This list must name the same forty-two properties as the single-object
            // ToDisposedObjects, otherwise batch and single conversions produce entities that
            // differ in which fields are filled.
            return model.Select(x => new Model.Entities.GenerateFromClassic.DisposedObjects()
            {
                DisposedObjectsID = x.DisposedObjectsID,
                ObjectType = x.ObjectType,
                InventoryNo = x.InventoryNo,
                ObjectName = x.ObjectName,
                Model = x.Model,
                Manufacturer = x.Manufacturer,
                Descr = x.Descr,
                SerialNo = x.SerialNo,
                SerialNoChassis = x.SerialNoChassis,
                Vendor = x.Vendor,
                LastLocation = x.LastLocation,
                LastBuilding = x.LastBuilding,
                LastFloor = x.LastFloor,
                LastDepartment = x.LastDepartment,
                LastRoom = x.LastRoom,
                LastEmployee = x.LastEmployee,
                LastUsage = x.LastUsage,
                EmployeeDisposed = x.EmployeeDisposed,
                ReceiptPrinted = x.ReceiptPrinted,
                DisposalReason = x.DisposalReason,
                PurchaseDate = x.PurchaseDate,
                FinanceTypeID = x.FinanceTypeID,
                PurchasePrice = x.PurchasePrice,
                TaxRate = x.TaxRate,
                DisposalDate = x.DisposalDate,
                Consumer = x.Consumer,
                SumObjectBookCosts = x.SumObjectBookCosts,
                SumObjectBookCostsWithTax = x.SumObjectBookCostsWithTax,
                AssetValue = x.AssetValue,
                CommercialDescription = x.CommercialDescription,
                CostCenter = x.CostCenter,
                CompanyCodeID = x.CompanyCodeID,
                CostUnit = x.CostUnit,
                InvoiceDate = x.InvoiceDate,
                InvoiceNo = x.InvoiceNo,
                ExternalNo = x.ExternalNo,
                AssetNo = x.AssetNo,
                PurchaseProcessNumber = x.PurchaseProcessNumber,
                PurchaseOrderNumber = x.PurchaseOrderNumber,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                LastUpdate = x.LastUpdate
            }).ToList();
        }

        #endregion DisposedObjects

        #region EmailSignature

        /// <summary>
        /// Copies the ten e-mail signature properties into a new IO model. The Signature content is
        /// assigned as-is, with no formatting, trimming or encoding applied.
        /// </summary>
        public static EmailSignatureIOModel ToEmailSignatureIOModel(this Model.Entities.GenerateFromClassic.EmailSignature entity)
        {
            // IsDefault and IsActive are copied per object. This method looks at one signature at
            // a time and never compares items, so it neither sets nor clears the default flag on
            // other signatures.
            return new EmailSignatureIOModel()
            {
                EmailSignatureID = entity.EmailSignatureID,
                SignatureName = entity.SignatureName,
                Description = entity.Description,
                Signature = entity.Signature,
                IsDefault = entity.IsDefault,
                IsActive = entity.IsActive,
                CreateDate = entity.CreateDate,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Rebuilds the signature entity from the IO model. CreateDate comes from the model as
        /// given, so a caller that leaves it unset produces an entity carrying the property type's
        /// default value.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.EmailSignature ToEmailSignature(this EmailSignatureIOModel model)
        {
            // EmailSignatureID is assigned from the model, so the entity's key is whatever the
            // caller supplied, and no new ID is generated here.
            return new Model.Entities.GenerateFromClassic.EmailSignature()
            {
                EmailSignatureID = model.EmailSignatureID,
                SignatureName = model.SignatureName,
                Description = model.Description,
                Signature = model.Signature,
                IsDefault = model.IsDefault,
                IsActive = model.IsActive,
                CreateDate = model.CreateDate,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Converts a list of signature entities into IO models with the same order and count. A
        /// null list makes Select throw ArgumentNullException, and an empty list returns an empty
        /// list.
        /// </summary>
        public static List<EmailSignatureIOModel> ToEmailSignatureIOModel(this List<Model.Entities.GenerateFromClassic.EmailSignature> entity)
        {
            // ToList materializes the results immediately, so enumerating the returned list twice
            // does not rerun the projection or create new IO objects.
            return entity.Select(x => new EmailSignatureIOModel()
            {
                EmailSignatureID = x.EmailSignatureID,
                SignatureName = x.SignatureName,
                Description = x.Description,
                Signature = x.Signature,
                IsDefault = x.IsDefault,
                IsActive = x.IsActive,
                CreateDate = x.CreateDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Converts signature IO models back to entities one-to-one, keeping the input order.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.EmailSignature> ToEmailSignature(this List<EmailSignatureIOModel> model)
        {
            // This repeats the ten assignments of the single-object ToEmailSignature, so both must
            // be changed together when a property is added or renamed.
            return model.Select(x => new Model.Entities.GenerateFromClassic.EmailSignature()
            {
                EmailSignatureID = x.EmailSignatureID,
                SignatureName = x.SignatureName,
                Description = x.Description,
                Signature = x.Signature,
                IsDefault = x.IsDefault,
                IsActive = x.IsActive,
                CreateDate = x.CreateDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        #endregion EmailSignature

        #region EmailTemplate

        /// <summary>
        /// Copies the seventeen template properties into an IO model. EmailTemplateTypeID and
        /// EmailSignatureID are copied as raw IDs, and the linked type and signature are neither
        /// loaded nor converted.
        /// </summary>
        public static EmailTemplateIOModel ToEmailTemplateIOModel(this Model.Entities.GenerateFromClassic.EmailTemplate entity)
        {
            // EmailSubject and EmailContent are copied verbatim together with
            // EmailContentFormatType. No placeholders are filled in and the content is not
            // converted between formats here, so the IO model holds the stored template text.
            return new EmailTemplateIOModel()
            {
                EmailTemplateID = entity.EmailTemplateID,
                EmailTemplateTypeID = entity.EmailTemplateTypeID,
                EmailSignatureID = entity.EmailSignatureID,
                TemplateName = entity.TemplateName,
                Description = entity.Description,
                IsDefault = entity.IsDefault,
                IsActive = entity.IsActive,
                IsSystem = entity.IsSystem,
                EmailSender = entity.EmailSender,
                EmailCC = entity.EmailCC,
                EmailSubject = entity.EmailSubject,
                EmailContent = entity.EmailContent,
                EmailContentFormatType = entity.EmailContentFormatType,
                CreateDate = entity.CreateDate,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Rebuilds the template entity from the IO model. IsSystem is taken from the model like
        /// any other flag, because this method does not keep the entity's existing value or protect
        /// it from change.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.EmailTemplate ToEmailTemplate(this EmailTemplateIOModel model)
        {
            // EmailSender and EmailCC are copied as plain values without address parsing or
            // splitting, so a CC value listing several addresses arrives as the single value the
            // model held.
            return new Model.Entities.GenerateFromClassic.EmailTemplate()
            {
                EmailTemplateID = model.EmailTemplateID,
                EmailTemplateTypeID = model.EmailTemplateTypeID,
                EmailSignatureID = model.EmailSignatureID,
                TemplateName = model.TemplateName,
                Description = model.Description,
                IsDefault = model.IsDefault,
                IsActive = model.IsActive,
                IsSystem = model.IsSystem,
                EmailSender = model.EmailSender,
                EmailCC = model.EmailCC,
                EmailSubject = model.EmailSubject,
                EmailContent = model.EmailContent,
                EmailContentFormatType = model.EmailContentFormatType,
                CreateDate = model.CreateDate,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Converts a list of template entities into IO models in the same order. If the same
        /// entity occurs twice in the input, the result holds two separate IO objects with
        /// identical values.
        /// </summary>
        public static List<EmailTemplateIOModel> ToEmailTemplateIOModel(this List<Model.Entities.GenerateFromClassic.EmailTemplate> entity)
        {
            // A null element in the list throws NullReferenceException while ToList runs, and
            // elements already projected up to that point are discarded with the partial list.
            return entity.Select(x => new EmailTemplateIOModel()
            {
                EmailTemplateID = x.EmailTemplateID,
                EmailTemplateTypeID = x.EmailTemplateTypeID,
                EmailSignatureID = x.EmailSignatureID,
                TemplateName = x.TemplateName,
                Description = x.Description,
                IsDefault = x.IsDefault,
                IsActive = x.IsActive,
                IsSystem = x.IsSystem,
                EmailSender = x.EmailSender,
                EmailCC = x.EmailCC,
                EmailSubject = x.EmailSubject,
                EmailContent = x.EmailContent,
                EmailContentFormatType = x.EmailContentFormatType,
                CreateDate = x.CreateDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Converts template IO models back to entities one per item and keeps the input order.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.EmailTemplate> ToEmailTemplate(this List<EmailTemplateIOModel> model)
        {
            // These assignments must mirror the single-object ToEmailTemplate. A property present
            // there but missing here leaves that property at its default for every entity produced
            // from a list.
            return model.Select(x => new Model.Entities.GenerateFromClassic.EmailTemplate()
            {
                EmailTemplateID = x.EmailTemplateID,
                EmailTemplateTypeID = x.EmailTemplateTypeID,
                EmailSignatureID = x.EmailSignatureID,
                TemplateName = x.TemplateName,
                Description = x.Description,
                IsDefault = x.IsDefault,
                IsActive = x.IsActive,
                IsSystem = x.IsSystem,
                EmailSender = x.EmailSender,
                EmailCC = x.EmailCC,
                EmailSubject = x.EmailSubject,
                EmailContent = x.EmailContent,
                EmailContentFormatType = x.EmailContentFormatType,
                CreateDate = x.CreateDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        #endregion EmailTemplate

        #region Employee

        /// <summary>
        /// Copies forty-three employee properties into an IO model. The location chain CostCenterID
        /// through LocationID, along with BudgetID and ServiceTypeID, is copied as raw IDs, so no
        /// room, department or building object is resolved or checked against another.
        /// </summary>
        public static EmployeeIOModel ToEmployeeIOModel(this Model.Entities.GenerateFromClassic.Employee entity)
        {
            // DateIn and DateOut are copied independently, so no check ensures that DateOut
            // follows DateIn. AD fields such as ADguid, ADDomain, IsADDeactivated and
            // LastUpdateADL, as well as Option1 to Option6, pass through unchanged.
            return new EmployeeIOModel()
            {
                EmployeeID = entity.EmployeeID,
                CostCenterID = entity.CostCenterID,
                BudgetID = entity.BudgetID,
                RoomID = entity.RoomID,
                DepartmentID = entity.DepartmentID,
                FloorID = entity.FloorID,
                BuildingID = entity.BuildingID,
                LocationID = entity.LocationID,
                ServiceTypeID = entity.ServiceTypeID,
                Name = entity.Name,
                Prename = entity.Prename,
                UserName = entity.UserName,
                Company = entity.Company,
                Phone = entity.Phone,
                Fax = entity.Fax,
                Mobile = entity.Mobile,
                Email = entity.Email,
                Remark = entity.Remark,
                DateIn = entity.DateIn,
                DateOut = entity.DateOut,
                Personalnumber = entity.Personalnumber,
                SuperPurchaser = entity.SuperPurchaser,
                Notice = entity.Notice,
                EmailSignature = entity.EmailSignature,
                IsCreateEmployeeInTree = entity.IsCreateEmployeeInTree,
                ADguid = entity.ADguid,
                ADDomain = entity.ADDomain,
                IsADDeactivated = entity.IsADDeactivated,
                LastUpdateADL = entity.LastUpdateADL,
                ProxyPassword = entity.ProxyPassword,
                PostBoxSize = entity.PostBoxSize,
                Token = entity.Token,
                PIN = entity.PIN,
                Option1 = entity.Option1,
                Option2 = entity.Option2,
                Option3 = entity.Option3,
                Option4 = entity.Option4,
                Option5 = entity.Option5,
                Option6 = entity.Option6,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                IsSystem = entity.IsSystem,
            };
        }

        /// <summary>
        /// Rebuilds the employee entity from the IO model with the same forty-three properties.
        /// Because every field, including IsSystem and the AD fields, comes from the model, the
        /// entity reflects exactly what the caller sent.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.Employee ToEmployee(this EmployeeIOModel model)
        {
            // EmployeeID is copied as given, and nothing here generates an ID or checks for a
            // duplicate user name or personal number.
            return new Model.Entities.GenerateFromClassic.Employee()
            {
                EmployeeID = model.EmployeeID,
                CostCenterID = model.CostCenterID,
                BudgetID = model.BudgetID,
                RoomID = model.RoomID,
                DepartmentID = model.DepartmentID,
                FloorID = model.FloorID,
                BuildingID = model.BuildingID,
                LocationID = model.LocationID,
                ServiceTypeID = model.ServiceTypeID,
                Name = model.Name,
                Prename = model.Prename,
                UserName = model.UserName,
                Company = model.Company,
                Phone = model.Phone,
                Fax = model.Fax,
                Mobile = model.Mobile,
                Email = model.Email,
                Remark = model.Remark,
                DateIn = model.DateIn,
                DateOut = model.DateOut,
                Personalnumber = model.Personalnumber,
                SuperPurchaser = model.SuperPurchaser,
                Notice = model.Notice,
                EmailSignature = model.EmailSignature,
                IsCreateEmployeeInTree = model.IsCreateEmployeeInTree,
                ADguid = model.ADguid,
                ADDomain = model.ADDomain,
                IsADDeactivated = model.IsADDeactivated,
                LastUpdateADL = model.LastUpdateADL,
                ProxyPassword = model.ProxyPassword,
                PostBoxSize = model.PostBoxSize,
                Token = model.Token,
                PIN = model.PIN,
                Option1 = model.Option1,
                Option2 = model.Option2,
                Option3 = model.Option3,
                Option4 = model.Option4,
                Option5 = model.Option5,
                Option6 = model.Option6,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                IsSystem = model.IsSystem
            };
        }

        /// <summary>
        /// Converts a list of employee entities into IO models, one per item in order. For example,
        /// an input of two employees with EmployeeID 7 and 9 gives IO models with EmployeeID 7 and
        /// 9 in that order.
        /// </summary>
        public static List<EmployeeIOModel> ToEmployeeIOModel(this List<Model.Entities.GenerateFromClassic.Employee> entity)
        {
            // This repeats the single-object initializer, including its trailing comma, which C#
            // allows. Any employee property added later has to be added here as well as in
            // ToEmployeeIOModel.
            return entity.Select(x => new EmployeeIOModel()
            {
                EmployeeID = x.EmployeeID,
                CostCenterID = x.CostCenterID,
                BudgetID = x.BudgetID,
                RoomID = x.RoomID,
                DepartmentID = x.DepartmentID,
                FloorID = x.FloorID,
                BuildingID = x.BuildingID,
                LocationID = x.LocationID,
                ServiceTypeID = x.ServiceTypeID,
                Name = x.Name,
                Prename = x.Prename,
                UserName = x.UserName,
                Company = x.Company,
                Phone = x.Phone,
                Fax = x.Fax,
                Mobile = x.Mobile,
                Email = x.Email,
                Remark = x.Remark,
                DateIn = x.DateIn,
                DateOut = x.DateOut,
                Personalnumber = x.Personalnumber,
                SuperPurchaser = x.SuperPurchaser,
                Notice = x.Notice,
                EmailSignature = x.EmailSignature,
                IsCreateEmployeeInTree = x.IsCreateEmployeeInTree,
                ADguid = x.ADguid,
                ADDomain = x.ADDomain,
                IsADDeactivated = x.IsADDeactivated,
                LastUpdateADL = x.LastUpdateADL,
                ProxyPassword = x.ProxyPassword,
                PostBoxSize = x.PostBoxSize,
                Token = x.Token,
                PIN = x.PIN,
                Option1 = x.Option1,
                Option2 = x.Option2,
                Option3 = x.Option3,
                Option4 = x.Option4,
                Option5 = x.Option5,
                Option6 = x.Option6,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                IsSystem = x.IsSystem,
            }).ToList();
        }

        /// <summary>
        /// Converts employee IO models back into entities and keeps the order and count, so an
        /// empty list gives an empty list.
        /// </summary>
        public static List<Model.Entities.GenerateFromClassic.Employee> ToEmployee(this List<EmployeeIOModel> model)
        {
            // A null list throws ArgumentNullException from Select, and a null item throws
            // NullReferenceException while ToList enumerates.
            return model.Select(x => new Model.Entities.GenerateFromClassic.Employee()
            {
                EmployeeID = x.EmployeeID,
                CostCenterID = x.CostCenterID,
                BudgetID = x.BudgetID,
                RoomID = x.RoomID,
                DepartmentID = x.DepartmentID,
                FloorID = x.FloorID,
                BuildingID = x.BuildingID,
                LocationID = x.LocationID,
                ServiceTypeID = x.ServiceTypeID,
                Name = x.Name,
                Prename = x.Prename,
                UserName = x.UserName,
                Company = x.Company,
                Phone = x.Phone,
                Fax = x.Fax,
                Mobile = x.Mobile,
                Email = x.Email,
                Remark = x.Remark,
                DateIn = x.DateIn,
                DateOut = x.DateOut,
                Personalnumber = x.Personalnumber,
                SuperPurchaser = x.SuperPurchaser,
                Notice = x.Notice,
                EmailSignature = x.EmailSignature,
                IsCreateEmployeeInTree = x.IsCreateEmployeeInTree,
                ADguid = x.ADguid,
                ADDomain = x.ADDomain,
                IsADDeactivated = x.IsADDeactivated,
                LastUpdateADL = x.LastUpdateADL,
                ProxyPassword = x.ProxyPassword,
                PostBoxSize = x.PostBoxSize,
                Token = x.Token,
                PIN = x.PIN,
                Option1 = x.Option1,
                Option2 = x.Option2,
                Option3 = x.Option3,
                Option4 = x.Option4,
                Option5 = x.Option5,
                Option6 = x.Option6,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                IsSystem = x.IsSystem
            }).ToList();
        }

        #endregion Employee

        #region FinanceType

        /// <summary>
        /// Copies the five finance type properties into a new IO model: the ID, the name and three
        /// audit fields, each assigned directly.
        /// </summary>
        public static FinanceTypeIOModel ToFinanceTypeIOModel(this Model.Entities.GenerateFromClassic.FinanceType entity)
        {
            // FinanceTypeID here is the same key that DisposedObjects carries in its own
            // FinanceTypeID, but this method works only on the finance type record itself.
            return new FinanceTypeIOModel()
            {
                FinanceTypeID = entity.FinanceTypeID,
                FinanceTypeName = entity.FinanceTypeName,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Rebuilds the finance type entity from the IO model. FinanceTypeName is copied without
        /// trimming, so surrounding whitespace reaches the entity unchanged.
        /// </summary>
        public static Model.Entities.GenerateFromClassic.FinanceType ToFinanceType(this FinanceTypeIOModel model)
        {
            // The audit fields come from the model as given, so LastUpdate is not refreshed to the
            // current time by this conversion.
            return new Model.Entities.GenerateFromClassic.FinanceType()
            {
                FinanceTypeID = model.FinanceTypeID,
                FinanceTypeName = model.FinanceTypeName,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Converts a list of finance type entities into IO models in input order. This region has
        /// this list overload only from entity to IO model.
        /// </summary>
        public static List<FinanceTypeIOModel> ToFinanceTypeIOModel(this List<Model.Entities.GenerateFromClassic.FinanceType> entity)
        {
            // The projection runs once in ToList, so the returned list is a new List instance that
            // the caller may modify without affecting the input list.
            return entity.Select(x => new FinanceTypeIOModel()
            {
                FinanceTypeID = x.FinanceTypeID,
                FinanceTypeName = x.FinanceTypeName,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        #endregion FinanceType
    }
}
