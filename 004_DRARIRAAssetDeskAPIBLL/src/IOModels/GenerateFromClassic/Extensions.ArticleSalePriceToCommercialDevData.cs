/*
 * Converts between the entity types from the GenerateFromClassic entity namespace and their
 * IOModel counterparts by copying properties one by one into newly created objects. Single-object
 * methods map one instance, and list overloads run the same copy for each element through LINQ
 * Select, then build a new List with ToList so the source order is kept. No validation, defaulting
 * or recalculation happens, and every value is assigned exactly as read, including the LastUpdate
 * audit fields. The methods share no state and can be called in any order, and because the class
 * is partial, other Extensions members can sit beside these in the same namespace.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	public static partial class Extensions
	{
		/// <summary>
		/// Turns a list of IO models into a new list of ArticleSalePrice entities with one entity
		/// per input element, in the same order. A null list makes Select throw
		/// ArgumentNullException, and an empty list returns an empty list.
		/// </summary>
		public static List<ArticleSalePrice> ToArticleSalePrice(this List<ArticleSalePriceIOModel> model)
		{
			// ToList runs the mapping immediately, so a null element raises NullReferenceException
			// inside this call rather than later when the result is enumerated. Any
			// ArticleSalePrice property not assigned below keeps whatever the entity's constructor
			// gives it.
			return model.Select(x => new ArticleSalePrice()
			{
				ArticleSalePriceID = x.ArticleSalePriceID,
				ArticleGroupTypeID = x.ArticleGroupTypeID,
				ArticleID = x.ArticleID,
				CalcType = x.CalcType,
				CountFrom = x.CountFrom,
				PercentMarkup = x.PercentMarkup,
				Costs = x.Costs,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser
			}).ToList();
		}

		/// <summary>
		/// Maps one disposal entity to its IO model. The method dereferences entity without a
		/// guard, so calling it on null throws NullReferenceException.
		/// </summary>
		public static AssetDisposedDataIOModel ToAssetDisposedDataIOModel(this AssetDisposedData entity)
		{
			// The Last* location, building, floor, department, room and employee values are passed
			// through as stored, with no lookup against current asset data. A property added to
			// either type must also be added here, or it will not cross over.
			return new AssetDisposedDataIOModel()
			{
				AssetDisposedDataID = entity.AssetDisposedDataID,
				AssetID = entity.AssetID,
				LastLocation = entity.LastLocation,
				LastBuilding = entity.LastBuilding,
				LastFloor = entity.LastFloor,
				LastDepartment = entity.LastDepartment,
				LastRoom = entity.LastRoom,
				LastEmployee = entity.LastEmployee,
				EmployeeDisposed = entity.EmployeeDisposed,
				ReceiptPrinted = entity.ReceiptPrinted,
				DisposalReason = entity.DisposalReason,
				DisposalDate = entity.DisposalDate,
				Consumer = entity.Consumer,
				CostCenter = entity.CostCenter,
				CompanyCodeID = entity.CompanyCodeID,
				CostUnit = entity.CostUnit,
				AssetValue = entity.AssetValue,
				LastUpdateUser = entity.LastUpdateUser,
				LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
				LastUpdate = entity.LastUpdate,
			};
		}

		/// <summary>
		/// The reverse of the single-entity mapping above, from IO model back to entity. The same
		/// twenty properties are assigned, so a round trip through both methods returns the same
		/// values for those properties.
		/// </summary>
		public static AssetDisposedData ToAssetDisposedData(this AssetDisposedDataIOModel model)
		{
			// AssetValue, DisposalDate and the cost fields are copied unchanged, so any rule such
			// as a date range or a non-negative value has to be enforced by the caller.
			return new AssetDisposedData()
			{
				AssetDisposedDataID = model.AssetDisposedDataID,
				AssetID = model.AssetID,
				LastLocation = model.LastLocation,
				LastBuilding = model.LastBuilding,
				LastFloor = model.LastFloor,
				LastDepartment = model.LastDepartment,
				LastRoom = model.LastRoom,
				LastEmployee = model.LastEmployee,
				EmployeeDisposed = model.EmployeeDisposed,
				ReceiptPrinted = model.ReceiptPrinted,
				DisposalReason = model.DisposalReason,
				DisposalDate = model.DisposalDate,
				Consumer = model.Consumer,
				CostCenter = model.CostCenter,
				CompanyCodeID = model.CompanyCodeID,
				CostUnit = model.CostUnit,
				AssetValue = model.AssetValue,
				LastUpdateUser = model.LastUpdateUser,
				LastUpdateLogOnUser = model.LastUpdateLogOnUser,
				LastUpdate = model.LastUpdate,
			};
		}

		/// <summary>
		/// Produces a new IO model list from disposal entities, one element per entity, in input
		/// order. The property list mirrors the single-object overload, so both must be kept in
		/// step when fields change.
		/// </summary>
		public static List<AssetDisposedDataIOModel> ToAssetDisposedDataIOModel(this List<AssetDisposedData> entity)
		{
			// Duplicate entities in the input produce duplicate IO models, because there is no
			// filtering or distinct step.
			return entity.Select(x => new AssetDisposedDataIOModel()
			{
				AssetDisposedDataID = x.AssetDisposedDataID,
				AssetID = x.AssetID,
				LastLocation = x.LastLocation,
				LastBuilding = x.LastBuilding,
				LastFloor = x.LastFloor,
				LastDepartment = x.LastDepartment,
				LastRoom = x.LastRoom,
				LastEmployee = x.LastEmployee,
				EmployeeDisposed = x.EmployeeDisposed,
				ReceiptPrinted = x.ReceiptPrinted,
				DisposalReason = x.DisposalReason,
				DisposalDate = x.DisposalDate,
				Consumer = x.Consumer,
				CostCenter = x.CostCenter,
				CompanyCodeID = x.CompanyCodeID,
				CostUnit = x.CostUnit,
				AssetValue = x.AssetValue,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
				LastUpdate = x.LastUpdate,
			}).ToList();
		}

		/// <summary>
		/// Builds disposal entities from IO models for a whole list. An input of three models gives
		/// a new list of three entities, and the input list itself is not modified.
		/// </summary>
		public static List<AssetDisposedData> ToAssetDisposedData(this List<AssetDisposedDataIOModel> model)
		{
			// LastUpdate, LastUpdateUser and LastUpdateLogOnUser come from the model rather than
			// from the current time or user, so the conversion itself leaves no audit trace.
			return model.Select(x => new AssetDisposedData()
			{
				AssetDisposedDataID = x.AssetDisposedDataID,
				AssetID = x.AssetID,
				LastLocation = x.LastLocation,
				LastBuilding = x.LastBuilding,
				LastFloor = x.LastFloor,
				LastDepartment = x.LastDepartment,
				LastRoom = x.LastRoom,
				LastEmployee = x.LastEmployee,
				EmployeeDisposed = x.EmployeeDisposed,
				ReceiptPrinted = x.ReceiptPrinted,
				DisposalReason = x.DisposalReason,
				DisposalDate = x.DisposalDate,
				Consumer = x.Consumer,
				CostCenter = x.CostCenter,
				CompanyCodeID = x.CompanyCodeID,
				CostUnit = x.CostUnit,
				AssetValue = x.AssetValue,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
				LastUpdate = x.LastUpdate,
			}).ToList();
		}

		/// <summary>
		/// Maps one asset number range definition to its IO model, carrying every field shown,
		/// including IsActive.
		/// </summary>
		public static AssetNumberIOModel ToAssetNumberIOModel(this AssetNumber entity)
		{
			// CurrentNumber, NumberFrom, NumberTo, NumberStep and Digits pass through as given.
			// Their ordering, such as CurrentNumber lying between NumberFrom and NumberTo, is not
			// checked here.
			return new AssetNumberIOModel()
			{
				AssetNumberID = entity.AssetNumberID,
				DeviceGroupID = entity.DeviceGroupID,
				DeviceTypeID = entity.DeviceTypeID,
				ContractGroupID = entity.ContractGroupID,
				ArticleGroupID = entity.ArticleGroupID,
				Description = entity.Description,
				CurrentNumber = entity.CurrentNumber,
				NumberFrom = entity.NumberFrom,
				NumberTo = entity.NumberTo,
				Prefix = entity.Prefix,
				Postfix = entity.Postfix,
				NumberStep = entity.NumberStep,
				Digits = entity.Digits,
				Rolling = entity.Rolling,
				AssetNumberType = entity.AssetNumberType,
				IsActive = entity.IsActive,
			};
		}

		/// <summary>
		/// Rebuilds an AssetNumber entity from its IO model with the same sixteen assignments as
		/// the forward mapping.
		/// </summary>
		public static AssetNumber ToAssetNumber(this AssetNumberIOModel model)
		{
			// Unlike most mappings in this class, no LastUpdate audit fields are assigned for
			// AssetNumber, so they are not part of this conversion.
			return new AssetNumber()
			{
				AssetNumberID = model.AssetNumberID,
				DeviceGroupID = model.DeviceGroupID,
				DeviceTypeID = model.DeviceTypeID,
				ContractGroupID = model.ContractGroupID,
				ArticleGroupID = model.ArticleGroupID,
				Description = model.Description,
				CurrentNumber = model.CurrentNumber,
				NumberFrom = model.NumberFrom,
				NumberTo = model.NumberTo,
				Prefix = model.Prefix,
				Postfix = model.Postfix,
				NumberStep = model.NumberStep,
				Digits = model.Digits,
				Rolling = model.Rolling,
				AssetNumberType = model.AssetNumberType,
				IsActive = model.IsActive,
			};
		}

		/// <summary>
		/// List overload of the entity-to-IO mapping for asset numbers. It enumerates the source
		/// once and returns a fresh list.
		/// </summary>
		public static List<AssetNumberIOModel> ToAssetNumberIOModel(this List<AssetNumber> entity)
		{
			// Prefix, Postfix and Rolling are copied as they are, and no number string is built or
			// formatted during the conversion.
			return entity.Select(x => new AssetNumberIOModel()
			{
				AssetNumberID = x.AssetNumberID,
				DeviceGroupID = x.DeviceGroupID,
				DeviceTypeID = x.DeviceTypeID,
				ContractGroupID = x.ContractGroupID,
				ArticleGroupID = x.ArticleGroupID,
				Description = x.Description,
				CurrentNumber = x.CurrentNumber,
				NumberFrom = x.NumberFrom,
				NumberTo = x.NumberTo,
				Prefix = x.Prefix,
				Postfix = x.Postfix,
				NumberStep = x.NumberStep,
				Digits = x.Digits,
				Rolling = x.Rolling,
				AssetNumberType = x.AssetNumberType,
				IsActive = x.IsActive,
			}).ToList();
		}

		/// <summary>
		/// Converts a list of asset number IO models into entities with one entity per model. An
		/// empty input gives an empty list, and a null input throws from Select.
		/// </summary>
		public static List<AssetNumber> ToAssetNumber(this List<AssetNumberIOModel> model)
		{
			// The same property set as the single-model overload, which keeps list and single
			// conversions consistent with each other.
			return model.Select(x => new AssetNumber()
			{
				AssetNumberID = x.AssetNumberID,
				DeviceGroupID = x.DeviceGroupID,
				DeviceTypeID = x.DeviceTypeID,
				ContractGroupID = x.ContractGroupID,
				ArticleGroupID = x.ArticleGroupID,
				Description = x.Description,
				CurrentNumber = x.CurrentNumber,
				NumberFrom = x.NumberFrom,
				NumberTo = x.NumberTo,
				Prefix = x.Prefix,
				Postfix = x.Postfix,
				NumberStep = x.NumberStep,
				Digits = x.Digits,
				Rolling = x.Rolling,
				AssetNumberType = x.AssetNumberType,
				IsActive = x.IsActive,
			}).ToList();
		}

		/// <summary>
		/// Maps one budget cost type entity to its IO model. Number, Caption and Description are
		/// assigned directly, with no trimming or length checks.
		/// </summary>
		public static BudgetCostTypeIOModel ToBudgetCostTypeIOModel(this BudgetCostType entity)
		{
			// IsActive is carried over unchanged, so inactive cost types are converted just like
			// active ones.
			return new BudgetCostTypeIOModel()
			{
				BudgetCostTypeID = entity.BudgetCostTypeID,
				Number = entity.Number,
				Caption = entity.Caption,
				Description = entity.Description,
				IsActive = entity.IsActive,
				LastUpdate = entity.LastUpdate,
				LastUpdateUser = entity.LastUpdateUser,
				LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
			};
		}

		/// <summary>
		/// Entity built from a budget cost type IO model. BudgetCostTypeID is taken from the model,
		/// so the caller decides whether it refers to an existing row.
		/// </summary>
		public static BudgetCostType ToBudgetCostType(this BudgetCostTypeIOModel model)
		{
			return new BudgetCostType()
			{
				BudgetCostTypeID = model.BudgetCostTypeID,
				Number = model.Number,
				Caption = model.Caption,
				Description = model.Description,
				IsActive = model.IsActive,
				LastUpdate = model.LastUpdate,
				LastUpdateUser = model.LastUpdateUser,
				LastUpdateLogOnUser = model.LastUpdateLogOnUser,
			};
		}

		/// <summary>
		/// List form of the cost type mapping from entity to IO model, keeping input order.
		/// </summary>
		public static List<BudgetCostTypeIOModel> ToBudgetCostTypeIOModel(this List<BudgetCostType> entity)
		{
			return entity.Select(x => new BudgetCostTypeIOModel()
			{
				BudgetCostTypeID = x.BudgetCostTypeID,
				Number = x.Number,
				Caption = x.Caption,
				Description = x.Description,
				IsActive = x.IsActive,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			}).ToList();
		}

		/// <summary>
		/// List form of the cost type mapping from IO model to entity, built eagerly by ToList.
		/// </summary>
		public static List<BudgetCostType> ToBudgetCostType(this List<BudgetCostTypeIOModel> model)
		{
			return model.Select(x => new BudgetCostType()
			{
				BudgetCostTypeID = x.BudgetCostTypeID,
				Number = x.Number,
				Caption = x.Caption,
				Description = x.Description,
				IsActive = x.IsActive,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			}).ToList();
		}

		/// <summary>
		/// Maps a budget entity to its IO model. The foreign keys CompanyCodeID, CostCenterID and
		/// BudgetCostTypeID are copied as plain values, and no related objects are loaded or
		/// attached.
		/// </summary>
		public static BudgetIOModel ToBudgetIOModel(this Budget entity)
		{
			// IsWarningExceeding is passed along untouched, and no budget amount is compared or
			// evaluated during the mapping.
			return new BudgetIOModel()
			{
				BudgetID = entity.BudgetID,
				CompanyCodeID = entity.CompanyCodeID,
				CostCenterID = entity.CostCenterID,
				BudgetCostTypeID = entity.BudgetCostTypeID,
				InvestmentNumber = entity.InvestmentNumber,
				Caption = entity.Caption,
				Description = entity.Description,
				IsWarningExceeding = entity.IsWarningExceeding,
				IsActive = entity.IsActive,
				LastUpdate = entity.LastUpdate,
				LastUpdateUser = entity.LastUpdateUser,
				LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
			};
		}

		/// <summary>
		/// Creates a Budget entity from the IO model with the same twelve assignments as the
		/// forward direction.
		/// </summary>
		public static Budget ToBudget(this BudgetIOModel model)
		{
			return new Budget()
			{
				BudgetID = model.BudgetID,
				CompanyCodeID = model.CompanyCodeID,
				CostCenterID = model.CostCenterID,
				BudgetCostTypeID = model.BudgetCostTypeID,
				InvestmentNumber = model.InvestmentNumber,
				Caption = model.Caption,
				Description = model.Description,
				IsWarningExceeding = model.IsWarningExceeding,
				IsActive = model.IsActive,
				LastUpdate = model.LastUpdate,
				LastUpdateUser = model.LastUpdateUser,
				LastUpdateLogOnUser = model.LastUpdateLogOnUser,
			};
		}

		/// <summary>
		/// Converts a list of budgets to IO models, one per budget, in order.
		/// </summary>
		public static List<BudgetIOModel> ToBudgetIOModel(this List<Budget> entity)
		{
			return entity.Select(x => new BudgetIOModel()
			{
				BudgetID = x.BudgetID,
				CompanyCodeID = x.CompanyCodeID,
				CostCenterID = x.CostCenterID,
				BudgetCostTypeID = x.BudgetCostTypeID,
				InvestmentNumber = x.InvestmentNumber,
				Caption = x.Caption,
				Description = x.Description,
				IsWarningExceeding = x.IsWarningExceeding,
				IsActive = x.IsActive,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			}).ToList();
		}

		/// <summary>
		/// Converts a list of budget IO models to entities. A null element stops the whole
		/// conversion with an exception, and no partial list is returned.
		/// </summary>
		public static List<Budget> ToBudget(this List<BudgetIOModel> model)
		{
			return model.Select(x => new Budget()
			{
				BudgetID = x.BudgetID,
				CompanyCodeID = x.CompanyCodeID,
				CostCenterID = x.CostCenterID,
				BudgetCostTypeID = x.BudgetCostTypeID,
				InvestmentNumber = x.InvestmentNumber,
				Caption = x.Caption,
				Description = x.Description,
				IsWarningExceeding = x.IsWarningExceeding,
				IsActive = x.IsActive,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			}).ToList();
		}

		/// <summary>
		/// Maps a budget value entity to its IO model. ValidFrom and ValidTo are copied without
		/// checking that the start comes before the end.
		/// </summary>
		public static BudgetValueIOModel ToBudgetValueIOModel(this BudgetValue entity)
		{
			// Value and TaxRate are transferred as separate fields, and no gross or net amount is
			// computed from them here.
			return new BudgetValueIOModel()
			{
				BudgetValueID = entity.BudgetValueID,
				BudgetID = entity.BudgetID,
				CostCenterID = entity.CostCenterID,
				ValidFrom = entity.ValidFrom,
				ValidTo = entity.ValidTo,
				Value = entity.Value,
				TaxRate = entity.TaxRate,
				OrderNumber = entity.OrderNumber,
				LastUpdate = entity.LastUpdate,
				LastUpdateUser = entity.LastUpdateUser,
				LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
			};
		}

		/// <summary>
		/// Builds a BudgetValue entity from its IO model. BudgetID and CostCenterID are taken as
		/// given and are not checked against the parent budget.
		/// </summary>
		public static BudgetValue ToBudgetValue(this BudgetValueIOModel model)
		{
			return new BudgetValue()
			{
				BudgetValueID = model.BudgetValueID,
				BudgetID = model.BudgetID,
				CostCenterID = model.CostCenterID,
				ValidFrom = model.ValidFrom,
				ValidTo = model.ValidTo,
				Value = model.Value,
				TaxRate = model.TaxRate,
				OrderNumber = model.OrderNumber,
				LastUpdate = model.LastUpdate,
				LastUpdateUser = model.LastUpdateUser,
				LastUpdateLogOnUser = model.LastUpdateLogOnUser,
			};
		}

		/// <summary>
		/// List form of the budget value mapping from entity to IO model, preserving order and
		/// count.
		/// </summary>
		public static List<BudgetValueIOModel> ToBudgetValueIOModel(this List<BudgetValue> entity)
		{
			return entity.Select(x => new BudgetValueIOModel()
			{
				BudgetValueID = x.BudgetValueID,
				BudgetID = x.BudgetID,
				CostCenterID = x.CostCenterID,
				ValidFrom = x.ValidFrom,
				ValidTo = x.ValidTo,
				Value = x.Value,
				TaxRate = x.TaxRate,
				OrderNumber = x.OrderNumber,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			}).ToList();
		}

		/// <summary>
		/// List form of the budget value mapping from IO model to entity. Overlapping validity
		/// periods in the input are kept as they are.
		/// </summary>
		public static List<BudgetValue> ToBudgetValue(this List<BudgetValueIOModel> model)
		{
			return model.Select(x => new BudgetValue()
			{
				BudgetValueID = x.BudgetValueID,
				BudgetID = x.BudgetID,
				CostCenterID = x.CostCenterID,
				ValidFrom = x.ValidFrom,
				ValidTo = x.ValidTo,
				Value = x.Value,
				TaxRate = x.TaxRate,
				OrderNumber = x.OrderNumber,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			}).ToList();
		}

		/// <summary>
		/// Maps a building entity to its IO model, keeping LocationID as a plain key and copying
		/// Space unchanged.
		/// </summary>
		public static BuildingIOModel ToBuildingIOModel(this Building entity)
		{
			return new BuildingIOModel()
			{
				BuildingID = entity.BuildingID,
				LocationID = entity.LocationID,
				BuildingName = entity.BuildingName,
				Description = entity.Description,
				Space = entity.Space,
				LastUpdate = entity.LastUpdate,
				LastUpdateUser = entity.LastUpdateUser,
				LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
			};
		}

		/// <summary>
		/// Creates a Building entity from its IO model with no defaulting of a missing BuildingName
		/// or Description.
		/// </summary>
		public static Building ToBuilding(this BuildingIOModel model)
		{
			return new Building()
			{
				BuildingID = model.BuildingID,
				LocationID = model.LocationID,
				BuildingName = model.BuildingName,
				Description = model.Description,
				Space = model.Space,
				LastUpdate = model.LastUpdate,
				LastUpdateUser = model.LastUpdateUser,
				LastUpdateLogOnUser = model.LastUpdateLogOnUser,
			};
		}

		/// <summary>
		/// Converts a list of buildings to IO models. Two entries with the same BuildingID both
		/// appear in the result.
		/// </summary>
		public static List<BuildingIOModel> ToBuildingIOModel(this List<Building> entity)
		{
			return entity.Select(x => new BuildingIOModel()
			{
				BuildingID = x.BuildingID,
				LocationID = x.LocationID,
				BuildingName = x.BuildingName,
				Description = x.Description,
				Space = x.Space,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			}).ToList();
		}

		/// <summary>
		/// Converts a list of building IO models to entities in one eager pass.
		/// </summary>
		public static List<Building> ToBuilding(this List<BuildingIOModel> model)
		{
			return model.Select(x => new Building()
			{
				BuildingID = x.BuildingID,
				LocationID = x.LocationID,
				BuildingName = x.BuildingName,
				Description = x.Description,
				Space = x.Space,
				LastUpdate = x.LastUpdate,
				LastUpdateUser = x.LastUpdateUser,
				LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			}).ToList();
		}

		/// <summary>
		/// Maps the commercial data of one device to its IO model, one field per assignment. Stored
		/// figures such as DailyValue, MonthlyValue, ChargedValue, LeasingRemainValue and the AFA
		/// and leasing dates are carried over as they are, not recomputed from prices, periods or
		/// start dates.
		/// </summary>
		public static CommercialDevDataIOModel ToCommercialDevDataIOModel(this CommercialDevData entity)
		{
			// ContactPersonID and the contact name, title and phone are all copied side by side,
			// so the text fields are not refreshed from the referenced contact. Every new property
			// on CommercialDevData needs its own line here, or the IO model keeps its default.
			return new CommercialDevDataIOModel()
			{
				CommercialDevDataID = entity.CommercialDevDataID,
				DeviceID = entity.DeviceID,
				VendorID = entity.VendorID,
				ArticleID = entity.ArticleID,
				PriceListID = entity.PriceListID,
				FinanceTypeID = entity.FinanceTypeID,
				ServiceTypeID = entity.ServiceTypeID,
				InventoryNo = entity.InventoryNo,
				AssetNo = entity.AssetNo,
				PurchaseDate = entity.PurchaseDate,
				DeliveryDate = entity.DeliveryDate,
				PurchasePrice = entity.PurchasePrice,
				TaxRate = entity.TaxRate,
				LockAutoTaxRate = entity.LockAutoTaxRate,
				Description = entity.Description,
				OutDate = entity.OutDate,
				ArticleNo = entity.ArticleNo,
				ManuPartNumber = entity.ManuPartNumber,
				WarrantyEnd = entity.WarrantyEnd,
				IsWarrantyEndReminding = entity.IsWarrantyEndReminding,
				WarrantyEndRemindDate = entity.WarrantyEndRemindDate,
				MaintenanceEnd = entity.MaintenanceEnd,
				IsMaintenanceEndReminding = entity.IsMaintenanceEndReminding,
				MaintenanceEndRemindDate = entity.MaintenanceEndRemindDate,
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
				LeasingActiv = entity.LeasingActiv,
				LeasingVendorID = entity.LeasingVendorID,
				LeasingPeriod = entity.LeasingPeriod,
				LeasingDownPayment = entity.LeasingDownPayment,
				LeasingRate = entity.LeasingRate,
				LeasingStartDate = entity.LeasingStartDate,
				LeasingEndDate = entity.LeasingEndDate,
				Leasingfactor = entity.Leasingfactor,
				LeasingBasicprice = entity.LeasingBasicprice,
				LeasingRemainValue = entity.LeasingRemainValue,
				LeasingAccount = entity.LeasingAccount,
				LeasingCalculatedTo = entity.LeasingCalculatedTo,
				DailyValue = entity.DailyValue,
				MonthlyValue = entity.MonthlyValue,
				ChargedValue = entity.ChargedValue,
				CreditValue = entity.CreditValue,
				ContactPersonID = entity.ContactPersonID,
				ContactPersonName = entity.ContactPersonName,
				ContactPersonTitle = entity.ContactPersonTitle,
				ContactPersonPhone = entity.ContactPersonPhone,
				OrderNumber = entity.OrderNumber,
				ExtOrderNumber = entity.ExtOrderNumber,
				PurchaseOrderID = entity.PurchaseOrderID,
				PurchaseOrderItemID = entity.PurchaseOrderItemID,
				SaleOrderID = entity.SaleOrderID,
				SaleOrderNumber = entity.SaleOrderNumber,
				DeliveryNote = entity.DeliveryNote,
				InvoiceNo = entity.InvoiceNo,
				InvoiceDate = entity.InvoiceDate,
				MonthlyCosts = entity.MonthlyCosts,
				ExternalNo = entity.ExternalNo,
				LastUpdate = entity.LastUpdate,
				LastUpdateUser = entity.LastUpdateUser,
				LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
			};
		}
	}
}
