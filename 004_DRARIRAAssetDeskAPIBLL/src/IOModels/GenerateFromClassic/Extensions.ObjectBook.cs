/*
 * Converts between the GenerateFromClassic entity types and their IOModel counterparts. Each
 * method builds a new object and assigns its properties one by one from the source. Six record
 * kinds are covered: object book invoices, invoice items, invoice print sets, object books, object
 * book temp records, and the links between temp records and employees. Most kinds have a
 * single-object form and a list form in each direction. Here the invoice header maps only from an
 * IOModel list to an entity list, and temp records are converted one object at a time. No method
 * reads shared state or depends on call order, so each call stands alone and returns objects the
 * caller owns.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Builds one new ObjectBookInvoice per IOModel and keeps list order, so the element at
        /// index 2 of the input becomes the element at index 2 of the result. Select on a null list
        /// throws ArgumentNullException. A null element throws NullReferenceException when the
        /// lambda reads it. An empty list yields a new, empty list.
        /// </summary>
        public static List<ObjectBookInvoice> ToObjectBookInvoice(this List<ObjectBookInvoiceIOModel> model)
        {
            // ToList forces the lazy Select to run immediately, so the returned list is a
            // snapshot: adding or removing IOModels in the source afterwards does not change it.
            // Any ObjectBookInvoice property not named in this initializer keeps whatever value
            // the ObjectBookInvoice constructor gives it.
            return model.Select(x => new ObjectBookInvoice
            {
                ObjectBookInvoiceID = x.ObjectBookInvoiceID,
                CompanyCodeID = x.CompanyCodeID,
                CompanyCodeName = x.CompanyCodeName,
                CompanyCodeIBAN = x.CompanyCodeIBAN,
                CompanyName = x.CompanyName,
                Street = x.Street,
                ZipCode = x.ZipCode,
                City = x.City,
                AdditionalAddressInfo = x.AdditionalAddressInfo,
                EMail = x.EMail,
                InvoiceNo = x.InvoiceNo,
                ReversalInvoiceNo = x.ReversalInvoiceNo,
                TaxRate = x.TaxRate,
                DateFrom = x.DateFrom,
                DateTo = x.DateTo,
                InvoiceDate = x.InvoiceDate,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
                ObjectBookInvoiceStatus = x.ObjectBookInvoiceStatus,
                DebitorNumber = x.DebitorNumber,
            }).ToList();
        }

        /// <summary>
        /// Copies a single item from entity to IOModel and is the inverse of the single-item
        /// ToObjectBookInvoiceItem below. Both name the same fourteen properties, so a round trip
        /// keeps every value they cover. Called as an extension on a null entity, it throws
        /// NullReferenceException when the first property is read, not ArgumentNullException.
        /// </summary>
        public static ObjectBookInvoiceItemIOModel ToObjectBookInvoiceItemIOModel(this ObjectBookInvoiceItem entity)
        {
            // Costs is copied as given and is not recomputed from Quantity and UnitPrice. An item
            // with Quantity 2, UnitPrice 10 and Costs 25 comes out with Costs 25. IDs are copied
            // verbatim too, so an ObjectBookInvoiceItemID of 0 stays 0, and this method does not
            // decide whether an item is new.
            return new ObjectBookInvoiceItemIOModel()
            {
                ObjectBookInvoiceItemID = entity.ObjectBookInvoiceItemID,
                ObjectBookInvoiceID = entity.ObjectBookInvoiceID,
                ObjectBookID = entity.ObjectBookID,
                ServiceType = entity.ServiceType,
                ServiceTypeRefType = entity.ServiceTypeRefType,
                Employee = entity.Employee,
                Description = entity.Description,
                Quantity = entity.Quantity,
                UnitID = entity.UnitID,
                UnitPrice = entity.UnitPrice,
                Costs = entity.Costs,
                DateInvoice = entity.DateInvoice,
                DateService = entity.DateService,
                CostCenter = entity.CostCenter
            };
        }

        /// <summary>
        /// IOModel-to-entity form of the item mapping. It shares its name with the list overload,
        /// and the compiler chooses between them by the static type of the receiver. A
        /// List&lt;ObjectBookInvoiceItemIOModel&gt; binds to the list form; a single model binds
        /// here.
        /// </summary>
        public static ObjectBookInvoiceItem ToObjectBookInvoiceItem(this ObjectBookInvoiceItemIOModel model)
        {
            // The new entity holds the same property values as the model. For reference-typed
            // properties the reference is assigned, not cloned, so a change made to such a nested
            // object through one side is visible through the other. Employee and CostCenter pass
            // through unchanged.
            return new ObjectBookInvoiceItem()
            {
                ObjectBookInvoiceItemID = model.ObjectBookInvoiceItemID,
                ObjectBookInvoiceID = model.ObjectBookInvoiceID,
                ObjectBookID = model.ObjectBookID,
                ServiceType = model.ServiceType,
                ServiceTypeRefType = model.ServiceTypeRefType,
                Employee = model.Employee,
                Description = model.Description,
                Quantity = model.Quantity,
                UnitID = model.UnitID,
                UnitPrice = model.UnitPrice,
                Costs = model.Costs,
                DateInvoice = model.DateInvoice,
                DateService = model.DateService,
                CostCenter = model.CostCenter
            };
        }

        /// <summary>
        /// List form of the entity-to-IOModel item mapping. It repeats the property list of the
        /// single-item method inline instead of calling it, so a property added to one must also be
        /// added to the other or the two outputs will differ. The receiver must be a List&lt;T&gt;;
        /// an array or any other IEnumerable does not bind to this extension.
        /// </summary>
        public static List<ObjectBookInvoiceItemIOModel> ToObjectBookInvoiceItemIOModel(this List<ObjectBookInvoiceItem> entity)
        {
            // Each element produces exactly one IOModel in the same position, so three entities
            // give a three-element list. ToList runs the projection at once.
            return entity.Select(x => new ObjectBookInvoiceItemIOModel
            {
                ObjectBookInvoiceItemID = x.ObjectBookInvoiceItemID,
                ObjectBookInvoiceID = x.ObjectBookInvoiceID,
                ObjectBookID = x.ObjectBookID,
                ServiceType = x.ServiceType,
                ServiceTypeRefType = x.ServiceTypeRefType,
                Employee = x.Employee,
                Description = x.Description,
                Quantity = x.Quantity,
                UnitID = x.UnitID,
                UnitPrice = x.UnitPrice,
                Costs = x.Costs,
                DateInvoice = x.DateInvoice,
                DateService = x.DateService,
                CostCenter = x.CostCenter
            }).ToList();
        }

        /// <summary>
        /// List form of the IOModel-to-entity item mapping, mirroring the list method above in the
        /// other direction. A null receiver throws ArgumentNullException from Select. A null
        /// element throws NullReferenceException inside the lambda, and ToList then never returns,
        /// so the caller gets no partial list.
        /// </summary>
        public static List<ObjectBookInvoiceItem> ToObjectBookInvoiceItem(this List<ObjectBookInvoiceItemIOModel> model)
        {
            // Uses the same fourteen properties as the single-item ToObjectBookInvoiceItem, in the
            // same order. DateInvoice and DateService are assigned as they are, with no time zone
            // or date-part change.
            return model.Select(x => new ObjectBookInvoiceItem
            {
                ObjectBookInvoiceItemID = x.ObjectBookInvoiceItemID,
                ObjectBookInvoiceID = x.ObjectBookInvoiceID,
                ObjectBookID = x.ObjectBookID,
                ServiceType = x.ServiceType,
                ServiceTypeRefType = x.ServiceTypeRefType,
                Employee = x.Employee,
                Description = x.Description,
                Quantity = x.Quantity,
                UnitID = x.UnitID,
                UnitPrice = x.UnitPrice,
                Costs = x.Costs,
                DateInvoice = x.DateInvoice,
                DateService = x.DateService,
                CostCenter = x.CostCenter
            }).ToList();
        }

        /// <summary>
        /// The print set mapping carries only four properties: the ID and the three e-mail fields.
        /// EMailCC is copied as a single value, and nothing here splits, trims or validates it.
        /// </summary>
        public static ObjectBookInvoicePrintSetIOModel ToObjectBookInvoicePrintSetIOModel(this ObjectBookInvoicePrintSet entity)
        {
            // The result is a fresh IOModel, so setting EMailSubject or EMailBody on it leaves the
            // entity untouched. Strings are immutable, so sharing them between the two objects has
            // no side effects.
            return new ObjectBookInvoicePrintSetIOModel()
            {
                ObjectBookInvoicePrintSetID = entity.ObjectBookInvoicePrintSetID,
                EMailBody = entity.EMailBody,
                EMailSubject = entity.EMailSubject,
                EMailCC = entity.EMailCC
            };
        }

        /// <summary>
        /// Inverse of the method above and names the same four properties. Converting a print set
        /// to an IOModel and back yields an entity with the same ID, subject, body and CC.
        /// </summary>
        public static ObjectBookInvoicePrintSet ToObjectBookInvoicePrintSet(this ObjectBookInvoicePrintSetIOModel model)
        {
            // EMailBody passes through without encoding or length checks, and a null body stays
            // null.
            return new ObjectBookInvoicePrintSet()
            {
                ObjectBookInvoicePrintSetID = model.ObjectBookInvoicePrintSetID,
                EMailBody = model.EMailBody,
                EMailSubject = model.EMailSubject,
                EMailCC = model.EMailCC
            };
        }

        /// <summary>
        /// List form for print sets. Order is kept, an empty list gives a new empty list, and the
        /// returned list is separate from the input, so later Add or Remove calls on either list do
        /// not affect the other.
        /// </summary>
        public static List<ObjectBookInvoicePrintSetIOModel> ToObjectBookInvoicePrintSetIOModel(this List<ObjectBookInvoicePrintSet> entity)
        {
            // Inline copy of the same four properties as the single-item method. Keep the two in
            // step when the print set gains a property.
            return entity.Select(x => new ObjectBookInvoicePrintSetIOModel
            {
                ObjectBookInvoicePrintSetID = x.ObjectBookInvoicePrintSetID,
                EMailBody = x.EMailBody,
                EMailSubject = x.EMailSubject,
                EMailCC = x.EMailCC
            }).ToList();
        }

        /// <summary>
        /// Converts an IOModel list to an entity list for print sets. A null element stops the
        /// whole conversion with NullReferenceException instead of being skipped.
        /// </summary>
        public static List<ObjectBookInvoicePrintSet> ToObjectBookInvoicePrintSet(this List<ObjectBookInvoicePrintSetIOModel> model)
        {
            // Duplicate IDs in the input are not detected: two IOModels with
            // ObjectBookInvoicePrintSetID 7 give two entities with ID 7.
            return model.Select(x => new ObjectBookInvoicePrintSet
            {
                ObjectBookInvoicePrintSetID = x.ObjectBookInvoicePrintSetID,
                EMailBody = x.EMailBody,
                EMailSubject = x.EMailSubject,
                EMailCC = x.EMailCC
            }).ToList();
        }

        /// <summary>
        /// Maps ObjectBook to IOModel by naming fifty-three properties. The four ObjectBook methods
        /// (entity-to-IOModel and IOModel-to-entity, each in single and list form) name the same
        /// properties in the same order. A property added to ObjectBook must therefore be added in
        /// all four places to survive a round trip.
        /// </summary>
        public static ObjectBookIOModel ToObjectBookIOModel(this ObjectBook entity)
        {
            // Values that look derived, such as Costs, CostsNotDeductible, CostPercent and
            // DistributionKeyPercent, are copied and never recalculated. An object book with
            // QuantityObjectBook 3, UnitPrice 40 and Costs 100 maps to an IOModel with Costs 100.
            // LockAutoTaxRate and LockVATExemptionRate are only copied; nothing here applies a tax
            // rate.
            return new ObjectBookIOModel
            {
                ObjectBookID = entity.ObjectBookID,
                ServiceTypeID = entity.ServiceTypeID,
                VendorID = entity.VendorID,
                BudgetID = entity.BudgetID,
                BudgetValueID = entity.BudgetValueID,
                BudgetIsCostsReserved = entity.BudgetIsCostsReserved,
                RefID = entity.RefID,
                RefType = entity.RefType,
                ObjectName = entity.ObjectName,
                CurrentNumber = entity.CurrentNumber,
                DateService = entity.DateService,
                Description = entity.Description,
                UnitPrice = entity.UnitPrice,
                UnitPriceNotDeductible = entity.UnitPriceNotDeductible,
                QuantityObjectBook = entity.QuantityObjectBook,
                UnitID = entity.UnitID,
                Costs = entity.Costs,
                CostsNotDeductible = entity.CostsNotDeductible,
                TaxRate = entity.TaxRate,
                LockAutoTaxRate = entity.LockAutoTaxRate,
                DateInvoice = entity.DateInvoice,
                InvoiceNo = entity.InvoiceNo,
                Notice = entity.Notice,
                CostCenterID = entity.CostCenterID,
                CostCenter = entity.CostCenter,
                CostCenterDescription = entity.CostCenterDescription,
                VATExemptionRate = entity.VATExemptionRate,
                LockVATExemptionRate = entity.LockVATExemptionRate,
                CompanyCodeID = entity.CompanyCodeID,
                CounterEntryCostCenterID = entity.CounterEntryCostCenterID,
                CounterEntryCostCenter = entity.CounterEntryCostCenter,
                CounterEntryCostCenterDescription = entity.CounterEntryCostCenterDescription,
                CounterEntryCompanyCodeID = entity.CounterEntryCompanyCodeID,
                CounterEntryRefID = entity.CounterEntryRefID,
                CounterEntryRefType = entity.CounterEntryRefType,
                ObjectBookType = entity.ObjectBookType,
                ObjectBookTypeRefID = entity.ObjectBookTypeRefID,
                DeviceMDLogGroupID = entity.DeviceMDLogGroupID,
                InvoiceType = entity.InvoiceType,
                StartService = entity.StartService,
                EndService = entity.EndService,
                FromObjectBookID = entity.FromObjectBookID,
                CostPercent = entity.CostPercent,
                GroupSequence = entity.GroupSequence,
                CostsFromRefID = entity.CostsFromRefID,
                CostsFromRefType = entity.CostsFromRefType,
                ContractPaymentPlanPaymentMethod = entity.ContractPaymentPlanPaymentMethod,
                IsSplittedCosts = entity.IsSplittedCosts,
                DistributionKeyCaption = entity.DistributionKeyCaption,
                DistributionKeyPercent = entity.DistributionKeyPercent,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Converts an IOModel back to an ObjectBook. LastUpdate, LastUpdateUser and
        /// LastUpdateLogOnUser come straight from the model, so this method does not stamp the
        /// current time or user; the entity carries whatever the caller put in the model.
        /// </summary>
        public static ObjectBook ToObjectBook(this ObjectBookIOModel model)
        {
            // ObjectBookID and FromObjectBookID are copied as given, so this method neither
            // creates nor checks links between object books. A FromObjectBookID equal to the
            // record's own ObjectBookID passes through unchanged.
            return new ObjectBook()
            {
                ObjectBookID = model.ObjectBookID,
                ServiceTypeID = model.ServiceTypeID,
                VendorID = model.VendorID,
                BudgetID = model.BudgetID,
                BudgetValueID = model.BudgetValueID,
                BudgetIsCostsReserved = model.BudgetIsCostsReserved,
                RefID = model.RefID,
                RefType = model.RefType,
                ObjectName = model.ObjectName,
                CurrentNumber = model.CurrentNumber,
                DateService = model.DateService,
                Description = model.Description,
                UnitPrice = model.UnitPrice,
                UnitPriceNotDeductible = model.UnitPriceNotDeductible,
                QuantityObjectBook = model.QuantityObjectBook,
                UnitID = model.UnitID,
                Costs = model.Costs,
                CostsNotDeductible = model.CostsNotDeductible,
                TaxRate = model.TaxRate,
                LockAutoTaxRate = model.LockAutoTaxRate,
                DateInvoice = model.DateInvoice,
                InvoiceNo = model.InvoiceNo,
                Notice = model.Notice,
                CostCenterID = model.CostCenterID,
                CostCenter = model.CostCenter,
                CostCenterDescription = model.CostCenterDescription,
                VATExemptionRate = model.VATExemptionRate,
                LockVATExemptionRate = model.LockVATExemptionRate,
                CompanyCodeID = model.CompanyCodeID,
                CounterEntryCostCenterID = model.CounterEntryCostCenterID,
                CounterEntryCostCenter = model.CounterEntryCostCenter,
                CounterEntryCostCenterDescription = model.CounterEntryCostCenterDescription,
                CounterEntryCompanyCodeID = model.CounterEntryCompanyCodeID,
                CounterEntryRefID = model.CounterEntryRefID,
                CounterEntryRefType = model.CounterEntryRefType,
                ObjectBookType = model.ObjectBookType,
                ObjectBookTypeRefID = model.ObjectBookTypeRefID,
                DeviceMDLogGroupID = model.DeviceMDLogGroupID,
                InvoiceType = model.InvoiceType,
                StartService = model.StartService,
                EndService = model.EndService,
                FromObjectBookID = model.FromObjectBookID,
                CostPercent = model.CostPercent,
                GroupSequence = model.GroupSequence,
                CostsFromRefID = model.CostsFromRefID,
                CostsFromRefType = model.CostsFromRefType,
                ContractPaymentPlanPaymentMethod = model.ContractPaymentPlanPaymentMethod,
                IsSplittedCosts = model.IsSplittedCosts,
                DistributionKeyCaption = model.DistributionKeyCaption,
                DistributionKeyPercent = model.DistributionKeyPercent,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// List form of the entity-to-IOModel ObjectBook mapping, written inline instead of calling
        /// the single-object method. Order is kept and one IOModel is built per entity, so 500
        /// entities yield 500 new IOModels, all held in memory together once ToList runs.
        /// </summary>
        public static List<ObjectBookIOModel> ToObjectBookIOModel(this List<ObjectBook> entity)
        {
            // The counter-entry fields (cost center, its ID and description, company code, ref ID
            // and ref type) are separate properties and are not checked against CostCenter or
            // CompanyCodeID. Equal and differing values are copied alike.
            return entity.Select(x => new ObjectBookIOModel
            {
                ObjectBookID = x.ObjectBookID,
                ServiceTypeID = x.ServiceTypeID,
                VendorID = x.VendorID,
                BudgetID = x.BudgetID,
                BudgetValueID = x.BudgetValueID,
                BudgetIsCostsReserved = x.BudgetIsCostsReserved,
                RefID = x.RefID,
                RefType = x.RefType,
                ObjectName = x.ObjectName,
                CurrentNumber = x.CurrentNumber,
                DateService = x.DateService,
                Description = x.Description,
                UnitPrice = x.UnitPrice,
                UnitPriceNotDeductible = x.UnitPriceNotDeductible,
                QuantityObjectBook = x.QuantityObjectBook,
                UnitID = x.UnitID,
                Costs = x.Costs,
                CostsNotDeductible = x.CostsNotDeductible,
                TaxRate = x.TaxRate,
                LockAutoTaxRate = x.LockAutoTaxRate,
                DateInvoice = x.DateInvoice,
                InvoiceNo = x.InvoiceNo,
                Notice = x.Notice,
                CostCenterID = x.CostCenterID,
                CostCenter = x.CostCenter,
                CostCenterDescription = x.CostCenterDescription,
                VATExemptionRate = x.VATExemptionRate,
                LockVATExemptionRate = x.LockVATExemptionRate,
                CompanyCodeID = x.CompanyCodeID,
                CounterEntryCostCenterID = x.CounterEntryCostCenterID,
                CounterEntryCostCenter = x.CounterEntryCostCenter,
                CounterEntryCostCenterDescription = x.CounterEntryCostCenterDescription,
                CounterEntryCompanyCodeID = x.CounterEntryCompanyCodeID,
                CounterEntryRefID = x.CounterEntryRefID,
                CounterEntryRefType = x.CounterEntryRefType,
                ObjectBookType = x.ObjectBookType,
                ObjectBookTypeRefID = x.ObjectBookTypeRefID,
                DeviceMDLogGroupID = x.DeviceMDLogGroupID,
                InvoiceType = x.InvoiceType,
                StartService = x.StartService,
                EndService = x.EndService,
                FromObjectBookID = x.FromObjectBookID,
                CostPercent = x.CostPercent,
                GroupSequence = x.GroupSequence,
                CostsFromRefID = x.CostsFromRefID,
                CostsFromRefType = x.CostsFromRefType,
                ContractPaymentPlanPaymentMethod = x.ContractPaymentPlanPaymentMethod,
                IsSplittedCosts = x.IsSplittedCosts,
                DistributionKeyCaption = x.DistributionKeyCaption,
                DistributionKeyPercent = x.DistributionKeyPercent,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Converts an IOModel list to an ObjectBook list. A null receiver raises
        /// ArgumentNullException from Select before any element is read. A null element raises
        /// NullReferenceException partway through, and the entities already built are discarded.
        /// </summary>
        public static List<ObjectBook> ToObjectBook(this List<ObjectBookIOModel> model)
        {
            // GroupSequence and IsSplittedCosts are copied per element without looking at other
            // elements. Any grouping or cost split across rows therefore depends on the values the
            // caller supplies, not on each element's position in the list.
            return model.Select(x => new ObjectBook
            {
                ObjectBookID = x.ObjectBookID,
                ServiceTypeID = x.ServiceTypeID,
                VendorID = x.VendorID,
                BudgetID = x.BudgetID,
                BudgetValueID = x.BudgetValueID,
                BudgetIsCostsReserved = x.BudgetIsCostsReserved,
                RefID = x.RefID,
                RefType = x.RefType,
                ObjectName = x.ObjectName,
                CurrentNumber = x.CurrentNumber,
                DateService = x.DateService,
                Description = x.Description,
                UnitPrice = x.UnitPrice,
                UnitPriceNotDeductible = x.UnitPriceNotDeductible,
                QuantityObjectBook = x.QuantityObjectBook,
                UnitID = x.UnitID,
                Costs = x.Costs,
                CostsNotDeductible = x.CostsNotDeductible,
                TaxRate = x.TaxRate,
                LockAutoTaxRate = x.LockAutoTaxRate,
                DateInvoice = x.DateInvoice,
                InvoiceNo = x.InvoiceNo,
                Notice = x.Notice,
                CostCenterID = x.CostCenterID,
                CostCenter = x.CostCenter,
                CostCenterDescription = x.CostCenterDescription,
                VATExemptionRate = x.VATExemptionRate,
                LockVATExemptionRate = x.LockVATExemptionRate,
                CompanyCodeID = x.CompanyCodeID,
                CounterEntryCostCenterID = x.CounterEntryCostCenterID,
                CounterEntryCostCenter = x.CounterEntryCostCenter,
                CounterEntryCostCenterDescription = x.CounterEntryCostCenterDescription,
                CounterEntryCompanyCodeID = x.CounterEntryCompanyCodeID,
                CounterEntryRefID = x.CounterEntryRefID,
                CounterEntryRefType = x.CounterEntryRefType,
                ObjectBookType = x.ObjectBookType,
                ObjectBookTypeRefID = x.ObjectBookTypeRefID,
                DeviceMDLogGroupID = x.DeviceMDLogGroupID,
                InvoiceType = x.InvoiceType,
                StartService = x.StartService,
                EndService = x.EndService,
                FromObjectBookID = x.FromObjectBookID,
                CostPercent = x.CostPercent,
                GroupSequence = x.GroupSequence,
                CostsFromRefID = x.CostsFromRefID,
                CostsFromRefType = x.CostsFromRefType,
                ContractPaymentPlanPaymentMethod = x.ContractPaymentPlanPaymentMethod,
                IsSplittedCosts = x.IsSplittedCosts,
                DistributionKeyCaption = x.DistributionKeyCaption,
                DistributionKeyPercent = x.DistributionKeyPercent,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Maps the link between an object book temp record and an employee, which consists of
        /// three IDs and nothing else. The result carries no employee details, and an EmployeeID of
        /// 0 passes through as it is.
        /// </summary>
        public static ObjectBookTempEmployeeIOModel ToObjectBookTempEmployeeIOModel(this ObjectBookTempEmployee entity)
        {
            // The single-object and list forms of this link mapping, in both directions, each name
            // the same three properties.
            return new ObjectBookTempEmployeeIOModel()
            {
                ObjectBookTempEmployeeID = entity.ObjectBookTempEmployeeID,
                ObjectBookTempID = entity.ObjectBookTempID,
                EmployeeID = entity.EmployeeID
            };
        }

        /// <summary>
        /// Inverse of the method above. Because ObjectBookTempID is taken from the model, the
        /// caller decides which temp record the entity belongs to.
        /// </summary>
        public static ObjectBookTempEmployee ToObjectBookTempEmployee(this ObjectBookTempEmployeeIOModel model)
        {
            // A fresh entity is returned even when the model holds default IDs; this method looks
            // nothing up.
            return new ObjectBookTempEmployee()
            {
                ObjectBookTempEmployeeID = model.ObjectBookTempEmployeeID,
                ObjectBookTempID = model.ObjectBookTempID,
                EmployeeID = model.EmployeeID
            };
        }

        /// <summary>
        /// List form for employee links, producing one IOModel per link in input order. Links for
        /// the same ObjectBookTempID stay adjacent only if they were adjacent in the input.
        /// </summary>
        public static List<ObjectBookTempEmployeeIOModel> ToObjectBookTempEmployeeIOModel(this List<ObjectBookTempEmployee> entity)
        {
            // ToList runs the projection at once, so the result does not change if the source list
            // is edited later.
            return entity.Select(x => new ObjectBookTempEmployeeIOModel
            {
                ObjectBookTempEmployeeID = x.ObjectBookTempEmployeeID,
                ObjectBookTempID = x.ObjectBookTempID,
                EmployeeID = x.EmployeeID
            }).ToList();
        }

        /// <summary>
        /// Converts an IOModel list to an entity list for employee links, with the same null rules
        /// as the other list mappers: a null list throws ArgumentNullException and a null element
        /// throws NullReferenceException.
        /// </summary>
        public static List<ObjectBookTempEmployee> ToObjectBookTempEmployee(this List<ObjectBookTempEmployeeIOModel> model)
        {
            // Duplicate pairs of ObjectBookTempID and EmployeeID are kept, so two identical models
            // give two entities.
            return model.Select(x => new ObjectBookTempEmployee
            {
                ObjectBookTempEmployeeID = x.ObjectBookTempEmployeeID,
                ObjectBookTempID = x.ObjectBookTempID,
                EmployeeID = x.EmployeeID
            }).ToList();
        }

        /// <summary>
        /// Converts a single temp record to an IOModel. For a list, Select(x =&gt;
        /// x.ToObjectBookTempIOModel()) followed by ToList gives the same per-element result. This
        /// mapping names properties the ObjectBook mappings do not, such as PriceListID,
        /// CounterEntryBudgetID, UserAdminID, IsProcessed and ProcessDate. It does not name some
        /// ObjectBook properties, such as BudgetValueID, so this file offers no direct conversion
        /// between the two.
        /// </summary>
        public static ObjectBookTempIOModel ToObjectBookTempIOModel(this ObjectBookTemp entity)
        {
            // IsProcessed, ProcessDate, ObjectBookTempStatus and ObjectBookTempStatusText are
            // copied independently. A status code and its text can disagree in the result exactly
            // as they did in the source, because nothing here derives one from the other.
            return new ObjectBookTempIOModel()
            {
                ObjectBookTempID = entity.ObjectBookTempID,
                ObjectName = entity.ObjectName,
                ObjectType = entity.ObjectType,
                InventoryNo = entity.InventoryNo,
                ServiceTypeID = entity.ServiceTypeID,
                DepartmentID = entity.DepartmentID,
                VendorID = entity.VendorID,
                DateService = entity.DateService,
                Description = entity.Description,
                Costs = entity.Costs,
                CostsNotDeductible = entity.CostsNotDeductible,
                UnitPrice = entity.UnitPrice,
                UnitPriceNotDeductible = entity.UnitPriceNotDeductible,
                TaxRate = entity.TaxRate,
                QuantityObjectBook = entity.QuantityObjectBook,
                UnitID = entity.UnitID,
                DateInvoice = entity.DateInvoice,
                InvoiceNo = entity.InvoiceNo,
                Notice = entity.Notice,
                BudgetID = entity.BudgetID,
                CostCenterID = entity.CostCenterID,
                CostCenter = entity.CostCenter,
                CostCenterDescription = entity.CostCenterDescription,
                VATExemptionRate = entity.VATExemptionRate,
                CompanyCodeID = entity.CompanyCodeID,
                ObjectBookType = entity.ObjectBookType,
                ObjectBookTypeRefID = entity.ObjectBookTypeRefID,
                StartService = entity.StartService,
                EndService = entity.EndService,
                FromObjectBookID = entity.FromObjectBookID,
                PriceListID = entity.PriceListID,
                CounterEntryCostCenterID = entity.CounterEntryCostCenterID,
                CounterEntryCostCenter = entity.CounterEntryCostCenter,
                CounterEntryCostCenterDescription = entity.CounterEntryCostCenterDescription,
                CounterEntryBudgetID = entity.CounterEntryBudgetID,
                CounterEntryCompanyCodeID = entity.CounterEntryCompanyCodeID,
                CounterEntryRefType = entity.CounterEntryRefType,
                CounterEntryRefID = entity.CounterEntryRefID,
                ObjectBookTempStatus = entity.ObjectBookTempStatus,
                ObjectBookTempStatusText = entity.ObjectBookTempStatusText,
                IsProcessed = entity.IsProcessed,
                ProcessDate = entity.ProcessDate,
                IsPhys = entity.IsPhys,
                DevicePercent = entity.DevicePercent,
                Mandator = entity.Mandator,
                Location = entity.Location,
                RefID = entity.RefID,
                RefType = entity.RefType,
                UserAdminID = entity.UserAdminID,
                OutDate = entity.OutDate,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Converts an IOModel back to an ObjectBookTemp, naming the same fifty-three properties as
        /// the method above in the same order, so a round trip keeps every value they cover.
        /// </summary>
        public static ObjectBookTemp ToObjectBookTemp(this ObjectBookTempIOModel model)
        {
            // StartService, EndService and OutDate are copied without being compared, so an
            // EndService earlier than StartService reaches the entity unchanged. DevicePercent is
            // copied as a plain value, and a value such as 150 is not clamped.
            return new ObjectBookTemp()
            {
                ObjectBookTempID = model.ObjectBookTempID,
                ObjectName = model.ObjectName,
                ObjectType = model.ObjectType,
                InventoryNo = model.InventoryNo,
                ServiceTypeID = model.ServiceTypeID,
                DepartmentID = model.DepartmentID,
                VendorID = model.VendorID,
                DateService = model.DateService,
                Description = model.Description,
                Costs = model.Costs,
                CostsNotDeductible = model.CostsNotDeductible,
                UnitPrice = model.UnitPrice,
                UnitPriceNotDeductible = model.UnitPriceNotDeductible,
                TaxRate = model.TaxRate,
                QuantityObjectBook = model.QuantityObjectBook,
                UnitID = model.UnitID,
                DateInvoice = model.DateInvoice,
                InvoiceNo = model.InvoiceNo,
                Notice = model.Notice,
                BudgetID = model.BudgetID,
                CostCenterID = model.CostCenterID,
                CostCenter = model.CostCenter,
                CostCenterDescription = model.CostCenterDescription,
                VATExemptionRate = model.VATExemptionRate,
                CompanyCodeID = model.CompanyCodeID,
                ObjectBookType = model.ObjectBookType,
                ObjectBookTypeRefID = model.ObjectBookTypeRefID,
                StartService = model.StartService,
                EndService = model.EndService,
                FromObjectBookID = model.FromObjectBookID,
                PriceListID = model.PriceListID,
                CounterEntryCostCenterID = model.CounterEntryCostCenterID,
                CounterEntryCostCenter = model.CounterEntryCostCenter,
                CounterEntryCostCenterDescription = model.CounterEntryCostCenterDescription,
                CounterEntryBudgetID = model.CounterEntryBudgetID,
                CounterEntryCompanyCodeID = model.CounterEntryCompanyCodeID,
                CounterEntryRefType = model.CounterEntryRefType,
                CounterEntryRefID = model.CounterEntryRefID,
                ObjectBookTempStatus = model.ObjectBookTempStatus,
                ObjectBookTempStatusText = model.ObjectBookTempStatusText,
                IsProcessed = model.IsProcessed,
                ProcessDate = model.ProcessDate,
                IsPhys = model.IsPhys,
                DevicePercent = model.DevicePercent,
                Mandator = model.Mandator,
                Location = model.Location,
                RefID = model.RefID,
                RefType = model.RefType,
                UserAdminID = model.UserAdminID,
                OutDate = model.OutDate,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }
    }

}
