/*
 * Converts records between the entity types of the generate-from-classic model namespace and their
 * IO model counterparts, in both directions, as extension methods on a static partial class. Most
 * regions hold four methods: entity to IO model, IO model to entity, and the same two over a List,
 * which project with LINQ Select and build the result at once with ToList. The
 * SWMappingFilterExclusion region offers only the single-object pair. Every conversion creates a
 * new object and assigns the named properties one by one with no conversion, validation or
 * defaulting, so the methods share no state and can be called in any order. Any property an
 * initializer does not name keeps the value the target type's constructor or default gives it.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public static partial class Extensions
{
    #region SWLicenseMetricTarget
    /// <summary>
    /// Maps one entity to a new IO model by copying its ID, RefType and SWLicenseMetricID.
    /// Extension methods can be invoked on a null receiver and nothing here checks for it, so a
    /// null entity throws NullReferenceException at the first property read.
    /// </summary>
    public static SWLicenseMetricTargetIOModel ToSWLicenseMetricTargetIOModel(this SWLicenseMetricTarget entity)
    {
        // The initializer lists every value this conversion carries. Any extra property on the IO
        // model stays at its default, so a new field must be added here and in the three sibling
        // methods of this region, or it will silently drop out.
        return new SWLicenseMetricTargetIOModel()
        {
            SWLicenseMetricTargetID = entity.SWLicenseMetricTargetID,
            RefType = entity.RefType,
            SWLicenseMetricID = entity.SWLicenseMetricID,
        };
    }

    /// <summary>
    /// Inverse of the method above. Because both directions copy the same three properties,
    /// converting entity to model and back yields an entity whose three values equal the starting
    /// ones.
    /// </summary>
    public static SWLicenseMetricTarget ToSWLicenseMetricTarget(this SWLicenseMetricTargetIOModel model)
    {
        // The ID passes through unchanged, whether it is 0 or any other number. Nothing here
        // decides whether the result is a new record or an existing one.
        return new SWLicenseMetricTarget()
        {
            SWLicenseMetricTargetID = model.SWLicenseMetricTargetID,
            RefType = model.RefType,
            SWLicenseMetricID = model.SWLicenseMetricID,
        };
    }

    /// <summary>
    /// The compiler picks this overload when the receiver is a List&lt;SWLicenseMetricTarget&gt;
    /// and picks the single-item method for one entity. The mapping is written out again inline
    /// instead of calling the single-item method, so the two must be edited together.
    /// </summary>
    public static List<SWLicenseMetricTargetIOModel> ToSWLicenseMetricTargetIOModel(this List<SWLicenseMetricTarget> entity)
    {
        // Select keeps order and count: a list of 3 entities gives 3 models in the same positions,
        // and an empty list gives a new empty list. A null list makes Select throw
        // ArgumentNullException, and a null element throws NullReferenceException inside the
        // lambda.
        return entity.Select(x => new SWLicenseMetricTargetIOModel()
        {
            SWLicenseMetricTargetID = x.SWLicenseMetricTargetID,
            RefType = x.RefType,
            SWLicenseMetricID = x.SWLicenseMetricID,
        }).ToList();
    }

    /// <summary>
    /// Turns a list of IO models back into entities with the same three assignments. ToList runs
    /// the projection immediately, so adding or removing items in the input list afterwards does
    /// not change the returned list.
    /// </summary>
    public static List<SWLicenseMetricTarget> ToSWLicenseMetricTarget(this List<SWLicenseMetricTargetIOModel> model)
    {
        return model.Select(x => new SWLicenseMetricTarget()
        {
            SWLicenseMetricTargetID = x.SWLicenseMetricTargetID,
            RefType = x.RefType,
            SWLicenseMetricID = x.SWLicenseMetricID,
        }).ToList();
    }
    #endregion

    #region SWLicensesBaseLicenses
    /// <summary>
    /// Copies the link row's own ID, the two license IDs and the three last-update values into a
    /// new IO model. The last-update values are passed through as given and are not replaced by the
    /// current time or user.
    /// </summary>
    public static SWLicensesBaseLicensesIOModel ToSWLicensesBaseLicensesIOModel(this SWLicensesBaseLicenses entity)
    {
        // Each target property takes the source property of the same name. BaseLicenseSWLicensesID
        // and SWLicensesID are both license IDs, so keep them paired exactly; crossing them would
        // reverse which license is the base.
        return new SWLicensesBaseLicensesIOModel()
        {
            SWLicensesBaseLicensesID = entity.SWLicensesBaseLicensesID,
            BaseLicenseSWLicensesID = entity.BaseLicenseSWLicensesID,
            SWLicensesID = entity.SWLicensesID,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
        };
    }

    /// <summary>
    /// Rebuilds the entity from an IO model with the same six values. A null model throws
    /// NullReferenceException at the first read.
    /// </summary>
    public static SWLicensesBaseLicenses ToSWLicensesBaseLicenses(this SWLicensesBaseLicensesIOModel model)
    {
        return new SWLicensesBaseLicenses()
        {
            SWLicensesBaseLicensesID = model.SWLicensesBaseLicensesID,
            BaseLicenseSWLicensesID = model.BaseLicenseSWLicensesID,
            SWLicensesID = model.SWLicensesID,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser,
        };
    }

    /// <summary>
    /// List form of the entity-to-model mapping. Result length equals input length, for example two
    /// link rows become two models, first to first and second to second. Duplicate rows stay
    /// duplicated, because nothing filters them.
    /// </summary>
    public static List<SWLicensesBaseLicensesIOModel> ToSWLicensesBaseLicensesIOModel(this List<SWLicensesBaseLicenses> entity)
    {
        return entity.Select(x => new SWLicensesBaseLicensesIOModel()
        {
            SWLicensesBaseLicensesID = x.SWLicensesBaseLicensesID,
            BaseLicenseSWLicensesID = x.BaseLicenseSWLicensesID,
            SWLicensesID = x.SWLicensesID,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
        }).ToList();
    }

    /// <summary>
    /// List form of the model-to-entity mapping, with the six assignments repeated inline rather
    /// than delegated to the single-item method.
    /// </summary>
    public static List<SWLicensesBaseLicenses> ToSWLicensesBaseLicenses(this List<SWLicensesBaseLicensesIOModel> model)
    {
        return model.Select(x => new SWLicensesBaseLicenses()
        {
            SWLicensesBaseLicensesID = x.SWLicensesBaseLicensesID,
            BaseLicenseSWLicensesID = x.BaseLicenseSWLicensesID,
            SWLicensesID = x.SWLicensesID,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
        }).ToList();
    }
    #endregion

    #region SWLicensesDowngradeCatalog
    /// <summary>
    /// Copies a downgrade-catalog row: its own ID, the license ID, the catalog ID and the three
    /// last-update values. No lookup confirms that the catalog or license IDs refer to existing
    /// records.
    /// </summary>
    public static SWLicensesDowngradeCatalogIOModel ToSWLicensesDowngradeCatalogIOModel(this SWLicensesDowngradeCatalog entity)
    {
        return new SWLicensesDowngradeCatalogIOModel()
        {
            SWLicensesDowngradeCatalogID = entity.SWLicensesDowngradeCatalogID,
            SWLicensesID = entity.SWLicensesID,
            SWCatalogID = entity.SWCatalogID,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
        };
    }

    /// <summary>
    /// Reverse of the mapping above, with the same six properties, so a round trip preserves all of
    /// them.
    /// </summary>
    public static SWLicensesDowngradeCatalog ToSWLicensesDowngradeCatalog(this SWLicensesDowngradeCatalogIOModel model)
    {
        return new SWLicensesDowngradeCatalog()
        {
            SWLicensesDowngradeCatalogID = model.SWLicensesDowngradeCatalogID,
            SWLicensesID = model.SWLicensesID,
            SWCatalogID = model.SWCatalogID,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser,
        };
    }

    /// <summary>
    /// Builds one IO model per entity in input order. A license with three downgrade rows yields
    /// three models, and an empty list yields an empty list.
    /// </summary>
    public static List<SWLicensesDowngradeCatalogIOModel> ToSWLicensesDowngradeCatalogIOModel(this List<SWLicensesDowngradeCatalog> entity)
    {
        return entity.Select(x => new SWLicensesDowngradeCatalogIOModel()
        {
            SWLicensesDowngradeCatalogID = x.SWLicensesDowngradeCatalogID,
            SWLicensesID = x.SWLicensesID,
            SWCatalogID = x.SWCatalogID,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
        }).ToList();
    }

    /// <summary>
    /// List form of the model-to-entity mapping. A null list throws ArgumentNullException from
    /// Select before any item is mapped.
    /// </summary>
    public static List<SWLicensesDowngradeCatalog> ToSWLicensesDowngradeCatalog(this List<SWLicensesDowngradeCatalogIOModel> model)
    {
        return model.Select(x => new SWLicensesDowngradeCatalog()
        {
            SWLicensesDowngradeCatalogID = x.SWLicensesDowngradeCatalogID,
            SWLicensesID = x.SWLicensesID,
            SWCatalogID = x.SWCatalogID,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
        }).ToList();
    }
    #endregion

    #region SWLicenses
    /// <summary>
    /// Largest mapping here: copies the 54 listed license properties, covering IDs, inventory,
    /// depreciation, price and tax, invoicing, deactivation, creation and last-update values, and
    /// three cloud IDs, into a new IO model. No value is derived from another, so SWValue, TaxRate
    /// and the invoicing prices reach the model exactly as stored.
    /// </summary>
    public static SWLicensesIOModel ToSWLicensesIOModel(this SWLicenses entity)
    {
        // InvNoByGenerator and InventoryNo are copied side by side, and no inventory number is
        // generated here. LockAutoTaxRate is copied too, but no tax rate is computed, so the flag
        // only travels with the data.
        return new SWLicensesIOModel()
        {
            SWLicensesID = entity.SWLicensesID,
            SWCatalogID = entity.SWCatalogID,
            EmployeeID = entity.EmployeeID,
            CostCenterID = entity.CostCenterID,
            LicenseGroupID = entity.LicenseGroupID,
            SWLicenseMetricID = entity.SWLicenseMetricID,
            DepartmentID = entity.DepartmentID,
            VendorID = entity.VendorID,
            InventoryNo = entity.InventoryNo,
            InvNoByGenerator = entity.InvNoByGenerator,
            Quantity = entity.Quantity,
            Usable = entity.Usable,
            Descr = entity.Descr,
            AFAActiv = entity.AFAActiv,
            AFABasicprice = entity.AFABasicprice,
            AFAUsingPeriod = entity.AFAUsingPeriod,
            AFAStartDate = entity.AFAStartDate,
            AFAEndDate = entity.AFAEndDate,
            AFAAccount = entity.AFAAccount,
            AFAIsBookDiffering = entity.AFAIsBookDiffering,
            AFADifferingCostCenterID = entity.AFADifferingCostCenterID,
            AFADifferingRefID = entity.AFADifferingRefID,
            AFADifferingRefType = entity.AFADifferingRefType,
            SWValue = entity.SWValue,
            TaxRate = entity.TaxRate,
            LockAutoTaxRate = entity.LockAutoTaxRate,
            PurchaseDate = entity.PurchaseDate,
            ExpDate = entity.ExpDate,
            Setupmedia = entity.Setupmedia,
            ExtOrderNumber = entity.ExtOrderNumber,
            DeliveryNote = entity.DeliveryNote,
            AllocationPeriod = entity.AllocationPeriod,
            AssetNo = entity.AssetNo,
            ExternalNo = entity.ExternalNo,
            InvoiceNo = entity.InvoiceNo,
            InvoiceDate = entity.InvoiceDate,
            Notice = entity.Notice,
            IsInvoicingCosts = entity.IsInvoicingCosts,
            InvoicingUnitPrice = entity.InvoicingUnitPrice,
            InvoicingTaxRate = entity.InvoicingTaxRate,
            InvoicingCalculationType = entity.InvoicingCalculationType,
            InvoicingDueType = entity.InvoicingDueType,
            InvoicingDueDay = entity.InvoicingDueDay,
            InvoicingLastOfMonth = entity.InvoicingLastOfMonth,
            IsDeactivated = entity.IsDeactivated,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            CreateDate = entity.CreateDate,
            CreateUser = entity.CreateUser,
            CreateLogOnUser = entity.CreateLogOnUser,
            CloudO365AccountSKUID = entity.CloudO365AccountSKUID,
            CloudAdobeProductID = entity.CloudAdobeProductID,
            CloudGSuiteSKUID = entity.CloudGSuiteSKUID,
        };
    }

    /// <summary>
    /// Inverse of the license mapping above, with the same 54 assignments. Quantity and Usable are
    /// copied independently, and nothing checks one against the other, so any pair of values from
    /// the model reaches the entity as is.
    /// </summary>
    public static SWLicenses ToSWLicenses(this SWLicensesIOModel model)
    {
        // Create and LastUpdate values come from the model rather than being stamped now, so
        // whatever the caller puts there is what the entity carries.
        return new SWLicenses()
        {
            SWLicensesID = model.SWLicensesID,
            SWCatalogID = model.SWCatalogID,
            EmployeeID = model.EmployeeID,
            CostCenterID = model.CostCenterID,
            LicenseGroupID = model.LicenseGroupID,
            SWLicenseMetricID = model.SWLicenseMetricID,
            DepartmentID = model.DepartmentID,
            VendorID = model.VendorID,
            InventoryNo = model.InventoryNo,
            InvNoByGenerator = model.InvNoByGenerator,
            Quantity = model.Quantity,
            Usable = model.Usable,
            Descr = model.Descr,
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
            SWValue = model.SWValue,
            TaxRate = model.TaxRate,
            LockAutoTaxRate = model.LockAutoTaxRate,
            PurchaseDate = model.PurchaseDate,
            ExpDate = model.ExpDate,
            Setupmedia = model.Setupmedia,
            ExtOrderNumber = model.ExtOrderNumber,
            DeliveryNote = model.DeliveryNote,
            AllocationPeriod = model.AllocationPeriod,
            AssetNo = model.AssetNo,
            ExternalNo = model.ExternalNo,
            InvoiceNo = model.InvoiceNo,
            InvoiceDate = model.InvoiceDate,
            Notice = model.Notice,
            IsInvoicingCosts = model.IsInvoicingCosts,
            InvoicingUnitPrice = model.InvoicingUnitPrice,
            InvoicingTaxRate = model.InvoicingTaxRate,
            InvoicingCalculationType = model.InvoicingCalculationType,
            InvoicingDueType = model.InvoicingDueType,
            InvoicingDueDay = model.InvoicingDueDay,
            InvoicingLastOfMonth = model.InvoicingLastOfMonth,
            IsDeactivated = model.IsDeactivated,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            CreateDate = model.CreateDate,
            CreateUser = model.CreateUser,
            CreateLogOnUser = model.CreateLogOnUser,
            CloudO365AccountSKUID = model.CloudO365AccountSKUID,
            CloudAdobeProductID = model.CloudAdobeProductID,
            CloudGSuiteSKUID = model.CloudGSuiteSKUID,
        };
    }

    /// <summary>
    /// List form of the entity-to-model license mapping. These 54 assignments appear in four places
    /// in this region, so a property added to one mapping must be added to all four to keep the
    /// directions symmetric.
    /// </summary>
    public static List<SWLicensesIOModel> ToSWLicensesIOModel(this List<SWLicenses> entity)
    {
        // IsDeactivated is copied, not filtered on, so deactivated licenses appear in the result
        // at their original positions like any other.
        return entity.Select(x => new SWLicensesIOModel()
        {
            SWLicensesID = x.SWLicensesID,
            SWCatalogID = x.SWCatalogID,
            EmployeeID = x.EmployeeID,
            CostCenterID = x.CostCenterID,
            LicenseGroupID = x.LicenseGroupID,
            SWLicenseMetricID = x.SWLicenseMetricID,
            DepartmentID = x.DepartmentID,
            VendorID = x.VendorID,
            InventoryNo = x.InventoryNo,
            InvNoByGenerator = x.InvNoByGenerator,
            Quantity = x.Quantity,
            Usable = x.Usable,
            Descr = x.Descr,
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
            SWValue = x.SWValue,
            TaxRate = x.TaxRate,
            LockAutoTaxRate = x.LockAutoTaxRate,
            PurchaseDate = x.PurchaseDate,
            ExpDate = x.ExpDate,
            Setupmedia = x.Setupmedia,
            ExtOrderNumber = x.ExtOrderNumber,
            DeliveryNote = x.DeliveryNote,
            AllocationPeriod = x.AllocationPeriod,
            AssetNo = x.AssetNo,
            ExternalNo = x.ExternalNo,
            InvoiceNo = x.InvoiceNo,
            InvoiceDate = x.InvoiceDate,
            Notice = x.Notice,
            IsInvoicingCosts = x.IsInvoicingCosts,
            InvoicingUnitPrice = x.InvoicingUnitPrice,
            InvoicingTaxRate = x.InvoicingTaxRate,
            InvoicingCalculationType = x.InvoicingCalculationType,
            InvoicingDueType = x.InvoicingDueType,
            InvoicingDueDay = x.InvoicingDueDay,
            InvoicingLastOfMonth = x.InvoicingLastOfMonth,
            IsDeactivated = x.IsDeactivated,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            CreateDate = x.CreateDate,
            CreateUser = x.CreateUser,
            CreateLogOnUser = x.CreateLogOnUser,
            CloudO365AccountSKUID = x.CloudO365AccountSKUID,
            CloudAdobeProductID = x.CloudAdobeProductID,
            CloudGSuiteSKUID = x.CloudGSuiteSKUID,
        }).ToList();
    }

    /// <summary>
    /// List form of the model-to-entity license mapping. A null element in the list throws
    /// NullReferenceException inside the lambda when ToList runs, and no partial list is returned.
    /// </summary>
    public static List<SWLicenses> ToSWLicenses(this List<SWLicensesIOModel> model)
    {
        // The Select lambda reads x for each model in order, and ToList collects the new entities
        // into a fresh list the caller owns.
        return model.Select(x => new SWLicenses()
        {
            SWLicensesID = x.SWLicensesID,
            SWCatalogID = x.SWCatalogID,
            EmployeeID = x.EmployeeID,
            CostCenterID = x.CostCenterID,
            LicenseGroupID = x.LicenseGroupID,
            SWLicenseMetricID = x.SWLicenseMetricID,
            DepartmentID = x.DepartmentID,
            VendorID = x.VendorID,
            InventoryNo = x.InventoryNo,
            InvNoByGenerator = x.InvNoByGenerator,
            Quantity = x.Quantity,
            Usable = x.Usable,
            Descr = x.Descr,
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
            SWValue = x.SWValue,
            TaxRate = x.TaxRate,
            LockAutoTaxRate = x.LockAutoTaxRate,
            PurchaseDate = x.PurchaseDate,
            ExpDate = x.ExpDate,
            Setupmedia = x.Setupmedia,
            ExtOrderNumber = x.ExtOrderNumber,
            DeliveryNote = x.DeliveryNote,
            AllocationPeriod = x.AllocationPeriod,
            AssetNo = x.AssetNo,
            ExternalNo = x.ExternalNo,
            InvoiceNo = x.InvoiceNo,
            InvoiceDate = x.InvoiceDate,
            Notice = x.Notice,
            IsInvoicingCosts = x.IsInvoicingCosts,
            InvoicingUnitPrice = x.InvoicingUnitPrice,
            InvoicingTaxRate = x.InvoicingTaxRate,
            InvoicingCalculationType = x.InvoicingCalculationType,
            InvoicingDueType = x.InvoicingDueType,
            InvoicingDueDay = x.InvoicingDueDay,
            InvoicingLastOfMonth = x.InvoicingLastOfMonth,
            IsDeactivated = x.IsDeactivated,
            LastUpdate = x.LastUpdate,
            LastUpdateUser = x.LastUpdateUser,
            LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            CreateDate = x.CreateDate,
            CreateUser = x.CreateUser,
            CreateLogOnUser = x.CreateLogOnUser,
            CloudO365AccountSKUID = x.CloudO365AccountSKUID,
            CloudAdobeProductID = x.CloudAdobeProductID,
            CloudGSuiteSKUID = x.CloudGSuiteSKUID,
        }).ToList();
    }
    #endregion

    #region SWLicensesLicenseNo
    /// <summary>
    /// Copies a license-number row: its ID, the owning license ID, LicenseNo and Description. The
    /// number is passed through without trimming or format checks.
    /// </summary>
    public static SWLicensesLicenseNoIOModel ToSWLicensesLicenseNoIOModel(this SWLicensesLicenseNo entity)
    {
        return new SWLicensesLicenseNoIOModel()
        {
            SWLicensesLicenseNoID = entity.SWLicensesLicenseNoID,
            SWLicensesID = entity.SWLicensesID,
            LicenseNo = entity.LicenseNo,
            Description = entity.Description,
        };
    }

    /// <summary>
    /// Reverse of the mapping above. The same four properties make the round trip lossless for
    /// these fields.
    /// </summary>
    public static SWLicensesLicenseNo ToSWLicensesLicenseNo(this SWLicensesLicenseNoIOModel model)
    {
        return new SWLicensesLicenseNo()
        {
            SWLicensesLicenseNoID = model.SWLicensesLicenseNoID,
            SWLicensesID = model.SWLicensesID,
            LicenseNo = model.LicenseNo,
            Description = model.Description,
        };
    }

    /// <summary>
    /// List form for license numbers. Two rows with the same LicenseNo both come through, because
    /// nothing enforces uniqueness here.
    /// </summary>
    public static List<SWLicensesLicenseNoIOModel> ToSWLicensesLicenseNoIOModel(this List<SWLicensesLicenseNo> entity)
    {
        return entity.Select(x => new SWLicensesLicenseNoIOModel()
        {
            SWLicensesLicenseNoID = x.SWLicensesLicenseNoID,
            SWLicensesID = x.SWLicensesID,
            LicenseNo = x.LicenseNo,
            Description = x.Description,
        }).ToList();
    }

    /// <summary>
    /// Converts license-number models back to entities, one per model, in input order.
    /// </summary>
    public static List<SWLicensesLicenseNo> ToSWLicensesLicenseNo(this List<SWLicensesLicenseNoIOModel> model)
    {
        return model.Select(x => new SWLicensesLicenseNo()
        {
            SWLicensesLicenseNoID = x.SWLicensesLicenseNoID,
            SWLicensesID = x.SWLicensesID,
            LicenseNo = x.LicenseNo,
            Description = x.Description,
        }).ToList();
    }
    #endregion

    #region SWLicensesToRules
    /// <summary>
    /// Copies a license-to-rule link: its ID, the license ID and SWLicenseRuleType. The rule type
    /// is assigned directly, with no range check.
    /// </summary>
    public static SWLicensesToRulesIOModel ToSWLicensesToRulesIOModel(this SWLicensesToRules entity)
    {
        return new SWLicensesToRulesIOModel()
        {
            SWLicensesToRulesID = entity.SWLicensesToRulesID,
            SWLicensesID = entity.SWLicensesID,
            SWLicenseRuleType = entity.SWLicenseRuleType,
        };
    }

    /// <summary>
    /// Reverse of the rule-link mapping, with the same three properties.
    /// </summary>
    public static SWLicensesToRules ToSWLicensesToRules(this SWLicensesToRulesIOModel model)
    {
        return new SWLicensesToRules()
        {
            SWLicensesToRulesID = model.SWLicensesToRulesID,
            SWLicensesID = model.SWLicensesID,
            SWLicenseRuleType = model.SWLicenseRuleType,
        };
    }

    /// <summary>
    /// List form for rule links. A license with two rule types gives two models, and an empty list
    /// gives an empty list.
    /// </summary>
    public static List<SWLicensesToRulesIOModel> ToSWLicensesToRulesIOModel(this List<SWLicensesToRules> entity)
    {
        return entity.Select(x => new SWLicensesToRulesIOModel()
        {
            SWLicensesToRulesID = x.SWLicensesToRulesID,
            SWLicensesID = x.SWLicensesID,
            SWLicenseRuleType = x.SWLicenseRuleType,
        }).ToList();
    }

    /// <summary>
    /// Converts rule-link models back to entities with the three assignments inline, so changes
    /// must match the single-item methods.
    /// </summary>
    public static List<SWLicensesToRules> ToSWLicensesToRules(this List<SWLicensesToRulesIOModel> model)
    {
        return model.Select(x => new SWLicensesToRules()
        {
            SWLicensesToRulesID = x.SWLicensesToRulesID,
            SWLicensesID = x.SWLicensesID,
            SWLicenseRuleType = x.SWLicenseRuleType,
        }).ToList();
    }
    #endregion

    #region SWMappingFilterExclusion
    /// <summary>
    /// Copies a mapping-filter exclusion: its ID, the filter ID, ProdName, the three last-update
    /// values and FCSSWMappingFilterExclusionID. ProdName is passed through without case or
    /// whitespace changes.
    /// </summary>
    public static SWMappingFilterExclusionIOModel ToSWMappingFilterExclusionIOModel(this SWMappingFilterExclusion entity)
    {
        return new SWMappingFilterExclusionIOModel()
        {
            SWMappingFilterExclusionID = entity.SWMappingFilterExclusionID,
            SWMappingFilterID = entity.SWMappingFilterID,
            ProdName = entity.ProdName,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            FCSSWMappingFilterExclusionID = entity.FCSSWMappingFilterExclusionID,
        };
    }

    /// <summary>
    /// Rebuilds the exclusion entity from its IO model with the same seven values, so entity to
    /// model and back keeps all seven. A null model throws NullReferenceException at the first
    /// read.
    /// </summary>
    public static SWMappingFilterExclusion ToSWMappingFilterExclusion(this SWMappingFilterExclusionIOModel model)
    {
        return new SWMappingFilterExclusion()
        {
            SWMappingFilterExclusionID = model.SWMappingFilterExclusionID,
            SWMappingFilterID = model.SWMappingFilterID,
            ProdName = model.ProdName,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            FCSSWMappingFilterExclusionID = model.FCSSWMappingFilterExclusionID,
        };
    }
    #endregion
}
