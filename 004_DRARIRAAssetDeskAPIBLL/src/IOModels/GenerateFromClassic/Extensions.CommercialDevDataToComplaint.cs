/*
 * Converts between database entity classes and their IO model counterparts for commercial device
 * data, company codes, complaint events and complaints. Most methods copy the properties one to
 * one, either for a single object or for a list projected with Select and materialized with
 * ToList. The exception is the two-argument ToCommercialDevData overload, which merges a model
 * into an existing entity: it copies the ID and DeviceID only when they carry a value, copies the
 * remaining business fields unconditionally, and leaves the three audit fields untouched.
 * CompanyCode is the one type whose properties are renamed in transit: entity Description maps to
 * model CompanyCodeDescription, and back again. The methods keep no shared state, so they can be
 * called in any order, but a property added to an entity or model must be added by hand to every
 * mapper for that type.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public static partial class Extensions
{
    /// <summary>
    /// Builds a brand-new entity from a single model, copying every property, including the primary
    /// key and the LastUpdate, LastUpdateUser and LastUpdateLogOnUser audit fields. This differs
    /// from the two-argument overload further down, which skips those audit fields. Calling this on
    /// a null model throws a NullReferenceException at the first property read, because an
    /// extension method's receiver is not null-checked.
    /// </summary>
    public static CommercialDevData ToCommercialDevData(this CommercialDevDataIOModel model)
    {
        // A model whose CommercialDevDataID is 0 produces an entity with ID 0 here. No check tells
        // new records from existing ones, so the caller decides how the result is stored.
        var rtnEntityClass = new CommercialDevData
        {
            CommercialDevDataID = model.CommercialDevDataID,
            DeviceID = model.DeviceID,
            VendorID = model.VendorID,
            ArticleID = model.ArticleID,
            PriceListID = model.PriceListID,
            FinanceTypeID = model.FinanceTypeID,
            ServiceTypeID = model.ServiceTypeID,
            InventoryNo = model.InventoryNo,
            AssetNo = model.AssetNo,
            PurchaseDate = model.PurchaseDate,
            DeliveryDate = model.DeliveryDate,
            PurchasePrice = model.PurchasePrice,
            TaxRate = model.TaxRate,
            LockAutoTaxRate = model.LockAutoTaxRate,
            Description = model.Description,
            OutDate = model.OutDate,
            ArticleNo = model.ArticleNo,
            ManuPartNumber = model.ManuPartNumber,
            WarrantyEnd = model.WarrantyEnd,
            IsWarrantyEndReminding = model.IsWarrantyEndReminding,
            WarrantyEndRemindDate = model.WarrantyEndRemindDate,
            MaintenanceEnd = model.MaintenanceEnd,
            IsMaintenanceEndReminding = model.IsMaintenanceEndReminding,
            MaintenanceEndRemindDate = model.MaintenanceEndRemindDate,
            AFAActiv = model.AFAActiv,
            AFABasicprice = model.AFABasicprice,
            AFAUsingPeriod = model.AFAUsingPeriod,
            AFAStartDate = model.AFAStartDate,
            AFAEndDate = model.AFAEndDate,
            AFAAccount = model.AFAAccount,
            AFAIsBookDiffering = model.AFAIsBookDiffering,
            AFADifferingCostCenterID = model.AFADifferingCostCenterID,
            AFADifferingRefID = model.AFADifferingRefID,
            AFADifferingRefType = model.AFADifferingRefType,
            LeasingActiv = model.LeasingActiv,
            LeasingVendorID = model.LeasingVendorID,
            LeasingPeriod = model.LeasingPeriod,
            LeasingDownPayment = model.LeasingDownPayment,
            LeasingRate = model.LeasingRate,
            LeasingStartDate = model.LeasingStartDate,
            LeasingEndDate = model.LeasingEndDate,
            Leasingfactor = model.Leasingfactor,
            LeasingBasicprice = model.LeasingBasicprice,
            LeasingRemainValue = model.LeasingRemainValue,
            LeasingAccount = model.LeasingAccount,
            LeasingCalculatedTo = model.LeasingCalculatedTo,
            DailyValue = model.DailyValue,
            MonthlyValue = model.MonthlyValue,
            ChargedValue = model.ChargedValue,
            CreditValue = model.CreditValue,
            ContactPersonID = model.ContactPersonID,
            ContactPersonName = model.ContactPersonName,
            ContactPersonTitle = model.ContactPersonTitle,
            ContactPersonPhone = model.ContactPersonPhone,
            OrderNumber = model.OrderNumber,
            ExtOrderNumber = model.ExtOrderNumber,
            PurchaseOrderID = model.PurchaseOrderID,
            PurchaseOrderItemID = model.PurchaseOrderItemID,
            SaleOrderID = model.SaleOrderID,
            SaleOrderNumber = model.SaleOrderNumber,
            DeliveryNote = model.DeliveryNote,
            InvoiceNo = model.InvoiceNo,
            InvoiceDate = model.InvoiceDate,
            MonthlyCosts = model.MonthlyCosts,
            ExternalNo = model.ExternalNo,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser,
        };
        // The returned object is never linked to any other entity instance, so changing it affects
        // no earlier result of this mapper.
        return rtnEntityClass;
    }

    /// <summary>
    /// Maps a list of entities to IO models element by element. Select keeps the source order, so
    /// the result at index i comes from entity i. An empty list gives an empty list. A null list
    /// makes Select throw ArgumentNullException, and a null element throws a NullReferenceException
    /// inside the lambda.
    /// </summary>
    public static List<CommercialDevDataIOModel> ToCommercialDevDataIOModel(this List<CommercialDevData> entity)
    {
        // ToList forces the projection to run immediately, so the returned list is a separate
        // snapshot: adding items to or removing them from the source list afterwards does not
        // change it.
        var rtnClass = entity.Select(x => new CommercialDevDataIOModel()
        {
            CommercialDevDataID = x.CommercialDevDataID,
            DeviceID = x.DeviceID,
            VendorID = x.VendorID,
            ArticleID = x.ArticleID,
            PriceListID = x.PriceListID,
            FinanceTypeID = x.FinanceTypeID,
            ServiceTypeID = x.ServiceTypeID,
            InventoryNo = x.InventoryNo,
            AssetNo = x.AssetNo,
            PurchaseDate = x.PurchaseDate,
            DeliveryDate = x.DeliveryDate,
            PurchasePrice = x.PurchasePrice,
            TaxRate = x.TaxRate,
            LockAutoTaxRate = x.LockAutoTaxRate,
            Description = x.Description,
            OutDate = x.OutDate,
            ArticleNo = x.ArticleNo,
            ManuPartNumber = x.ManuPartNumber,
            WarrantyEnd = x.WarrantyEnd,
            IsWarrantyEndReminding = x.IsWarrantyEndReminding,
            WarrantyEndRemindDate = x.WarrantyEndRemindDate,
            MaintenanceEnd = x.MaintenanceEnd,
            IsMaintenanceEndReminding = x.IsMaintenanceEndReminding,
            MaintenanceEndRemindDate = x.MaintenanceEndRemindDate,
            AFAActiv = x.AFAActiv,
            AFABasicprice = x.AFABasicprice,
            AFAUsingPeriod = x.AFAUsingPeriod,
            AFAStartDate = x.AFAStartDate,
            AFAEndDate = x.AFAEndDate,
            AFAAccount = x.AFAAccount,
            AFAIsBookDiffering = x.AFAIsBookDiffering,
            AFADifferingCostCenterID = x.AFADifferingCostCenterID,
            AFADifferingRefID = x.AFADifferingRefID,
            AFADifferingRefType = x.AFADifferingRefType,
            LeasingActiv = x.LeasingActiv,
            LeasingVendorID = x.LeasingVendorID,
            LeasingPeriod = x.LeasingPeriod,
            LeasingDownPayment = x.LeasingDownPayment,
            LeasingRate = x.LeasingRate,
            LeasingStartDate = x.LeasingStartDate,
            LeasingEndDate = x.LeasingEndDate,
            Leasingfactor = x.Leasingfactor,
            LeasingBasicprice = x.LeasingBasicprice,
            LeasingRemainValue = x.LeasingRemainValue,
            LeasingAccount = x.LeasingAccount,
            LeasingCalculatedTo = x.LeasingCalculatedTo,
            DailyValue = x.DailyValue,
            MonthlyValue = x.MonthlyValue,
            ChargedValue = x.ChargedValue,
            CreditValue = x.CreditValue,
            ContactPersonID = x.ContactPersonID,
            ContactPersonName = x.ContactPersonName,
            ContactPersonTitle = x.ContactPersonTitle,
            ContactPersonPhone = x.ContactPersonPhone,
            OrderNumber = x.OrderNumber,
            ExtOrderNumber = x.ExtOrderNumber,
            PurchaseOrderID = x.PurchaseOrderID,
            PurchaseOrderItemID = x.PurchaseOrderItemID,
            SaleOrderID = x.SaleOrderID,
            SaleOrderNumber = x.SaleOrderNumber,
            DeliveryNote = x.DeliveryNote,
            InvoiceNo = x.InvoiceNo,
            InvoiceDate = x.InvoiceDate,
            MonthlyCosts = x.MonthlyCosts,
            ExternalNo = x.ExternalNo,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
        }).ToList();
        // Every call allocates a new list, even when the input is empty, so callers may modify the
        // result freely.
        return rtnClass;
    }

    /// <summary>
    /// This is the list counterpart of the single-model mapper above, with the same full copy per
    /// element, including IDs and audit fields. The order, empty-input and null-input behavior
    /// matches the entity-to-model list mapper.
    /// </summary>
    public static List<CommercialDevData> ToCommercialDevData(this List<CommercialDevDataIOModel> model)
    {
        var rtnClass = model.Select(x => new CommercialDevData()
        {
            CommercialDevDataID = x.CommercialDevDataID,
            DeviceID = x.DeviceID,
            VendorID = x.VendorID,
            ArticleID = x.ArticleID,
            PriceListID = x.PriceListID,
            FinanceTypeID = x.FinanceTypeID,
            ServiceTypeID = x.ServiceTypeID,
            InventoryNo = x.InventoryNo,
            AssetNo = x.AssetNo,
            PurchaseDate = x.PurchaseDate,
            DeliveryDate = x.DeliveryDate,
            PurchasePrice = x.PurchasePrice,
            TaxRate = x.TaxRate,
            LockAutoTaxRate = x.LockAutoTaxRate,
            Description = x.Description,
            OutDate = x.OutDate,
            ArticleNo = x.ArticleNo,
            ManuPartNumber = x.ManuPartNumber,
            WarrantyEnd = x.WarrantyEnd,
            IsWarrantyEndReminding = x.IsWarrantyEndReminding,
            WarrantyEndRemindDate = x.WarrantyEndRemindDate,
            MaintenanceEnd = x.MaintenanceEnd,
            IsMaintenanceEndReminding = x.IsMaintenanceEndReminding,
            MaintenanceEndRemindDate = x.MaintenanceEndRemindDate,
            AFAActiv = x.AFAActiv,
            AFABasicprice = x.AFABasicprice,
            AFAUsingPeriod = x.AFAUsingPeriod,
            AFAStartDate = x.AFAStartDate,
            AFAEndDate = x.AFAEndDate,
            AFAAccount = x.AFAAccount,
            AFAIsBookDiffering = x.AFAIsBookDiffering,
            AFADifferingCostCenterID = x.AFADifferingCostCenterID,
            AFADifferingRefID = x.AFADifferingRefID,
            AFADifferingRefType = x.AFADifferingRefType,
            LeasingActiv = x.LeasingActiv,
            LeasingVendorID = x.LeasingVendorID,
            LeasingPeriod = x.LeasingPeriod,
            LeasingDownPayment = x.LeasingDownPayment,
            LeasingRate = x.LeasingRate,
            LeasingStartDate = x.LeasingStartDate,
            LeasingEndDate = x.LeasingEndDate,
            Leasingfactor = x.Leasingfactor,
            LeasingBasicprice = x.LeasingBasicprice,
            LeasingRemainValue = x.LeasingRemainValue,
            LeasingAccount = x.LeasingAccount,
            LeasingCalculatedTo = x.LeasingCalculatedTo,
            DailyValue = x.DailyValue,
            MonthlyValue = x.MonthlyValue,
            ChargedValue = x.ChargedValue,
            CreditValue = x.CreditValue,
            ContactPersonID = x.ContactPersonID,
            ContactPersonName = x.ContactPersonName,
            ContactPersonTitle = x.ContactPersonTitle,
            ContactPersonPhone = x.ContactPersonPhone,
            OrderNumber = x.OrderNumber,
            ExtOrderNumber = x.ExtOrderNumber,
            PurchaseOrderID = x.PurchaseOrderID,
            PurchaseOrderItemID = x.PurchaseOrderItemID,
            SaleOrderID = x.SaleOrderID,
            SaleOrderNumber = x.SaleOrderNumber,
            DeliveryNote = x.DeliveryNote,
            InvoiceNo = x.InvoiceNo,
            InvoiceDate = x.InvoiceDate,
            MonthlyCosts = x.MonthlyCosts,
            ExternalNo = x.ExternalNo,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
        }).ToList();
        return rtnClass;
    }

    /// <summary>
    /// Writes a model's values onto an entity. If commercialDevDataUpdate is non-null, that exact
    /// instance is mutated and returned, so the caller's reference sees the changes. If it is null,
    /// a new entity is created and filled instead. The ID and DeviceID are copied only when
    /// present; all later business fields are overwritten unconditionally; the audit fields are
    /// never touched.
    /// </summary>
    public static CommercialDevData ToCommercialDevData(this CommercialDevDataIOModel model,
        CommercialDevData? commercialDevDataUpdate)
    {
        // Here is how the choice plays out. If an existing entity is passed, rtnEntityClass is
        // that same object. If null is passed, it is a fresh CommercialDevData with whatever
        // values its constructor gives.
        var rtnEntityClass = commercialDevDataUpdate ?? new CommercialDevData();

        // A model ID of 0 counts as "not supplied", so an existing entity keeps its own key. For
        // example, model ID 0 with existing ID 57 leaves 57, while model ID 12 with existing ID 57
        // sets 12. When a new entity is created and the model ID is 0, the ID stays at the
        // entity's constructed value.
        if (model.CommercialDevDataID != 0)
        {
            rtnEntityClass.CommercialDevDataID = model.CommercialDevDataID;
        }

        // A null DeviceID in the model leaves the target's DeviceID unchanged. For example, a null
        // model value over an existing DeviceID of 8 keeps 8. As a result, this overload cannot
        // reset DeviceID to null on an existing entity.
        if (model.DeviceID != null )
        {
            rtnEntityClass.DeviceID = model.DeviceID;
        }      

        // From here on, every field is copied without a check, so a null or default value in the
        // model overwrites the target. For example, a model with InvoiceNo null clears an existing
        // InvoiceNo. Callers must therefore send the complete set of values, not only the changed
        // ones.
        rtnEntityClass.VendorID = model.VendorID;
        rtnEntityClass.ArticleID = model.ArticleID;
        rtnEntityClass.PriceListID = model.PriceListID;
        rtnEntityClass.FinanceTypeID = model.FinanceTypeID;
        rtnEntityClass.ServiceTypeID = model.ServiceTypeID;
        rtnEntityClass.InventoryNo = model.InventoryNo;
        rtnEntityClass.AssetNo = model.AssetNo;
        rtnEntityClass.PurchaseDate = model.PurchaseDate;
        rtnEntityClass.DeliveryDate = model.DeliveryDate;
        rtnEntityClass.PurchasePrice = model.PurchasePrice;
        rtnEntityClass.TaxRate = model.TaxRate;
        rtnEntityClass.LockAutoTaxRate = model.LockAutoTaxRate;
        rtnEntityClass.Description = model.Description;
        rtnEntityClass.OutDate = model.OutDate;
        rtnEntityClass.ArticleNo = model.ArticleNo;
        rtnEntityClass.ManuPartNumber = model.ManuPartNumber;
        rtnEntityClass.WarrantyEnd = model.WarrantyEnd;
        rtnEntityClass.IsWarrantyEndReminding = model.IsWarrantyEndReminding;
        rtnEntityClass.WarrantyEndRemindDate = model.WarrantyEndRemindDate;
        rtnEntityClass.MaintenanceEnd = model.MaintenanceEnd;
        rtnEntityClass.IsMaintenanceEndReminding = model.IsMaintenanceEndReminding;
        rtnEntityClass.MaintenanceEndRemindDate = model.MaintenanceEndRemindDate;
        // The AFA group and the Leasing group below are copied field by field, with no dependency
        // on their AFAActiv or LeasingActiv flags. Inactive blocks still overwrite the stored
        // dates, prices and accounts with whatever the model holds.
        rtnEntityClass.AFAActiv = model.AFAActiv;
        rtnEntityClass.AFABasicprice = model.AFABasicprice;
        rtnEntityClass.AFAUsingPeriod = model.AFAUsingPeriod;
        rtnEntityClass.AFAStartDate = model.AFAStartDate;
        rtnEntityClass.AFAEndDate = model.AFAEndDate;
        rtnEntityClass.AFAAccount = model.AFAAccount;
        rtnEntityClass.AFAIsBookDiffering = model.AFAIsBookDiffering;
        rtnEntityClass.AFADifferingCostCenterID = model.AFADifferingCostCenterID;
        rtnEntityClass.AFADifferingRefID = model.AFADifferingRefID;
        rtnEntityClass.AFADifferingRefType = model.AFADifferingRefType;
        rtnEntityClass.LeasingActiv = model.LeasingActiv;
        rtnEntityClass.LeasingVendorID = model.LeasingVendorID;
        rtnEntityClass.LeasingPeriod = model.LeasingPeriod;
        rtnEntityClass.LeasingDownPayment = model.LeasingDownPayment;
        rtnEntityClass.LeasingRate = model.LeasingRate;
        rtnEntityClass.LeasingStartDate = model.LeasingStartDate;
        rtnEntityClass.LeasingEndDate = model.LeasingEndDate;
        rtnEntityClass.Leasingfactor = model.Leasingfactor;
        rtnEntityClass.LeasingBasicprice = model.LeasingBasicprice;
        rtnEntityClass.LeasingRemainValue = model.LeasingRemainValue;
        rtnEntityClass.LeasingAccount = model.LeasingAccount;
        rtnEntityClass.LeasingCalculatedTo = model.LeasingCalculatedTo;
        // The computed-looking values DailyValue, MonthlyValue, ChargedValue and CreditValue are
        // taken from the model as given. Nothing here recalculates them from the leasing or price
        // fields.
        rtnEntityClass.DailyValue = model.DailyValue;
        rtnEntityClass.MonthlyValue = model.MonthlyValue;
        rtnEntityClass.ChargedValue = model.ChargedValue;
        rtnEntityClass.CreditValue = model.CreditValue;
        rtnEntityClass.ContactPersonID = model.ContactPersonID;
        rtnEntityClass.ContactPersonName = model.ContactPersonName;
        rtnEntityClass.ContactPersonTitle = model.ContactPersonTitle;
        rtnEntityClass.ContactPersonPhone = model.ContactPersonPhone;
        rtnEntityClass.OrderNumber = model.OrderNumber;
        rtnEntityClass.ExtOrderNumber = model.ExtOrderNumber;
        rtnEntityClass.PurchaseOrderID = model.PurchaseOrderID;
        rtnEntityClass.PurchaseOrderItemID = model.PurchaseOrderItemID;
        rtnEntityClass.SaleOrderID = model.SaleOrderID;
        rtnEntityClass.SaleOrderNumber = model.SaleOrderNumber;
        rtnEntityClass.DeliveryNote = model.DeliveryNote;
        rtnEntityClass.InvoiceNo = model.InvoiceNo;
        rtnEntityClass.InvoiceDate = model.InvoiceDate;
        rtnEntityClass.MonthlyCosts = model.MonthlyCosts;
        rtnEntityClass.ExternalNo = model.ExternalNo;
        // LastUpdate, LastUpdateUser and LastUpdateLogOnUser are not assigned by this overload. An
        // existing entity keeps its previous audit values, and a new one keeps its constructed
        // values until the caller sets them.
        return rtnEntityClass;
    }

    /// <summary>
    /// Maps a single CompanyCode entity to its IO model. Every property keeps its name except
    /// Description, which lands in CompanyCodeDescription. A null entity throws a
    /// NullReferenceException at the first property read.
    /// </summary>
    public static CompanyCodeIOModel ToCompanyCodeIOModel(this CompanyCode entity)
    {
        // The audit fields and the last-run dates for AFA, leasing and cost calculation pass
        // through unchanged, so the model shows the stored values exactly.
        var rtnClass = new CompanyCodeIOModel()
        {
            CompanyCodeID = entity.CompanyCodeID,
            RegionID = entity.RegionID,
            TermsOfPaymentID = entity.TermsOfPaymentID,
            CompanyCodeCode = entity.CompanyCodeCode,
            CompanyCodeName = entity.CompanyCodeName,
            SystemEntry = entity.SystemEntry,
            CompanyCodeDescription = entity.Description,
            CurrencyCode = entity.CurrencyCode,
            ExternalNo = entity.ExternalNo,
            LastAFARunDate = entity.LastAFARunDate,
            LastLeasingRunDate = entity.LastLeasingRunDate,
            LastCostCalculationRunDate = entity.LastCostCalculationRunDate,
            CostCalculationPriceMarkup = entity.CostCalculationPriceMarkup,
            DebitorNumber = entity.DebitorNumber,
            DebitorTaxID = entity.DebitorTaxID,
            DebitorType = entity.DebitorType,
            InvoicingType = entity.InvoicingType,
            BillingOfServiceType = entity.BillingOfServiceType,
            IsAssetManagement = entity.IsAssetManagement,
            CostCenterID = entity.CostCenterID,
            IsSeller = entity.IsSeller,
            IsAgent = entity.IsAgent,
            IsDirectDebit = entity.IsDirectDebit,
            Remittee = entity.Remittee,
            IBAN = entity.IBAN,
            BIC = entity.BIC,
            Institute = entity.Institute,
            MandateReferenceNo = entity.MandateReferenceNo,
            CreditorNo = entity.CreditorNo,
            Notice = entity.Notice,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            City = entity.City,
            CountryID = entity.CountryID,
            HasSaleTax = entity.HasSaleTax
        };
        // The result is a new object on every call, and nothing links it back to the entity.
        return rtnClass;
    }

    /// <summary>
    /// This is the reverse of the entity-to-model mapper above. CompanyCodeDescription goes back
    /// into Description, so the pair round-trips every property both of them list.
    /// </summary>
    public static CompanyCode ToCompanyCode(this CompanyCodeIOModel model)
    {
        // The ID, audit fields and run dates are all taken from the model. A model built with
        // default values yields an entity with those same defaults, and nothing is filled in.
        var rtnClass = new CompanyCode()
        {
            CompanyCodeID = model.CompanyCodeID,
            RegionID = model.RegionID,
            TermsOfPaymentID = model.TermsOfPaymentID,
            CompanyCodeCode = model.CompanyCodeCode,
            CompanyCodeName = model.CompanyCodeName,
            SystemEntry = model.SystemEntry,
            Description = model.CompanyCodeDescription,
            CurrencyCode = model.CurrencyCode,
            ExternalNo = model.ExternalNo,
            LastAFARunDate = model.LastAFARunDate,
            LastLeasingRunDate = model.LastLeasingRunDate,
            LastCostCalculationRunDate = model.LastCostCalculationRunDate,
            CostCalculationPriceMarkup = model.CostCalculationPriceMarkup,
            DebitorNumber = model.DebitorNumber,
            DebitorTaxID = model.DebitorTaxID,
            DebitorType = model.DebitorType,
            InvoicingType = model.InvoicingType,
            BillingOfServiceType = model.BillingOfServiceType,
            IsAssetManagement = model.IsAssetManagement,
            CostCenterID = model.CostCenterID,
            IsSeller = model.IsSeller,
            IsAgent = model.IsAgent,
            IsDirectDebit = model.IsDirectDebit,
            Remittee = model.Remittee,
            IBAN = model.IBAN,
            BIC = model.BIC,
            Institute = model.Institute,
            MandateReferenceNo = model.MandateReferenceNo,
            CreditorNo = model.CreditorNo,
            Notice = model.Notice,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            City = model.City,
            CountryID = model.CountryID,
            HasSaleTax = model.HasSaleTax
        };
        // This returns a new entity that no earlier result shares, so the caller decides how to
        // store it.
        return rtnClass;
    }

    /// <summary>
    /// This is the list version of the entity-to-model mapper, including the
    /// Description-to-CompanyCodeDescription rename. The result keeps the input order and is
    /// materialized at once by ToList. An empty list gives an empty list, and a null list makes
    /// Select throw ArgumentNullException.
    /// </summary>
    public static List<CompanyCodeIOModel> ToCompanyCodeIOModel(this List<CompanyCode> entity)
    {
        var rtnClass = entity.Select(x => new CompanyCodeIOModel()
        {
            CompanyCodeID = x.CompanyCodeID,
            RegionID = x.RegionID,
            TermsOfPaymentID = x.TermsOfPaymentID,
            CompanyCodeCode = x.CompanyCodeCode,
            CompanyCodeName = x.CompanyCodeName,
            SystemEntry = x.SystemEntry,
            CompanyCodeDescription = x.Description,
            CurrencyCode = x.CurrencyCode,
            ExternalNo = x.ExternalNo,
            LastAFARunDate = x.LastAFARunDate,
            LastLeasingRunDate = x.LastLeasingRunDate,
            LastCostCalculationRunDate = x.LastCostCalculationRunDate,
            CostCalculationPriceMarkup = x.CostCalculationPriceMarkup,
            DebitorNumber = x.DebitorNumber,
            DebitorTaxID = x.DebitorTaxID,
            DebitorType = x.DebitorType,
            InvoicingType = x.InvoicingType,
            BillingOfServiceType = x.BillingOfServiceType,
            IsAssetManagement = x.IsAssetManagement,
            CostCenterID = x.CostCenterID,
            IsSeller = x.IsSeller,
            IsAgent = x.IsAgent,
            IsDirectDebit = x.IsDirectDebit,
            Remittee = x.Remittee,
            IBAN = x.IBAN,
            BIC = x.BIC,
            Institute = x.Institute,
            MandateReferenceNo = x.MandateReferenceNo,
            CreditorNo = x.CreditorNo,
            Notice = x.Notice,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            City = x.City,
            CountryID = x.CountryID,
            HasSaleTax = x.HasSaleTax
        }).ToList();
        return rtnClass;
    }

    /// <summary>
    /// This is the list version of the model-to-entity mapper, which moves CompanyCodeDescription
    /// back into Description for each element. Order, snapshot and null behavior are the same as in
    /// the other list mappers.
    /// </summary>
    public static List<CompanyCode> ToCompanyCode(this List<CompanyCodeIOModel> model)
    {
        var rtnClass = model.Select(x => new CompanyCode()
        {
            CompanyCodeID = x.CompanyCodeID,
            RegionID = x.RegionID,
            TermsOfPaymentID = x.TermsOfPaymentID,
            CompanyCodeCode = x.CompanyCodeCode,
            CompanyCodeName = x.CompanyCodeName,
            SystemEntry = x.SystemEntry,
            Description = x.CompanyCodeDescription,
            CurrencyCode = x.CurrencyCode,
            ExternalNo = x.ExternalNo,
            LastAFARunDate = x.LastAFARunDate,
            LastLeasingRunDate = x.LastLeasingRunDate,
            LastCostCalculationRunDate = x.LastCostCalculationRunDate,
            CostCalculationPriceMarkup = x.CostCalculationPriceMarkup,
            DebitorNumber = x.DebitorNumber,
            DebitorTaxID = x.DebitorTaxID,
            DebitorType = x.DebitorType,
            InvoicingType = x.InvoicingType,
            BillingOfServiceType = x.BillingOfServiceType,
            IsAssetManagement = x.IsAssetManagement,
            CostCenterID = x.CostCenterID,
            IsSeller = x.IsSeller,
            IsAgent = x.IsAgent,
            IsDirectDebit = x.IsDirectDebit,
            Remittee = x.Remittee,
            IBAN = x.IBAN,
            BIC = x.BIC,
            Institute = x.Institute,
            MandateReferenceNo = x.MandateReferenceNo,
            CreditorNo = x.CreditorNo,
            Notice = x.Notice,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            City = x.City,
            CountryID = x.CountryID,
            HasSaleTax = x.HasSaleTax
        }).ToList();
        return rtnClass;
    }

    /// <summary>
    /// Projects company codes to a three-field summary: ID, code and name. Every other property is
    /// dropped, so these results cannot be mapped back into complete CompanyCode entities. Order is
    /// preserved, and an empty input gives an empty list.
    /// </summary>
    public static List<CompanyCodeListIOModel> ToCompanyCodeListIOModel(this List<CompanyCode> entity)
    {
        // Because only three fields are read, this projection works even when an entity's other
        // properties hold defaults or nulls.
        var rtnClass = entity.Select(x => new CompanyCodeListIOModel()
        {
            CompanyCodeID = x.CompanyCodeID,
            CompanyCodeCode = x.CompanyCodeCode,
            CompanyCodeName = x.CompanyCodeName
        }).ToList();
        return rtnClass;
    }

    /// <summary>
    /// Maps a single complaint event entity to its IO model, copying the key, the parent
    /// ComplaintID, comment, date, user and the three audit fields. No names change, so each
    /// property maps to its same-named counterpart.
    /// </summary>
    public static ComplaintEventIOModel ToComplaintEventIOModel(this ComplaintEvent entity)
    {
        // ComplaintID is copied as is, so the model points at the same parent complaint. Nothing
        // here checks that the complaint exists.
        var rtnClass = new ComplaintEventIOModel()
        {
            ComplaintEventID = entity.ComplaintEventID,
            ComplaintID = entity.ComplaintID,
            ComplaintEventComment = entity.ComplaintEventComment,
            ComplaintEventDate= entity.ComplaintEventDate,
            ComplaintEventUser = entity.ComplaintEventUser,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
        return rtnClass;
    }

    /// <summary>
    /// This is the reverse of the event mapper above, with the same eight properties. The pair
    /// therefore round-trips a complaint event without loss of the listed fields.
    /// </summary>
    public static ComplaintEvent ToComplaintEvent(this ComplaintEventIOModel model)
    {
        var rtnClass = new ComplaintEvent()
        {
            ComplaintEventID = model.ComplaintEventID,
            ComplaintID = model.ComplaintID,
            ComplaintEventComment = model.ComplaintEventComment,
            ComplaintEventDate = model.ComplaintEventDate,
            ComplaintEventUser = model.ComplaintEventUser,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
        return rtnClass;
    }

    /// <summary>
    /// This is the list version of the event entity-to-model mapper. Order is kept, ToList makes an
    /// immediate snapshot, an empty input yields an empty list, and a null input throws
    /// ArgumentNullException from Select.
    /// </summary>
    public static List<ComplaintEventIOModel> ToComplaintEventIOModel(this List<ComplaintEvent> entity)
    {
        var rtnClass = entity.Select(x => new ComplaintEventIOModel()
        {
            ComplaintEventID = x.ComplaintEventID,
            ComplaintID = x.ComplaintID,
            ComplaintEventComment = x.ComplaintEventComment,
            ComplaintEventDate= x.ComplaintEventDate,
            ComplaintEventUser = x.ComplaintEventUser,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
        return rtnClass;
    }

    /// <summary>
    /// This is the list version of the event model-to-entity mapper, with the same order, snapshot
    /// and null behavior as the entity-to-model list mapper.
    /// </summary>
    public static List<ComplaintEvent> ToComplaintEvent(this List<ComplaintEventIOModel> model)
    {
        var rtnClass = model.Select(x => new ComplaintEvent()
        {
            ComplaintEventID = x.ComplaintEventID,
            ComplaintID = x.ComplaintID,
            ComplaintEventComment = x.ComplaintEventComment,
            ComplaintEventDate = x.ComplaintEventDate,
            ComplaintEventUser = x.ComplaintEventUser,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser
        }).ToList();
        return rtnClass;
    }

    /// <summary>
    /// Maps a complaint entity to its IO model, copying the key, the PurchaseOrderID, EmployeeID
    /// and DeviceID references, the number, reason, dates, status, description, reminder date and
    /// audit fields. None of the related objects are loaded or mapped, only their IDs.
    /// </summary>
    public static ComplaintIOModel ToComplaintIOModel(this Complaint entity)
    {
        // ComplaintStatus and ReminderDate are taken over directly. No status transition or date
        // check happens during the conversion.
        var rtnClass = new ComplaintIOModel()
        {
            ComplaintID = entity.ComplaintID,
            PurchaseOrderID = entity.PurchaseOrderID,
            EmployeeID = entity.EmployeeID,
            DeviceID = entity.DeviceID,
            ComplaintNo = entity.ComplaintNo,
            ComplaintReason = entity.ComplaintReason,
            ComplaintDate = entity.ComplaintDate,
            ComplaintFinishedDate = entity.ComplaintFinishedDate,
            ComplaintStatus = entity.ComplaintStatus,
            Description = entity.Description,
            ReminderDate = entity.ReminderDate,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
        return rtnClass;
    }

    /// <summary>
    /// This is the reverse of the complaint mapper above, covering the same fourteen properties. It
    /// always creates a new entity, unlike the merge overload for commercial device data, so the
    /// key and audit fields come entirely from the model.
    /// </summary>
    public static Complaint ToComplaint(this ComplaintIOModel model)
    {
        // A model with default values yields an entity with the same defaults, for example
        // ComplaintID 0 if the model left it at 0. Any meaning of that value is decided by the
        // caller, not here.
        var rtnClass = new Complaint()
        {
            ComplaintID = model.ComplaintID,
            PurchaseOrderID = model.PurchaseOrderID,
            EmployeeID = model.EmployeeID,
            DeviceID = model.DeviceID,
            ComplaintNo = model.ComplaintNo,
            ComplaintReason = model.ComplaintReason,
            ComplaintDate = model.ComplaintDate,
            ComplaintFinishedDate = model.ComplaintFinishedDate,
            ComplaintStatus = model.ComplaintStatus,
            Description = model.Description,
            ReminderDate = model.ReminderDate,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
        return rtnClass;
    }
}
