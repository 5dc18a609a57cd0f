/*
 * Converts records between entity types and their IOModel counterparts: sale taxes, saved emails
 * and their attachments, saved files, photos, photo links, protocols, semaphores and service
 * types. Each method builds a new target object with an object initializer and copies the named
 * properties one to one, with no lookups, validation or computed values. Where a single-object
 * method and a list method share a name, the compiler picks one by the receiver's static type, so
 * a List<T> binds to the list overload. For pairs mapped in both directions, a round trip returns
 * the same values for every listed property.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Turns a list of sale tax IO models into entities. Select keeps source order and ToList
        /// runs the projection at once, so the result has as many items as the input. An empty list
        /// gives an empty list, and a null list throws ArgumentNullException from Select. A null
        /// element throws a NullReferenceException when the lambda reads its properties.
        /// </summary>
        public static List<SaleTax> ToSaleTax(this List<SaleTaxIOModel> model)
        {
            // ValidFrom and ValidTo are copied as they stand, and nothing checks that the range is
            // ordered or that periods for one CountryID and TaxKey don't overlap. TaxPercent is
            // not rescaled, so a value of 19 arrives as 19.
            return model.Select(x => new SaleTax
            {
                SaleTaxID = x.SaleTaxID,
                CountryID = x.CountryID,
                TaxKey = x.TaxKey,
                TaxPercent = x.TaxPercent,
                ValidFrom = x.ValidFrom,
                ValidTo = x.ValidTo
            }).ToList();
        }


        /// <summary>
        /// Maps a single attachment entity to an IO model. There is no null guard, so a null entity
        /// throws a NullReferenceException on the first property read.
        /// </summary>
        public static SavedEmailAttachmentIOModel ToSavedEmailAttachmentIOModel(this SavedEmailAttachment entity)
        {
            // JPEGFile is assigned directly. If its type is a reference type, the IO model and the
            // entity share one instance, so changing its contents through one shows through the
            // other. SavedEmailID is carried as a plain key, and the parent email is not loaded or
            // mapped here.
            return new SavedEmailAttachmentIOModel
            {

                SavedEmailAttachmentID = entity.SavedEmailAttachmentID,
                SavedEmailID = entity.SavedEmailID,
                JPEGFile = entity.JPEGFile,
                FileName = entity.FileName,
                FilePathName = entity.FilePathName,
            };
        }

        /// <summary>
        /// Reverses the single attachment mapping. Only the five listed properties are set, and any
        /// other property the entity type has keeps its type's default value.
        /// </summary>
        public static SavedEmailAttachment ToSavedEmailAttachment(this SavedEmailAttachmentIOModel model)
        {
            return new SavedEmailAttachment
            {

                SavedEmailAttachmentID = model.SavedEmailAttachmentID,
                SavedEmailID = model.SavedEmailID,
                JPEGFile = model.JPEGFile,
                FileName = model.FileName,
                FilePathName = model.FilePathName
            };
        }

        /// <summary>
        /// List form of the attachment conversion. For a list of three attachments it returns a new
        /// list of three IO models, with element i made from source element i. Adding items to or
        /// removing them from the result later does not touch the source list.
        /// </summary>
        public static List<SavedEmailAttachmentIOModel> ToSavedEmailAttachmentIOModel(this List<SavedEmailAttachment> entity)
        {
            return entity.Select(x => new SavedEmailAttachmentIOModel
            {
                SavedEmailAttachmentID = x.SavedEmailAttachmentID,
                SavedEmailID = x.SavedEmailID,
                JPEGFile = x.JPEGFile,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
            }).ToList();
        }

        /// <summary>
        /// List form from IO models back to attachment entities. It follows the same ordering and
        /// empty-list rules as the other list methods. A null list fails in Select, and a null
        /// element fails inside the lambda while ToList enumerates.
        /// </summary>
        public static List<SavedEmailAttachment> ToSavedEmailAttachment(this List<SavedEmailAttachmentIOModel> model)
        {
            return model.Select(x => new SavedEmailAttachment
            {
                SavedEmailAttachmentID = x.SavedEmailAttachmentID,
                SavedEmailID = x.SavedEmailID,
                JPEGFile = x.JPEGFile,
                FileName = x.FileName,
                FilePathName = x.FilePathName
            }).ToList();
        }

        /// <summary>
        /// Maps a saved email entity to an IO model. Addresses, subject, content and signature are
        /// copied as whole values, with no splitting or trimming of EmailTo or EmailCC. Attachments
        /// are not part of this copy; they go through the attachment methods and are tied back by
        /// SavedEmailID.
        /// </summary>
        public static SavedEmailIOModel ToSavedEmailIOModel(this SavedEmail entity)
        {
            // LastUpdate, LastUpdateUser and LastUpdateLogOnUser are carried over unchanged. The
            // mapping does not stamp the current time or user, so a caller that needs fresh audit
            // values must set them on the result.
            return new SavedEmailIOModel
            {

                SavedEmailID = entity.SavedEmailID,
                EmailFrom = entity.EmailFrom,
                EmailTo = entity.EmailTo,
                EmailCC = entity.EmailCC,
                EmailSubject = entity.EmailSubject,
                EmailContent = entity.EmailContent,
                EmailSignature = entity.EmailSignature,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Maps an IO model back to an email entity. The audit properties are copied from the
        /// model, so whatever the model holds in them ends up on the entity unless the caller
        /// overwrites them afterwards.
        /// </summary>
        public static SavedEmail ToSavedEmail(this SavedEmailIOModel model)
        {
            return new SavedEmail
            {

                SavedEmailID = model.SavedEmailID,
                EmailFrom = model.EmailFrom,
                EmailTo = model.EmailTo,
                EmailCC = model.EmailCC,
                EmailSubject = model.EmailSubject,
                EmailContent = model.EmailContent,
                EmailSignature = model.EmailSignature,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// List form of the email conversion. Each element goes through the same field copy as the
        /// single-object method, and ToList builds the result at once.
        /// </summary>
        public static List<SavedEmailIOModel> ToSavedEmailIOModel(this List<SavedEmail> entity)
        {
            return entity.Select(x => new SavedEmailIOModel
            {
                SavedEmailID = x.SavedEmailID,
                EmailFrom = x.EmailFrom,
                EmailTo = x.EmailTo,
                EmailCC = x.EmailCC,
                EmailSubject = x.EmailSubject,
                EmailContent = x.EmailContent,
                EmailSignature = x.EmailSignature,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// List form back to email entities. Duplicate SavedEmailID values in the input stay as
        /// separate entries; nothing here merges or rejects them.
        /// </summary>
        public static List<SavedEmail> ToSavedEmail(this List<SavedEmailIOModel> model)
        {
            return model.Select(x => new SavedEmail
            {
                SavedEmailID = x.SavedEmailID,
                EmailFrom = x.EmailFrom,
                EmailTo = x.EmailTo,
                EmailCC = x.EmailCC,
                EmailSubject = x.EmailSubject,
                EmailContent = x.EmailContent,
                EmailSignature = x.EmailSignature,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Maps a saved file entity to an IO model. ParentSavedFileID is copied as a key only, so
        /// the parent file is neither loaded nor mapped and no tree of files is walked. RefType and
        /// RefID pass through together as they stand, with no check that they point at an existing
        /// record.
        /// </summary>
        public static SavedFileIOModel ToSavedFileIOModel(this SavedFile entity)
        {
            // Costs and DocumentDate are copied without conversion. IsAttachment, ToKomXwork,
            // KomXworkCategoryID and KomXworkDocID also move over as plain values, so a flag and
            // its related IDs stay exactly as consistent or inconsistent as they were in the
            // source.
            return new SavedFileIOModel
            {

                SavedFileID = entity.SavedFileID,
                ParentSavedFileID = entity.ParentSavedFileID,
                FileExtension = entity.FileExtension,
                FileName = entity.FileName,
                FilePathName = entity.FilePathName,
                Description = entity.Description,
                RefType = entity.RefType,
                RefID = entity.RefID,
                IsAttachment = entity.IsAttachment,
                TypeOfDocument = entity.TypeOfDocument,
                DocumentDate = entity.DocumentDate,
                Costs = entity.Costs,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                ToKomXwork = entity.ToKomXwork,
                KomXworkCategoryID = entity.KomXworkCategoryID,
                KomXworkDocID = entity.KomXworkDocID
            };
        }

        /// <summary>
        /// Maps an IO model back to a saved file entity, pairing the same eighteen properties. A
        /// property added to one type must also be added here and in the three sibling methods, or
        /// it silently stays at its default after a conversion.
        /// </summary>
        public static SavedFile ToSavedFile(this SavedFileIOModel model)
        {
            return new SavedFile
            {

                SavedFileID = model.SavedFileID,
                ParentSavedFileID = model.ParentSavedFileID,
                FileExtension = model.FileExtension,
                FileName = model.FileName,
                FilePathName = model.FilePathName,
                Description = model.Description,
                RefType = model.RefType,
                RefID = model.RefID,
                IsAttachment = model.IsAttachment,
                TypeOfDocument = model.TypeOfDocument,
                DocumentDate = model.DocumentDate,
                Costs = model.Costs,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                ToKomXwork = model.ToKomXwork,
                KomXworkCategoryID = model.KomXworkCategoryID,
                KomXworkDocID = model.KomXworkDocID
            };
        }

        /// <summary>
        /// List form for saved files. When a file and its parent are both in the list, they are
        /// converted independently. The child's ParentSavedFileID still holds the key value, not a
        /// reference to the converted parent.
        /// </summary>
        public static List<SavedFileIOModel> ToSavedFileIOModel(this List<SavedFile> entity)
        {
            return entity.Select(x => new SavedFileIOModel
            {
                SavedFileID = x.SavedFileID,
                ParentSavedFileID = x.ParentSavedFileID,
                FileExtension = x.FileExtension,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
                Description = x.Description,
                RefType = x.RefType,
                RefID = x.RefID,
                IsAttachment = x.IsAttachment,
                TypeOfDocument = x.TypeOfDocument,
                DocumentDate = x.DocumentDate,
                Costs = x.Costs,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                ToKomXwork = x.ToKomXwork,
                KomXworkCategoryID = x.KomXworkCategoryID,
                KomXworkDocID = x.KomXworkDocID
            }).ToList();
        }

        /// <summary>
        /// List form back to saved file entities. Output order matches input order, and an empty
        /// input list gives an empty result rather than null.
        /// </summary>
        public static List<SavedFile> ToSavedFile(this List<SavedFileIOModel> model)
        {
            return model.Select(x => new SavedFile
            {
                SavedFileID = x.SavedFileID,
                ParentSavedFileID = x.ParentSavedFileID,
                FileExtension = x.FileExtension,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
                Description = x.Description,
                RefType = x.RefType,
                RefID = x.RefID,
                IsAttachment = x.IsAttachment,
                TypeOfDocument = x.TypeOfDocument,
                DocumentDate = x.DocumentDate,
                Costs = x.Costs,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                ToKomXwork = x.ToKomXwork,
                KomXworkCategoryID = x.KomXworkCategoryID,
                KomXworkDocID = x.KomXworkDocID
            }).ToList();
        }

        /// <summary>
        /// Maps a saved photo entity to an IO model. IsDeleted is copied, not acted on, so a
        /// deleted photo still produces an IO model and any filtering is left to the caller.
        /// </summary>
        public static SavedPhotoIOModel ToSavedPhotoIOModel(this SavedPhoto entity)
        {
            // IsShowAsMainPicture is copied for each photo, with no check that only one photo per
            // RefType and RefID has it set.
            return new SavedPhotoIOModel
            {

                SavedPhotoID = entity.SavedPhotoID,
                FileName = entity.FileName,
                FilePathName = entity.FilePathName,
                RefType = entity.RefType,
                RefID = entity.RefID,
                IsShowAsMainPicture = entity.IsShowAsMainPicture,
                IsDeleted = entity.IsDeleted,
                SortNo = entity.SortNo,
                Description = entity.Description,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Maps an IO model back to a photo entity. SortNo, the flags and the audit values are
        /// taken from the model as they are.
        /// </summary>
        public static SavedPhoto ToSavedPhoto(this SavedPhotoIOModel model)
        {
            return new SavedPhoto
            {

                SavedPhotoID = model.SavedPhotoID,
                FileName = model.FileName,
                FilePathName = model.FilePathName,
                RefType = model.RefType,
                RefID = model.RefID,
                IsShowAsMainPicture = model.IsShowAsMainPicture,
                IsDeleted = model.IsDeleted,
                SortNo = model.SortNo,
                Description = model.Description,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// List form for photos. The result keeps source order, not SortNo order, so photos with
        /// SortNo 3, 1, 2 come out as 3, 1, 2.
        /// </summary>
        public static List<SavedPhotoIOModel> ToSavedPhotoIOModel(this List<SavedPhoto> entity)
        {
            return entity.Select(x => new SavedPhotoIOModel
            {
                SavedPhotoID = x.SavedPhotoID,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
                RefType = x.RefType,
                RefID = x.RefID,
                IsShowAsMainPicture = x.IsShowAsMainPicture,
                IsDeleted = x.IsDeleted,
                SortNo = x.SortNo,
                Description = x.Description,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// List form back to photo entities, with deleted ones included. Each element is converted
        /// separately by the same property copy.
        /// </summary>
        public static List<SavedPhoto> ToSavedPhoto(this List<SavedPhotoIOModel> model)
        {
            return model.Select(x => new SavedPhoto
            {
                SavedPhotoID = x.SavedPhotoID,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
                RefType = x.RefType,
                RefID = x.RefID,
                IsShowAsMainPicture = x.IsShowAsMainPicture,
                IsDeleted = x.IsDeleted,
                SortNo = x.SortNo,
                Description = x.Description,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// Maps a photo link entity to an IO model. SavedPhotoID is copied as a key, and the photo
        /// itself is not mapped. PosX, PosY, Width and Height pass through unchanged, with no
        /// clamping to the photo's bounds and no rejection of zero or negative sizes.
        /// </summary>
        public static SavedPhotoLinkIOModel ToSavedPhotoLinkIOModel(this SavedPhotoLink entity)
        {
            return new SavedPhotoLinkIOModel
            {

                SavedPhotoLinkID = entity.SavedPhotoLinkID,
                SavedPhotoID = entity.SavedPhotoID,
                RefType = entity.RefType,
                RefID = entity.RefID,
                PosX = entity.PosX,
                PosY = entity.PosY,
                Width = entity.Width,
                Height = entity.Height,
                ManualName = entity.ManualName,
                ManualDescr = entity.ManualDescr,
                ManualObjectType = entity.ManualObjectType,
            };
        }

        /// <summary>
        /// Reverses the link mapping. ManualName, ManualDescr and ManualObjectType are copied even
        /// when RefType and RefID are also set; nothing here chooses between them.
        /// </summary>
        public static SavedPhotoLink ToSavedPhotoLink(this SavedPhotoLinkIOModel model)
        {
            return new SavedPhotoLink
            {

                SavedPhotoLinkID = model.SavedPhotoLinkID,
                SavedPhotoID = model.SavedPhotoID,
                RefType = model.RefType,
                RefID = model.RefID,
                PosX = model.PosX,
                PosY = model.PosY,
                Width = model.Width,
                Height = model.Height,
                ManualName = model.ManualName,
                ManualDescr = model.ManualDescr,
                ManualObjectType = model.ManualObjectType,
            };
        }

        /// <summary>
        /// List form for photo links. Several links with the same SavedPhotoID stay as separate
        /// entries, in source order.
        /// </summary>
        public static List<SavedPhotoLinkIOModel> ToSavedPhotoLinkIOModel(this List<SavedPhotoLink> entity)
        {
            return entity.Select(x => new SavedPhotoLinkIOModel
            {
                SavedPhotoLinkID = x.SavedPhotoLinkID,
                SavedPhotoID = x.SavedPhotoID,
                RefType = x.RefType,
                RefID = x.RefID,
                PosX = x.PosX,
                PosY = x.PosY,
                Width = x.Width,
                Height = x.Height,
                ManualName = x.ManualName,
                ManualDescr = x.ManualDescr,
                ManualObjectType = x.ManualObjectType,
            }).ToList();
        }

        /// <summary>
        /// List form back to photo link entities. It follows the shared list rules: ToList runs at
        /// once, the count and order match the input, and a null list throws ArgumentNullException.
        /// </summary>
        public static List<SavedPhotoLink> ToSavedPhotoLink(this List<SavedPhotoLinkIOModel> model)
        {
            return model.Select(x => new SavedPhotoLink
            {
                SavedPhotoLinkID = x.SavedPhotoLinkID,
                SavedPhotoID = x.SavedPhotoID,
                RefType = x.RefType,
                RefID = x.RefID,
                PosX = x.PosX,
                PosY = x.PosY,
                Width = x.Width,
                Height = x.Height,
                ManualName = x.ManualName,
                ManualDescr = x.ManualDescr,
                ManualObjectType = x.ManualObjectType,
            }).ToList();
        }

        /// <summary>
        /// Maps a saved protocol entity to an IO model. CreateDate and LastUpdate are copied, not
        /// set to the current time. IsActive and IsDeliveryProtocol move over as independent flags.
        /// </summary>
        public static SavedProtocolIOModel ToSavedProtocolIOModel(this SavedProtocol entity)
        {
            return new SavedProtocolIOModel
            {

                SavedProtocolID = entity.SavedProtocolID,
                FileName = entity.FileName,
                CreateDate = entity.CreateDate,
                IsActive = entity.IsActive,
                IsDeliveryProtocol = entity.IsDeliveryProtocol,
                EmployeeID = entity.EmployeeID,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                LastUpdate = entity.LastUpdate,
            };
        }

        /// <summary>
        /// Maps an IO model back to a protocol entity. EmployeeID is copied as a key without
        /// looking up the employee.
        /// </summary>
        public static SavedProtocol ToSavedProtocol(this SavedProtocolIOModel model)
        {
            return new SavedProtocol
            {

                SavedProtocolID = model.SavedProtocolID,
                FileName = model.FileName,
                CreateDate = model.CreateDate,
                IsActive = model.IsActive,
                IsDeliveryProtocol = model.IsDeliveryProtocol,
                EmployeeID = model.EmployeeID,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                LastUpdate = model.LastUpdate
            };
        }

        /// <summary>
        /// List form for protocols. Inactive protocols are converted the same way as active ones,
        /// since IsActive is only copied.
        /// </summary>
        public static List<SavedProtocolIOModel> ToSavedProtocolIOModel(this List<SavedProtocol> entity)
        {
            return entity.Select(x => new SavedProtocolIOModel
            {
                SavedProtocolID = x.SavedProtocolID,
                FileName = x.FileName,
                CreateDate = x.CreateDate,
                IsActive = x.IsActive,
                IsDeliveryProtocol = x.IsDeliveryProtocol,
                EmployeeID = x.EmployeeID,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                LastUpdate = x.LastUpdate
            }).ToList();
        }

        /// <summary>
        /// List form back to protocol entities. It builds one new entity per model, at once and in
        /// the same order.
        /// </summary>
        public static List<SavedProtocol> ToSavedProtocol(this List<SavedProtocolIOModel> model)
        {
            return model.Select(x => new SavedProtocol
            {
                SavedProtocolID = x.SavedProtocolID,
                FileName = x.FileName,
                CreateDate = x.CreateDate,
                IsActive = x.IsActive,
                IsDeliveryProtocol = x.IsDeliveryProtocol,
                EmployeeID = x.EmployeeID,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                LastUpdate = x.LastUpdate
            }).ToList();
        }

        /// <summary>
        /// Maps a semaphore entity to an IO model. Copying IsLocked only reports the value the
        /// entity holds; the conversion neither takes nor releases a lock, so the copy can differ
        /// from the stored state once that changes.
        /// </summary>
        public static SemaphoreAbstractIOModel ToSemaphoreAbstractIOModel(this SemaphoreAbstract entity)
        {
            return new SemaphoreAbstractIOModel
            {

                SemaphoreAbstractID = entity.SemaphoreAbstractID,
                SemaphoreRefType = entity.SemaphoreRefType,
                IsLocked = entity.IsLocked,
                LastProcessDate = entity.LastProcessDate,
                LastProcessUser = entity.LastProcessUser,
                LastProcessLogOnUser = entity.LastProcessLogOnUser,
                LastProcessComputer = entity.LastProcessComputer,
            };
        }

        /// <summary>
        /// Maps an IO model back to a semaphore entity. The IsLocked and LastProcess values in the
        /// model are copied as they are, so the entity carries exactly those values.
        /// </summary>
        public static SemaphoreAbstract ToSemaphoreAbstract(this SemaphoreAbstractIOModel model)
        {
            return new SemaphoreAbstract
            {

                SemaphoreAbstractID = model.SemaphoreAbstractID,
                SemaphoreRefType = model.SemaphoreRefType,
                IsLocked = model.IsLocked,
                LastProcessDate = model.LastProcessDate,
                LastProcessUser = model.LastProcessUser,
                LastProcessLogOnUser = model.LastProcessLogOnUser,
                LastProcessComputer = model.LastProcessComputer
            };
        }

        /// <summary>
        /// List form for semaphores, producing one IO model per entity in source order.
        /// </summary>
        public static List<SemaphoreAbstractIOModel> ToSemaphoreAbstractIOModel(this List<SemaphoreAbstract> entity)
        {
            return entity.Select(x => new SemaphoreAbstractIOModel
            {
                SemaphoreAbstractID = x.SemaphoreAbstractID,
                SemaphoreRefType = x.SemaphoreRefType,
                IsLocked = x.IsLocked,
                LastProcessDate = x.LastProcessDate,
                LastProcessUser = x.LastProcessUser,
                LastProcessLogOnUser = x.LastProcessLogOnUser,
                LastProcessComputer = x.LastProcessComputer,
            }).ToList();
        }

        /// <summary>
        /// List form back to semaphore entities. A null list or an empty list behaves as it does
        /// for Select and ToList in the other list methods.
        /// </summary>
        public static List<SemaphoreAbstract> ToSemaphoreAbstract(this List<SemaphoreAbstractIOModel> model)
        {
            return model.Select(x => new SemaphoreAbstract
            {
                SemaphoreAbstractID = x.SemaphoreAbstractID,
                SemaphoreRefType = x.SemaphoreRefType,
                IsLocked = x.IsLocked,
                LastProcessDate = x.LastProcessDate,
                LastProcessUser = x.LastProcessUser,
                LastProcessLogOnUser = x.LastProcessLogOnUser,
                LastProcessComputer = x.LastProcessComputer
            }).ToList();
        }

        /// <summary>
        /// Maps a service type entity to an IO model. Costs, CostsNotDeductible and TaxRate are
        /// copied separately, and no gross amount or tax is computed from them. SystemEntry is
        /// passed through without changing how the copy is made.
        /// </summary>
        public static ServiceTypeIOModel ToServiceTypeIOModel(this ServiceType entity)
        {
            return new ServiceTypeIOModel
            {

                ServiceTypeID = entity.ServiceTypeID,
                DeviceTypeID = entity.DeviceTypeID,
                ServiceTypeName = entity.ServiceTypeName,
                Description = entity.Description,
                Costs = entity.Costs,
                CostsNotDeductible = entity.CostsNotDeductible,
                TaxRate = entity.TaxRate,
                RefType = entity.RefType,
                SystemEntry = entity.SystemEntry,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Maps an IO model back to a service type entity, mirroring the same twelve properties.
        /// DeviceTypeID is carried as a key without loading the device type.
        /// </summary>
        public static ServiceType ToServiceType(this ServiceTypeIOModel model)
        {
            return new ServiceType
            {

                ServiceTypeID = model.ServiceTypeID,
                DeviceTypeID = model.DeviceTypeID,
                ServiceTypeName = model.ServiceTypeName,
                Description = model.Description,
                Costs = model.Costs,
                CostsNotDeductible = model.CostsNotDeductible,
                TaxRate = model.TaxRate,
                RefType = model.RefType,
                SystemEntry = model.SystemEntry,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }
    }
}
