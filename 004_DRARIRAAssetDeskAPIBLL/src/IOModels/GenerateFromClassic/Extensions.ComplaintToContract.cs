/*
 * Converts the GenerateFromClassic entities for complaints, component stock, contact persons,
 * contract appointments, contract assignments, contract groups and contracts into their IOModel
 * types and back, with one property assignment per field. Each region pairs an entity-to-IOModel
 * direction with an IOModel-to-entity direction. Five regions give both a single-object and a List
 * overload, while Complaint has only list overloads and Contract only single-object ones. The list
 * overloads run LINQ Select and then ToList, and they repeat the assignments rather than calling
 * the single-object mapper. The methods share no state and need no call order. Only the Contract
 * pair changes values: it derives a partner-type text and turns three nullable IOModel values into
 * zero on the way back.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {

        #region Complaint

        /// <summary>
        /// Maps each Complaint entity to a new ComplaintIOModel in input order, so three complaints
        /// give a three-element list whose items line up by index. An empty list gives an empty
        /// list. A null list makes Select throw ArgumentNullException, and a null element throws
        /// NullReferenceException when its first property is read. This region has no single-object
        /// overload, so a caller holding one Complaint must wrap it in a list or map it by hand.
        /// </summary>
        public static List<ComplaintIOModel> ToComplaintIOModel(this List<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Complaint> entity)
        {
            // ToList runs the deferred Select at once, so adding to or removing from the input
            // list afterwards does not change the returned list. All fourteen properties are
            // assigned unchanged. A field added to both types must be added here and in
            // ToComplaint below, or it stays at its default.
            return entity.Select(x => new ComplaintIOModel
            {

                ComplaintID = x.ComplaintID,

                PurchaseOrderID = x.PurchaseOrderID,

                EmployeeID = x.EmployeeID,

                DeviceID = x.DeviceID,

                ComplaintNo = x.ComplaintNo,

                ComplaintReason = x.ComplaintReason,

                ComplaintDate = x.ComplaintDate,

                ComplaintFinishedDate = x.ComplaintFinishedDate,

                ComplaintStatus = x.ComplaintStatus,

                Description = x.Description,

                ReminderDate = x.ReminderDate,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }

        /// <summary>
        /// Reverses ToComplaintIOModel for lists. It builds one Complaint entity per IOModel, in
        /// the same order and with the same fourteen properties. Null lists and null elements fail
        /// the same way as in the other direction.
        /// </summary>
        public static List<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Complaint> ToComplaint(this List<ComplaintIOModel> model)
        {
            // The full namespace binds this to the GenerateFromClassic Complaint even if another
            // type of that name is in scope. LastUpdate, LastUpdateUser and LastUpdateLogOnUser
            // come straight from the IOModel, so the entity carries whatever the caller sent;
            // nothing here stamps them.
            return model.Select(x => new DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Complaint
            {

                ComplaintID = x.ComplaintID,

                PurchaseOrderID = x.PurchaseOrderID,

                EmployeeID = x.EmployeeID,

                DeviceID = x.DeviceID,

                ComplaintNo = x.ComplaintNo,

                ComplaintReason = x.ComplaintReason,

                ComplaintDate = x.ComplaintDate,

                ComplaintFinishedDate = x.ComplaintFinishedDate,

                ComplaintStatus = x.ComplaintStatus,

                Description = x.Description,

                ReminderDate = x.ReminderDate,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }
        #endregion

        #region CompStock

        /// <summary>
        /// Creates a CompStockIOModel from one CompStock entity by assigning fourteen properties
        /// one to one. A null entity throws NullReferenceException on the first property read.
        /// Amount and ReservedAmount are passed through separately and unchanged, and no free
        /// quantity is derived from them here.
        /// </summary>
        public static CompStockIOModel ToCompStockIOModel(this DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.CompStock entity)
        {
            // The list overload further down repeats these assignments instead of calling this
            // method. Any property change must be made in both places, or single and list results
            // will differ.
            return new CompStockIOModel
            {

                CompStockID = entity.CompStockID,

                ArticleID = entity.ArticleID,

                RoomID = entity.RoomID,

                VendorID = entity.VendorID,

                Amount = entity.Amount,

                BinLocation = entity.BinLocation,

                IsUsed = entity.IsUsed,

                ArticleNoExt = entity.ArticleNoExt,

                LastUnitPrice = entity.LastUnitPrice,

                LastPurchaseDate = entity.LastPurchaseDate,

                LastUpdate = entity.LastUpdate,

                LastUpdateUser = entity.LastUpdateUser,

                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,

                ReservedAmount = entity.ReservedAmount,

            };
        }

        /// <summary>
        /// Turns one CompStockIOModel back into a CompStock entity. Both directions assign the same
        /// fourteen properties, so no field is dropped on the way out or back.
        /// </summary>
        public static DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.CompStock ToCompStock(this CompStockIOModel model)
        {
            // The compiler picks between this method and the List overload by the receiver's
            // static type. Calling ToCompStock on a List<CompStockIOModel> therefore reaches the
            // list version, not this one.
            return new DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.CompStock
            {

                CompStockID = model.CompStockID,

                ArticleID = model.ArticleID,

                RoomID = model.RoomID,

                VendorID = model.VendorID,

                Amount = model.Amount,

                BinLocation = model.BinLocation,

                IsUsed = model.IsUsed,

                ArticleNoExt = model.ArticleNoExt,

                LastUnitPrice = model.LastUnitPrice,

                LastPurchaseDate = model.LastPurchaseDate,

                LastUpdate = model.LastUpdate,

                LastUpdateUser = model.LastUpdateUser,

                LastUpdateLogOnUser = model.LastUpdateLogOnUser,

                ReservedAmount = model.ReservedAmount,

            };
        }

        /// <summary>
        /// Maps a list of CompStock entities to IOModels item by item and keeps their order. An
        /// empty list gives an empty list. A null list throws ArgumentNullException from Select,
        /// and a null element throws NullReferenceException.
        /// </summary>
        public static List<CompStockIOModel> ToCompStockIOModel(this List<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.CompStock> entity)
        {
            // This per-item initializer duplicates the single-object mapper's body, including
            // ReservedAmount, which comes last in both. Keep the two in step.
            return entity.Select(x => new CompStockIOModel
            {

                CompStockID = x.CompStockID,

                ArticleID = x.ArticleID,

                RoomID = x.RoomID,

                VendorID = x.VendorID,

                Amount = x.Amount,

                BinLocation = x.BinLocation,

                IsUsed = x.IsUsed,

                ArticleNoExt = x.ArticleNoExt,

                LastUnitPrice = x.LastUnitPrice,

                LastPurchaseDate = x.LastPurchaseDate,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

                ReservedAmount = x.ReservedAmount,

            }).ToList();
        }

        /// <summary>
        /// Reverses the list mapping above and produces one CompStock entity per IOModel in the
        /// same order. An empty input gives an empty output list.
        /// </summary>
        public static List<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.CompStock> ToCompStock(this List<CompStockIOModel> model)
        {
            // ToList materializes the result here, so the caller gets a finished list rather than
            // a deferred query that would rebuild entities on each enumeration.
            return model.Select(x => new DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.CompStock
            {

                CompStockID = x.CompStockID,

                ArticleID = x.ArticleID,

                RoomID = x.RoomID,

                VendorID = x.VendorID,

                Amount = x.Amount,

                BinLocation = x.BinLocation,

                IsUsed = x.IsUsed,

                ArticleNoExt = x.ArticleNoExt,

                LastUnitPrice = x.LastUnitPrice,

                LastPurchaseDate = x.LastPurchaseDate,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

                ReservedAmount = x.ReservedAmount,

            }).ToList();
        }
        #endregion

        #region ContactPerson

        /// <summary>
        /// Copies thirteen ContactPerson properties onto a new ContactPersonIOModel. IsDeleted is
        /// passed through as a value, so contacts flagged as deleted are mapped like any other. No
        /// filtering happens here; callers that must hide them have to filter themselves.
        /// </summary>
        public static ContactPersonIOModel ToContactPersonIOModel(this DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.ContactPerson entity)
        {
            // VendorID is copied as a plain value, so the vendor itself is not loaded or checked.
            // ContactPhone, ContactFax, ContactMobile and ContactEmail are taken as they are, with
            // no formatting or validation.
            return new ContactPersonIOModel
            {

                ContactPersonID = entity.ContactPersonID,

                VendorID = entity.VendorID,

                ContactName = entity.ContactName,

                ContactTitle = entity.ContactTitle,

                ContactPhone = entity.ContactPhone,

                ContactFax = entity.ContactFax,

                ContactMobile = entity.ContactMobile,

                ContactEmail = entity.ContactEmail,

                ContactRemark = entity.ContactRemark,

                IsDeleted = entity.IsDeleted,

                LastUpdate = entity.LastUpdate,

                LastUpdateUser = entity.LastUpdateUser,

                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,

            };
        }

        /// <summary>
        /// Builds a ContactPerson entity from the IOModel. IsDeleted goes straight onto the entity,
        /// so whatever the IOModel holds for the flag, set or cleared, ends up on the entity.
        /// </summary>
        public static DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.ContactPerson ToContactPerson(this ContactPersonIOModel model)
        {
            // The assignments match ToContactPersonIOModel field for field. A property added to
            // one direction needs the same line here and in both list overloads.
            return new DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.ContactPerson
            {

                ContactPersonID = model.ContactPersonID,

                VendorID = model.VendorID,

                ContactName = model.ContactName,

                ContactTitle = model.ContactTitle,

                ContactPhone = model.ContactPhone,

                ContactFax = model.ContactFax,

                ContactMobile = model.ContactMobile,

                ContactEmail = model.ContactEmail,

                ContactRemark = model.ContactRemark,

                IsDeleted = model.IsDeleted,

                LastUpdate = model.LastUpdate,

                LastUpdateUser = model.LastUpdateUser,

                LastUpdateLogOnUser = model.LastUpdateLogOnUser,

            };
        }

        /// <summary>
        /// The list form of ToContactPersonIOModel maps item by item in input order. A null list
        /// throws ArgumentNullException from Select, and a null element throws
        /// NullReferenceException.
        /// </summary>
        public static List<ContactPersonIOModel> ToContactPersonIOModel(this List<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.ContactPerson> entity)
        {
            // Because ToList runs immediately, any exception from a null element surfaces inside
            // this call and not later when the caller enumerates.
            return entity.Select(x => new ContactPersonIOModel
            {

                ContactPersonID = x.ContactPersonID,

                VendorID = x.VendorID,

                ContactName = x.ContactName,

                ContactTitle = x.ContactTitle,

                ContactPhone = x.ContactPhone,

                ContactFax = x.ContactFax,

                ContactMobile = x.ContactMobile,

                ContactEmail = x.ContactEmail,

                ContactRemark = x.ContactRemark,

                IsDeleted = x.IsDeleted,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }

        /// <summary>
        /// Converts a list of ContactPersonIOModel back to entities in the same order.
        /// Deleted-flagged items are kept, and an empty input gives an empty list.
        /// </summary>
        public static List<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.ContactPerson> ToContactPerson(this List<ContactPersonIOModel> model)
        {
            // The full namespace binds this initializer to the GenerateFromClassic ContactPerson
            // type.
            return model.Select(x => new DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.ContactPerson
            {

                ContactPersonID = x.ContactPersonID,

                VendorID = x.VendorID,

                ContactName = x.ContactName,

                ContactTitle = x.ContactTitle,

                ContactPhone = x.ContactPhone,

                ContactFax = x.ContactFax,

                ContactMobile = x.ContactMobile,

                ContactEmail = x.ContactEmail,

                ContactRemark = x.ContactRemark,

                IsDeleted = x.IsDeleted,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }
        #endregion

        #region ContractAppointment

        /// <summary>
        /// Copies eleven ContractAppointment properties onto a new IOModel. ContractID links the
        /// appointment to its contract only by value; the contract is neither loaded nor checked. A
        /// null entity throws NullReferenceException.
        /// </summary>
        public static ContractAppointmentIOModel ToContractAppointmentIOModel(this ContractAppointment entity)
        {
            // RemindDate, AutoExtend, Personalized and EmailAddresses are assigned unchanged. No
            // reminder date is computed here and no address list is split or checked.
            return new ContractAppointmentIOModel
            {

                ContractAppointmentID = entity.ContractAppointmentID,

                ContractID = entity.ContractID,

                Title = entity.Title,

                Description = entity.Description,

                RemindDate = entity.RemindDate,

                AutoExtend = entity.AutoExtend,

                Personalized = entity.Personalized,

                EmailAddresses = entity.EmailAddresses,

                LastUpdate = entity.LastUpdate,

                LastUpdateUser = entity.LastUpdateUser,

                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,

            };
        }

        /// <summary>
        /// Reverses ToContractAppointmentIOModel for one object and sets the same eleven properties
        /// on a new ContractAppointment.
        /// </summary>
        public static ContractAppointment ToContractAppointment(this ContractAppointmentIOModel model)
        {
            // The audit fields come from the IOModel as sent. Whatever the caller put in
            // LastUpdate, LastUpdateUser and LastUpdateLogOnUser is what the entity gets.
            return new ContractAppointment
            {

                ContractAppointmentID = model.ContractAppointmentID,

                ContractID = model.ContractID,

                Title = model.Title,

                Description = model.Description,

                RemindDate = model.RemindDate,

                AutoExtend = model.AutoExtend,

                Personalized = model.Personalized,

                EmailAddresses = model.EmailAddresses,

                LastUpdate = model.LastUpdate,

                LastUpdateUser = model.LastUpdateUser,

                LastUpdateLogOnUser = model.LastUpdateLogOnUser,

            };
        }

        /// <summary>
        /// The list form of the appointment mapper keeps input order. An empty list gives an empty
        /// list, and a null list or null element throws as in the other list mappers.
        /// </summary>
        public static List<ContractAppointmentIOModel> ToContractAppointmentIOModel(this List<ContractAppointment> entity)
        {
            // This repeats the single-object assignments rather than calling
            // ToContractAppointmentIOModel, so both copies need the same edits.
            return entity.Select(x => new ContractAppointmentIOModel
            {

                ContractAppointmentID = x.ContractAppointmentID,

                ContractID = x.ContractID,

                Title = x.Title,

                Description = x.Description,

                RemindDate = x.RemindDate,

                AutoExtend = x.AutoExtend,

                Personalized = x.Personalized,

                EmailAddresses = x.EmailAddresses,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }

        /// <summary>
        /// Converts IOModel appointments back into entities one per item, in order, with the same
        /// eleven properties.
        /// </summary>
        public static List<ContractAppointment> ToContractAppointment(this List<ContractAppointmentIOModel> model)
        {
            // ToList forces every item to be built before the method returns.
            return model.Select(x => new ContractAppointment
            {

                ContractAppointmentID = x.ContractAppointmentID,

                ContractID = x.ContractID,

                Title = x.Title,

                Description = x.Description,

                RemindDate = x.RemindDate,

                AutoExtend = x.AutoExtend,

                Personalized = x.Personalized,

                EmailAddresses = x.EmailAddresses,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }
        #endregion

        #region ContractAssignment

        /// <summary>
        /// Copies eight ContractAssignment properties to a new IOModel. AssignRefType and
        /// AssignRefID travel together unchanged, and nothing here checks what they point at.
        /// </summary>
        public static ContractAssignmentIOModel ToContractAssignmentIOModel(this ContractAssignment entity)
        {
            // SortNo is only copied. Ordering of assignments is left to the caller, and the list
            // overloads keep the input order rather than sorting by SortNo.
            return new ContractAssignmentIOModel
            {

                ContractAssignmentID = entity.ContractAssignmentID,

                ContractID = entity.ContractID,

                AssignRefType = entity.AssignRefType,

                AssignRefID = entity.AssignRefID,

                SortNo = entity.SortNo,

                LastUpdate = entity.LastUpdate,

                LastUpdateUser = entity.LastUpdateUser,

                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,

            };
        }

        /// <summary>
        /// Builds one ContractAssignment entity from the IOModel with the same eight properties. A
        /// null model throws NullReferenceException.
        /// </summary>
        public static ContractAssignment ToContractAssignment(this ContractAssignmentIOModel model)
        {
            // A field added to ContractAssignment has to be mirrored here, in the method above and
            // in both list overloads, or it stays at its default on one side.
            return new ContractAssignment
            {

                ContractAssignmentID = model.ContractAssignmentID,

                ContractID = model.ContractID,

                AssignRefType = model.AssignRefType,

                AssignRefID = model.AssignRefID,

                SortNo = model.SortNo,

                LastUpdate = model.LastUpdate,

                LastUpdateUser = model.LastUpdateUser,

                LastUpdateLogOnUser = model.LastUpdateLogOnUser,

            };
        }

        /// <summary>
        /// Maps a list of ContractAssignment entities in input order. If the input is ordered by
        /// SortNo, the output is too, because Select preserves order.
        /// </summary>
        public static List<ContractAssignmentIOModel> ToContractAssignmentIOModel(this List<ContractAssignment> entity)
        {
            // The eight assignments here repeat ToContractAssignmentIOModel.
            return entity.Select(x => new ContractAssignmentIOModel
            {

                ContractAssignmentID = x.ContractAssignmentID,

                ContractID = x.ContractID,

                AssignRefType = x.AssignRefType,

                AssignRefID = x.AssignRefID,

                SortNo = x.SortNo,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }

        /// <summary>
        /// Reverses the list mapping and produces one entity per IOModel, in order. An empty input
        /// gives an empty list.
        /// </summary>
        public static List<ContractAssignment> ToContractAssignment(this List<ContractAssignmentIOModel> model)
        {
            // Result materialized by ToList so the caller owns an independent list.
            return model.Select(x => new ContractAssignment
            {

                ContractAssignmentID = x.ContractAssignmentID,

                ContractID = x.ContractID,

                AssignRefType = x.AssignRefType,

                AssignRefID = x.AssignRefID,

                SortNo = x.SortNo,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }
        #endregion

        #region ContractGroup

        /// <summary>
        /// Copies eight ContractGroup properties to a new IOModel. SystemEntry is passed through as
        /// a value; this mapping neither blocks nor marks changes to system entries.
        /// </summary>
        public static ContractGroupIOModel ToContractGroupIOModel(this ContractGroup entity)
        {
            // ContractGroupTypeID is copied as a plain value, and the group type is not loaded.
            return new ContractGroupIOModel
            {

                ContractGroupID = entity.ContractGroupID,

                ContractGroupTypeID = entity.ContractGroupTypeID,

                ShortName = entity.ShortName,

                Description = entity.Description,

                SystemEntry = entity.SystemEntry,

                LastUpdate = entity.LastUpdate,

                LastUpdateUser = entity.LastUpdateUser,

                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,

            };
        }

        /// <summary>
        /// Builds a ContractGroup entity from its IOModel. SystemEntry is taken from the IOModel,
        /// so the entity carries whatever value the caller supplied.
        /// </summary>
        public static ContractGroup ToContractGroup(this ContractGroupIOModel model)
        {
            // Field for field the same as ToContractGroupIOModel, keeping both directions
            // symmetric.
            return new ContractGroup
            {

                ContractGroupID = model.ContractGroupID,

                ContractGroupTypeID = model.ContractGroupTypeID,

                ShortName = model.ShortName,

                Description = model.Description,

                SystemEntry = model.SystemEntry,

                LastUpdate = model.LastUpdate,

                LastUpdateUser = model.LastUpdateUser,

                LastUpdateLogOnUser = model.LastUpdateLogOnUser,

            };
        }

        /// <summary>
        /// The list form keeps input order. A null list throws ArgumentNullException from Select,
        /// and a null element throws NullReferenceException.
        /// </summary>
        public static List<ContractGroupIOModel> ToContractGroupIOModel(this List<ContractGroup> entity)
        {
            // The per-item initializer repeats the single-object mapper.
            return entity.Select(x => new ContractGroupIOModel
            {

                ContractGroupID = x.ContractGroupID,

                ContractGroupTypeID = x.ContractGroupTypeID,

                ShortName = x.ShortName,

                Description = x.Description,

                SystemEntry = x.SystemEntry,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }

        /// <summary>
        /// Converts IOModel groups back into entities one per item, in order.
        /// </summary>
        public static List<ContractGroup> ToContractGroup(this List<ContractGroupIOModel> model)
        {
            // ToList builds every entity before returning, so errors from null elements show up
            // here.
            return model.Select(x => new ContractGroup
            {

                ContractGroupID = x.ContractGroupID,

                ContractGroupTypeID = x.ContractGroupTypeID,

                ShortName = x.ShortName,

                Description = x.Description,

                SystemEntry = x.SystemEntry,

                LastUpdate = x.LastUpdate,

                LastUpdateUser = x.LastUpdateUser,

                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

            }).ToList();
        }
        #endregion

        #region Contract

        /// <summary>
        /// Builds a ContractIOModel from a Contract entity by copying each listed property one to
        /// one and adding one derived field, PartnerRefType_Text. The tax-inclusive values
        /// ContractValueWithTax and PaymentValueCurrentYearWithTax are taken from the entity and
        /// are not computed here from ContractValue, PaymentValueCurrentYear or TaxRate. No list
        /// overload exists for Contract.
        /// </summary>
        public static ContractIOModel ToContractIOModel(this DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Contract entity)
        {
            // The last initializer entry compares PartnerRefType with the Int32 value of
            // TypeOfContractPartner.Employeer. A match gives the enum member name "Employeer" via
            // ToString. Every other value, including numbers that no enum member defines, gives
            // "Partner". For example, a contract whose PartnerRefType holds the Employeer value
            // gets "Employeer", and one holding the Partner value or any unlisted number gets
            // "Partner". A new enum member would fall into "Partner" unless this expression is
            // extended.
            return new ContractIOModel
            {

                ContractID = entity.ContractID,

                ContractGroupID = entity.ContractGroupID,

                PartnerRefType = entity.PartnerRefType,

                PartnerRefID = entity.PartnerRefID,

                PartnerContactName = entity.PartnerContactName,

                PartnerContactPhone = entity.PartnerContactPhone,

                CostCenterID = entity.CostCenterID,

                InventoryNo = entity.InventoryNo,

                ContractNo = entity.ContractNo,

                BookingNo = entity.BookingNo,

                Description = entity.Description,

                ContractType = entity.ContractType,

                RiskClass = entity.RiskClass,

                ContractStatus = entity.ContractStatus,

                ContractValue = entity.ContractValue,

                IsAutoCalcContractValue = entity.IsAutoCalcContractValue,

                PaymentValueCurrentYear = entity.PaymentValueCurrentYear,

                TaxRate = entity.TaxRate,

                LockAutoTaxRate = entity.LockAutoTaxRate,

                IsAutoCalcPaymentValueCurrentYear = entity.IsAutoCalcPaymentValueCurrentYear,

                SignedAt = entity.SignedAt,

                ValidFrom = entity.ValidFrom,

                ContractPeriod = entity.ContractPeriod,

                PeriodUnit = entity.PeriodUnit,

                ValidTo = entity.ValidTo,

                ExtContractPeriod = entity.ExtContractPeriod,

                ExtPeriodUnit = entity.ExtPeriodUnit,

                AutoExtPeriod = entity.AutoExtPeriod,

                CurrentExtContractPeriod = entity.CurrentExtContractPeriod,

                CurrentExtPeriodUnit = entity.CurrentExtPeriodUnit,

                EndCancelPeriod = entity.EndCancelPeriod,

                EndCancelUnit = entity.EndCancelUnit,

                EndCancelPeriodDate = entity.EndCancelPeriodDate,

                EndReminding = entity.EndReminding,

                EndRemindPeriod = entity.EndRemindPeriod,

                EndRemindUnit = entity.EndRemindUnit,

                EndRemindDate = entity.EndRemindDate,

                PersonalizedReminding = entity.PersonalizedReminding,

                WarrantyPeriod = entity.WarrantyPeriod,

                WarrantyUnit = entity.WarrantyUnit,

                WarrantyTo = entity.WarrantyTo,

                WarrReminding = entity.WarrReminding,

                WarrRemindPeriod = entity.WarrRemindPeriod,

                WarrRemindUnit = entity.WarrRemindUnit,

                WarrRemindDate = entity.WarrRemindDate,

                Remark = entity.Remark,

                CourtJury = entity.CourtJury,

                SLAResponseTimes = entity.SLAResponseTimes,

                FilePlace = entity.FilePlace,

                UseLimitation = entity.UseLimitation,

                LicenseModel = entity.LicenseModel,

                Licensetype = entity.Licensetype,

                LicenseQuantity = entity.LicenseQuantity,

                CurrentContractPeriodDays = entity.CurrentContractPeriodDays,

                CustomerNo = entity.CustomerNo,

                Product = entity.Product,

                Type = entity.Type,

                BandWidthUp = entity.BandWidthUp,

                BandWidthDown = entity.BandWidthDown,

                Utilization = entity.Utilization,

                Terminal = entity.Terminal,

                MobileNo = entity.MobileNo,

                MobileProvider = entity.MobileProvider,

                MobileTariff = entity.MobileTariff,

                MobileContractType = entity.MobileContractType,

                IsRefreshCashFlow = entity.IsRefreshCashFlow,

                LastUpdate = entity.LastUpdate,

                LastUpdateUser = entity.LastUpdateUser,

                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,

                ContractValueWithTax = entity.ContractValueWithTax,

                PaymentValueCurrentYearWithTax = entity.PaymentValueCurrentYearWithTax,

                PartnerRefType_Text = entity.PartnerRefType == (Int32)(Core.Enums.TypeOfContractPartner.Employeer) ? Core.Enums.TypeOfContractPartner.Employeer.ToString() : Core.Enums.TypeOfContractPartner.Partner.ToString(),
            };
        }

        /// <summary>
        /// Turns a ContractIOModel back into a Contract entity. PartnerRefType_Text is never read,
        /// so the derived text does not flow back and PartnerRefType alone decides the partner
        /// kind. ContractValueWithTax and PaymentValueCurrentYearWithTax are copied as sent and not
        /// recomputed.
        /// </summary>
        public static DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Contract ToContract(this ContractIOModel model)
        {
            // PartnerRefID, ContractValue and TaxRate use ?? default, so a null becomes 0, 0m or
            // 0.0. For example, a model with TaxRate null and ContractValue null yields an entity
            // with TaxRate 0 and ContractValue 0, which looks the same as real zeros. Every other
            // property is assigned directly. If another nullable value-type IOModel property is
            // paired with a non-nullable entity property, the code will not compile until that
            // property gets the same handling.
            return new DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Contract
            {

                ContractID = model.ContractID,

                ContractGroupID = model.ContractGroupID,

                PartnerRefType = model.PartnerRefType,

                PartnerRefID = model.PartnerRefID ?? default(int),

                PartnerContactName = model.PartnerContactName,

                PartnerContactPhone = model.PartnerContactPhone,

                CostCenterID = model.CostCenterID,

                InventoryNo = model.InventoryNo,

                ContractNo = model.ContractNo,

                BookingNo = model.BookingNo,

                Description = model.Description,

                ContractType = model.ContractType,

                RiskClass = model.RiskClass,

                ContractStatus = model.ContractStatus,

                ContractValue = model.ContractValue ?? default(decimal),

                IsAutoCalcContractValue = model.IsAutoCalcContractValue,

                PaymentValueCurrentYear = model.PaymentValueCurrentYear,

                TaxRate = model.TaxRate ?? default(double),

                LockAutoTaxRate = model.LockAutoTaxRate,

                IsAutoCalcPaymentValueCurrentYear = model.IsAutoCalcPaymentValueCurrentYear,

                SignedAt = model.SignedAt,

                ValidFrom = model.ValidFrom,

                ContractPeriod = model.ContractPeriod,

                PeriodUnit = model.PeriodUnit,

                ValidTo = model.ValidTo,

                ExtContractPeriod = model.ExtContractPeriod,

                ExtPeriodUnit = model.ExtPeriodUnit,

                AutoExtPeriod = model.AutoExtPeriod,

                CurrentExtContractPeriod = model.CurrentExtContractPeriod,

                CurrentExtPeriodUnit = model.CurrentExtPeriodUnit,

                EndCancelPeriod = model.EndCancelPeriod,

                EndCancelUnit = model.EndCancelUnit,

                EndCancelPeriodDate = model.EndCancelPeriodDate,

                EndReminding = model.EndReminding,

                EndRemindPeriod = model.EndRemindPeriod,

                EndRemindUnit = model.EndRemindUnit,

                EndRemindDate = model.EndRemindDate,

                PersonalizedReminding = model.PersonalizedReminding,

                WarrantyPeriod = model.WarrantyPeriod,

                WarrantyUnit = model.WarrantyUnit,

                WarrantyTo = model.WarrantyTo,

                WarrReminding = model.WarrReminding,

                WarrRemindPeriod = model.WarrRemindPeriod,

                WarrRemindUnit = model.WarrRemindUnit,

                WarrRemindDate = model.WarrRemindDate,

                Remark = model.Remark,

                CourtJury = model.CourtJury,

                SLAResponseTimes = model.SLAResponseTimes,

                FilePlace = model.FilePlace,

                UseLimitation = model.UseLimitation,

                LicenseModel = model.LicenseModel,

                Licensetype = model.Licensetype,

                LicenseQuantity = model.LicenseQuantity,

                CurrentContractPeriodDays = model.CurrentContractPeriodDays,

                CustomerNo = model.CustomerNo,

                Product = model.Product,

                Type = model.Type,

                BandWidthUp = model.BandWidthUp,

                BandWidthDown = model.BandWidthDown,

                Utilization = model.Utilization,

                Terminal = model.Terminal,

                MobileNo = model.MobileNo,

                MobileProvider = model.MobileProvider,

                MobileTariff = model.MobileTariff,

                MobileContractType = model.MobileContractType,

                IsRefreshCashFlow = model.IsRefreshCashFlow,

                LastUpdate = model.LastUpdate,

                LastUpdateUser = model.LastUpdateUser,

                LastUpdateLogOnUser = model.LastUpdateLogOnUser,

                ContractValueWithTax = model.ContractValueWithTax,

                PaymentValueCurrentYearWithTax = model.PaymentValueCurrentYearWithTax,
            };
        }
        #endregion
    }
}
