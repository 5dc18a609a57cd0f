/*
 * Converts records between entity types and their IOModel counterparts for deleted objects,
 * departments, device components, device foreruns, device groups and device inventory entries.
 * Each conversion builds a new target object with an object initializer that assigns each listed
 * property from the source property of the same name, with no computation, validation or lookup.
 * List overloads project with LINQ Select and materialise with ToList, so they run at once, keep
 * source order and return a new list. The paired conversions write the same property set in both
 * directions, so a round trip keeps those values. The methods share no state, so call order does
 * not matter.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Turns a list of DeletedObjects entities into IOModels. A null list makes Select throw
        /// ArgumentNullException. A null element throws NullReferenceException inside the lambda
        /// while ToList runs, so no partial list is returned. An empty list gives a new empty list.
        /// </summary>
        public static List<DeletedObjectsIOModel> ToDeletedObjectsIOModel(this List<DeletedObjects> entity) {
            // ToList evaluates the projection here rather than lazily, so later changes to the
            // source list do not alter the result. Output order follows input order. A source of
            // [A, B, A] yields three new models, two of them carrying A's values but as distinct
            // instances.
            return entity.Select(x => new DeletedObjectsIOModel() {
                DeletedObjectsID = x.DeletedObjectsID,
                ObjectType = x.ObjectType,
                InventoryNo = x.InventoryNo,
                ObjectName = x.ObjectName,
                SerialNo = x.SerialNo,
                SerialNoChassis = x.SerialNoChassis,
                LastLocation = x.LastLocation,
                LastBuilding = x.LastBuilding,
                LastFloor = x.LastFloor,
                LastDepartment = x.LastDepartment,
                LastRoom = x.LastRoom,
                LastEmployee = x.LastEmployee,
                LastLoggroupID = x.LastLoggroupID,
                AssetNo = x.AssetNo,
                PurchaseDate = x.PurchaseDate,
                DeliveryDate = x.DeliveryDate,
                PurchasePrice = x.PurchasePrice,
                TaxRate = x.TaxRate,
                Description = x.Description,
                ArticleNo = x.ArticleNo,
                WarrantyEnd = x.WarrantyEnd,
                OrderNumber = x.OrderNumber,
                DeliveryNote = x.DeliveryNote,
                InvoiceNo = x.InvoiceNo,
                CompanyCodeID = x.CompanyCodeID,
                UserName = x.UserName,
                LastUpdate = x.LastUpdate,
            }).ToList();
                    }
        
        /// <summary>
        /// Inverse of ToDeletedObjectsIOModel, assigning the same properties the other way. A round
        /// trip keeps every listed value. For example, an entity with DeletedObjectsID 7 becomes a
        /// model with 7 and then an entity with 7 again.
        /// </summary>
        public static List<DeletedObjects> ToDeletedObjects(this List<DeletedObjectsIOModel> model) {
            // Any property of DeletedObjects not named in this initializer keeps whatever the
            // constructor gives it. A property added to either type must be added here and in the
            // opposite mapper, or a round trip drops it.
            return model.Select(x => new DeletedObjects() {
                DeletedObjectsID = x.DeletedObjectsID,
                ObjectType = x.ObjectType,
                InventoryNo = x.InventoryNo,
                ObjectName = x.ObjectName,
                SerialNo = x.SerialNo,
                SerialNoChassis = x.SerialNoChassis,
                LastLocation = x.LastLocation,
                LastBuilding = x.LastBuilding,
                LastFloor = x.LastFloor,
                LastDepartment = x.LastDepartment,
                LastRoom = x.LastRoom,
                LastEmployee = x.LastEmployee,
                LastLoggroupID = x.LastLoggroupID,
                AssetNo = x.AssetNo,
                PurchaseDate = x.PurchaseDate,
                DeliveryDate = x.DeliveryDate,
                PurchasePrice = x.PurchasePrice,
                TaxRate = x.TaxRate,
                Description = x.Description,
                ArticleNo = x.ArticleNo,
                WarrantyEnd = x.WarrantyEnd,
                OrderNumber = x.OrderNumber,
                DeliveryNote = x.DeliveryNote,
                InvoiceNo = x.InvoiceNo,
                CompanyCodeID = x.CompanyCodeID,
                UserName = x.UserName,
                LastUpdate = x.LastUpdate,
            }).ToList();
        }
        
        /// <summary>
        /// Single-entity overload for Department. There is no null check, so a null entity throws
        /// NullReferenceException at the first member read instead of returning null.
        /// </summary>
        public static DepartmentIOModel ToDepartmentIOModel(this Department entity) {
            // LastUpdate, LastUpdateUser and LastUpdateLogOnUser are passed through exactly as
            // stored. The mapper does not stamp the current time or user, so the result reflects
            // the entity's last recorded change.
            return new DepartmentIOModel() {
                DepartmentID = entity.DepartmentID,
                CostCenterID = entity.CostCenterID,
                DepartmentName = entity.DepartmentName,
                Description = entity.Description,
                EmployeeID = entity.EmployeeID,
                VATRegistrationNo = entity.VATRegistrationNo,
                ValueAddedTextID = entity.ValueAddedTextID,
                CustomerNo = entity.CustomerNo,
                RevenueAccount = entity.RevenueAccount,
                RevenueTaxKey = entity.RevenueTaxKey,
                RevenueCostUnit = entity.RevenueCostUnit,
                VendorNo = entity.VendorNo,
                ExpenseAccount = entity.ExpenseAccount,
                ExpenseTaxKey = entity.ExpenseTaxKey,
                ExpenseCostUnit = entity.ExpenseCostUnit,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }
        
        /// <summary>
        /// Maps a DepartmentIOModel back to an entity. Keys such as CostCenterID, EmployeeID and
        /// ValueAddedTextID are taken as given and are not checked against any other data here.
        /// </summary>
        public static Department ToDepartment(this DepartmentIOModel model) {
            // A new Department is created on each call. The incoming model is only read, never
            // assigned to.
            return new Department() {
                DepartmentID = model.DepartmentID,
                CostCenterID = model.CostCenterID,
                DepartmentName = model.DepartmentName,
                Description = model.Description,
                EmployeeID = model.EmployeeID,
                VATRegistrationNo = model.VATRegistrationNo,
                ValueAddedTextID = model.ValueAddedTextID,
                CustomerNo = model.CustomerNo,
                RevenueAccount = model.RevenueAccount,
                RevenueTaxKey = model.RevenueTaxKey,
                RevenueCostUnit = model.RevenueCostUnit,
                VendorNo = model.VendorNo,
                ExpenseAccount = model.ExpenseAccount,
                ExpenseTaxKey = model.ExpenseTaxKey,
                ExpenseCostUnit = model.ExpenseCostUnit,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }
        
        /// <summary>
        /// List overload of ToDepartmentIOModel. The compiler picks it over the single-entity
        /// version by receiver type. Only expressions typed as List&lt;Department&gt; bind to it,
        /// so an array or other IEnumerable needs ToList first.
        /// </summary>
        public static List<DepartmentIOModel> ToDepartmentIOModel(this List<Department> entity) {
            // The initializer is repeated inline rather than calling the single-entity
            // ToDepartmentIOModel, so the two property lists must be kept identical by hand.
            // Otherwise single and bulk conversions would give different results.
            return entity.Select(x => new DepartmentIOModel() {
                DepartmentID = x.DepartmentID,
                CostCenterID = x.CostCenterID,
                DepartmentName = x.DepartmentName,
                Description = x.Description,
                EmployeeID = x.EmployeeID,
                VATRegistrationNo = x.VATRegistrationNo,
                ValueAddedTextID = x.ValueAddedTextID,
                CustomerNo = x.CustomerNo,
                RevenueAccount = x.RevenueAccount,
                RevenueTaxKey = x.RevenueTaxKey,
                RevenueCostUnit = x.RevenueCostUnit,
                VendorNo = x.VendorNo,
                ExpenseAccount = x.ExpenseAccount,
                ExpenseTaxKey = x.ExpenseTaxKey,
                ExpenseCostUnit = x.ExpenseCostUnit,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        
        /// <summary>
        /// List inverse of ToDepartmentIOModel. A null list throws ArgumentNullException, and a
        /// null element throws NullReferenceException during ToList.
        /// </summary>
        public static List<Department> ToDepartment(this List<DepartmentIOModel> model) {
            // Mirrors the single ToDepartment property by property. The result holds one new
            // Department per model, in the same order, with duplicates kept as separate objects.
            return model.Select(x => new Department() {
                DepartmentID = x.DepartmentID,
                CostCenterID = x.CostCenterID,
                DepartmentName = x.DepartmentName,
                Description = x.Description,
                EmployeeID = x.EmployeeID,
                VATRegistrationNo = x.VATRegistrationNo,
                ValueAddedTextID = x.ValueAddedTextID,
                CustomerNo = x.CustomerNo,
                RevenueAccount = x.RevenueAccount,
                RevenueTaxKey = x.RevenueTaxKey,
                RevenueCostUnit = x.RevenueCostUnit,
                VendorNo = x.VendorNo,
                ExpenseAccount = x.ExpenseAccount,
                ExpenseTaxKey = x.ExpenseTaxKey,
                ExpenseCostUnit = x.ExpenseCostUnit,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        
        /// <summary>
        /// Maps one DeviceComp entity to its IOModel. A null entity throws NullReferenceException
        /// because members are read without a check.
        /// </summary>
        public static DeviceCompIOModel ToDeviceCompIOModel(this DeviceComp entity) {
            // Price fields are assigned independently and never recomputed. For example, UnitPrice
            // 10, Quantity 3 and PurchasePrice 25 give a model with PurchasePrice 25, not 30.
            return new DeviceCompIOModel() {
                DeviceCompID = entity.DeviceCompID,
                ArticleID = entity.ArticleID,
                DeviceID = entity.DeviceID,
                VendorID = entity.VendorID,
                ManuVendor = entity.ManuVendor,
                SequenceNo = entity.SequenceNo,
                Caption = entity.Caption,
                Description = entity.Description,
                DeliveryNote = entity.DeliveryNote,
                UnitPrice = entity.UnitPrice,
                TaxRate = entity.TaxRate,
                Quantity = entity.Quantity,
                PurchasePrice = entity.PurchasePrice,
                ArticleNoExt = entity.ArticleNoExt,
                ForerunNo = entity.ForerunNo,
                SerialNo = entity.SerialNo,
                CreateUser = entity.CreateUser,
                CreateDate = entity.CreateDate,
                Employee = entity.Employee,
                IsCreateByBOM = entity.IsCreateByBOM,
                ArticleIDOfBOM = entity.ArticleIDOfBOM,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }
        
        /// <summary>
        /// Inverse of ToDeviceCompIOModel for one model. It writes the same properties, so entity
        /// to model to entity keeps each listed value.
        /// </summary>
        public static DeviceComp ToDeviceComp(this DeviceCompIOModel model) {
            // IsCreateByBOM and ArticleIDOfBOM are passed over as stored, without checking that
            // they agree with each other. A model with IsCreateByBOM false but an ArticleIDOfBOM
            // set keeps both values.
            return new DeviceComp() {
                DeviceCompID = model.DeviceCompID,
                ArticleID = model.ArticleID,
                DeviceID = model.DeviceID,
                VendorID = model.VendorID,
                ManuVendor = model.ManuVendor,
                SequenceNo = model.SequenceNo,
                Caption = model.Caption,
                Description = model.Description,
                DeliveryNote = model.DeliveryNote,
                UnitPrice = model.UnitPrice,
                TaxRate = model.TaxRate,
                Quantity = model.Quantity,
                PurchasePrice = model.PurchasePrice,
                ArticleNoExt = model.ArticleNoExt,
                ForerunNo = model.ForerunNo,
                SerialNo = model.SerialNo,
                CreateUser = model.CreateUser,
                CreateDate = model.CreateDate,
                Employee = model.Employee,
                IsCreateByBOM = model.IsCreateByBOM,
                ArticleIDOfBOM = model.ArticleIDOfBOM,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }
        
        /// <summary>
        /// List form of ToDeviceCompIOModel. It projects each element with Select and returns a new
        /// list of equal length in source order.
        /// </summary>
        public static List<DeviceCompIOModel> ToDeviceCompIOModel(this List<DeviceComp> entity) {
            // Because the initializer is inlined, a property added to the single-entity mapper
            // must also be added here, or bulk results will lack it.
            return entity.Select(x => new DeviceCompIOModel() {
                DeviceCompID = x.DeviceCompID,
                ArticleID = x.ArticleID,
                DeviceID = x.DeviceID,
                VendorID = x.VendorID,
                ManuVendor = x.ManuVendor,
                SequenceNo = x.SequenceNo,
                Caption = x.Caption,
                Description = x.Description,
                DeliveryNote = x.DeliveryNote,
                UnitPrice = x.UnitPrice,
                TaxRate = x.TaxRate,
                Quantity = x.Quantity,
                PurchasePrice = x.PurchasePrice,
                ArticleNoExt = x.ArticleNoExt,
                ForerunNo = x.ForerunNo,
                SerialNo = x.SerialNo,
                CreateUser = x.CreateUser,
                CreateDate = x.CreateDate,
                Employee = x.Employee,
                IsCreateByBOM = x.IsCreateByBOM,
                ArticleIDOfBOM = x.ArticleIDOfBOM,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        
        /// <summary>
        /// List form of ToDeviceComp. An empty list returns an empty list, and a null element
        /// throws during ToList, so no list is returned.
        /// </summary>
        public static List<DeviceComp> ToDeviceComp(this List<DeviceCompIOModel> model) {
            // CreateUser and CreateDate come from the model unchanged. Converting back therefore
            // does not reset creation data to the time of the call.
            return model.Select(x => new DeviceComp() {
                DeviceCompID = x.DeviceCompID,
                ArticleID = x.ArticleID,
                DeviceID = x.DeviceID,
                VendorID = x.VendorID,
                ManuVendor = x.ManuVendor,
                SequenceNo = x.SequenceNo,
                Caption = x.Caption,
                Description = x.Description,
                DeliveryNote = x.DeliveryNote,
                UnitPrice = x.UnitPrice,
                TaxRate = x.TaxRate,
                Quantity = x.Quantity,
                PurchasePrice = x.PurchasePrice,
                ArticleNoExt = x.ArticleNoExt,
                ForerunNo = x.ForerunNo,
                SerialNo = x.SerialNo,
                CreateUser = x.CreateUser,
                CreateDate = x.CreateDate,
                Employee = x.Employee,
                IsCreateByBOM = x.IsCreateByBOM,
                ArticleIDOfBOM = x.ArticleIDOfBOM,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        
        /// <summary>
        /// Maps a single DeviceForerun entity to its IOModel. A null entity throws
        /// NullReferenceException.
        /// </summary>
        public static DeviceForerunIOModel ToDeviceForerunIOModel(this DeviceForerun entity) {
            // TaxRate and LockAutoTaxRate are both passed through as stored. Nothing here applies
            // the lock or derives TaxRate from other fields, and OrderValue is not recalculated.
            return new DeviceForerunIOModel() {
                DeviceForerunID = entity.DeviceForerunID,
                DeviceTypeID = entity.DeviceTypeID,
                VendorID = entity.VendorID,
                CostCenterID = entity.CostCenterID,
                ArticleID = entity.ArticleID,
                DeviceID = entity.DeviceID,
                FinanceTypeID = entity.FinanceTypeID,
                CompanyCodeID = entity.CompanyCodeID,
                Model = entity.Model,
                Manufacturer = entity.Manufacturer,
                OS = entity.OS,
                Descr = entity.Descr,
                PhysMem = entity.PhysMem,
                RegisteredFor = entity.RegisteredFor,
                OrderDate = entity.OrderDate,
                DeliveryDate = entity.DeliveryDate,
                OrderValue = entity.OrderValue,
                TaxRate = entity.TaxRate,
                LockAutoTaxRate = entity.LockAutoTaxRate,
                OrderNumber = entity.OrderNumber,
                DeliveryNote = entity.DeliveryNote,
                ArticleNo = entity.ArticleNo,
                ForerunStatus = entity.ForerunStatus,
                HostName = entity.HostName,
                DevHostName = entity.DevHostName,
                Notice = entity.Notice,
                InventoryNo = entity.InventoryNo,
                AssetNo = entity.AssetNo,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }
        
        /// <summary>
        /// Inverse of ToDeviceForerunIOModel, writing the same properties. A model with a given
        /// DeviceForerunID and ForerunStatus yields an entity with those same two values.
        /// </summary>
        public static DeviceForerun ToDeviceForerun(this DeviceForerunIOModel model) {
            // HostName and DevHostName are copied side by side without comparison. If they differ
            // in the model, they differ in the entity.
            return new DeviceForerun() {
                DeviceForerunID = model.DeviceForerunID,
                DeviceTypeID = model.DeviceTypeID,
                VendorID = model.VendorID,
                CostCenterID = model.CostCenterID,
                ArticleID = model.ArticleID,
                DeviceID = model.DeviceID,
                FinanceTypeID = model.FinanceTypeID,
                CompanyCodeID = model.CompanyCodeID,
                Model = model.Model,
                Manufacturer = model.Manufacturer,
                OS = model.OS,
                Descr = model.Descr,
                PhysMem = model.PhysMem,
                RegisteredFor = model.RegisteredFor,
                OrderDate = model.OrderDate,
                DeliveryDate = model.DeliveryDate,
                OrderValue = model.OrderValue,
                TaxRate = model.TaxRate,
                LockAutoTaxRate = model.LockAutoTaxRate,
                OrderNumber = model.OrderNumber,
                DeliveryNote = model.DeliveryNote,
                ArticleNo = model.ArticleNo,
                ForerunStatus = model.ForerunStatus,
                HostName = model.HostName,
                DevHostName = model.DevHostName,
                Notice = model.Notice,
                InventoryNo = model.InventoryNo,
                AssetNo = model.AssetNo,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }
        
        /// <summary>
        /// List form of ToDeviceForerunIOModel. It binds only to receivers typed as
        /// List&lt;DeviceForerun&gt;, and a null list makes Select throw ArgumentNullException.
        /// </summary>
        public static List<DeviceForerunIOModel> ToDeviceForerunIOModel(this List<DeviceForerun> entity) {
            // The property list is inlined rather than delegated to the single-entity method. Any
            // field change must be made in all four DeviceForerun mappers to keep single, bulk and
            // round-trip results equal.
            return entity.Select(x => new DeviceForerunIOModel() {
                DeviceForerunID = x.DeviceForerunID,
                DeviceTypeID = x.DeviceTypeID,
                VendorID = x.VendorID,
                CostCenterID = x.CostCenterID,
                ArticleID = x.ArticleID,
                DeviceID = x.DeviceID,
                FinanceTypeID = x.FinanceTypeID,
                CompanyCodeID = x.CompanyCodeID,
                Model = x.Model,
                Manufacturer = x.Manufacturer,
                OS = x.OS,
                Descr = x.Descr,
                PhysMem = x.PhysMem,
                RegisteredFor = x.RegisteredFor,
                OrderDate = x.OrderDate,
                DeliveryDate = x.DeliveryDate,
                OrderValue = x.OrderValue,
                TaxRate = x.TaxRate,
                LockAutoTaxRate = x.LockAutoTaxRate,
                OrderNumber = x.OrderNumber,
                DeliveryNote = x.DeliveryNote,
                ArticleNo = x.ArticleNo,
                ForerunStatus = x.ForerunStatus,
                HostName = x.HostName,
                DevHostName = x.DevHostName,
                Notice = x.Notice,
                InventoryNo = x.InventoryNo,
                AssetNo = x.AssetNo,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        
        /// <summary>
        /// List form of ToDeviceForerun. It returns a new list in the same order as the input, one
        /// entity per model.
        /// </summary>
        public static List<DeviceForerun> ToDeviceForerun(this List<DeviceForerunIOModel> model) {
            // Dates such as OrderDate and DeliveryDate are assigned as they are, without checking
            // their order. A DeliveryDate earlier than OrderDate passes through unchanged.
            return model.Select(x => new DeviceForerun() {
                DeviceForerunID = x.DeviceForerunID,
                DeviceTypeID = x.DeviceTypeID,
                VendorID = x.VendorID,
                CostCenterID = x.CostCenterID,
                ArticleID = x.ArticleID,
                DeviceID = x.DeviceID,
                FinanceTypeID = x.FinanceTypeID,
                CompanyCodeID = x.CompanyCodeID,
                Model = x.Model,
                Manufacturer = x.Manufacturer,
                OS = x.OS,
                Descr = x.Descr,
                PhysMem = x.PhysMem,
                RegisteredFor = x.RegisteredFor,
                OrderDate = x.OrderDate,
                DeliveryDate = x.DeliveryDate,
                OrderValue = x.OrderValue,
                TaxRate = x.TaxRate,
                LockAutoTaxRate = x.LockAutoTaxRate,
                OrderNumber = x.OrderNumber,
                DeliveryNote = x.DeliveryNote,
                ArticleNo = x.ArticleNo,
                ForerunStatus = x.ForerunStatus,
                HostName = x.HostName,
                DevHostName = x.DevHostName,
                Notice = x.Notice,
                InventoryNo = x.InventoryNo,
                AssetNo = x.AssetNo,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        
        /// <summary>
        /// Maps one DeviceGroup entity to its IOModel, using four properties. A null entity throws
        /// NullReferenceException.
        /// </summary>
        public static DeviceGroupIOModel ToDeviceGroupIOModel(this DeviceGroup entity) {
            // RoomObjectType is assigned directly with no translation between the two types.
            return new DeviceGroupIOModel() {
                DeviceGroupID = entity.DeviceGroupID,
                DeviceGroupName = entity.DeviceGroupName,
                Description = entity.Description,
                RoomObjectType = entity.RoomObjectType,
            };
        }
        
        /// <summary>
        /// Inverse of ToDeviceGroupIOModel with the same four properties, so a round trip keeps
        /// DeviceGroupID, DeviceGroupName, Description and RoomObjectType.
        /// </summary>
        public static DeviceGroup ToDeviceGroup(this DeviceGroupIOModel model) {
            // A new DeviceGroup is returned. Any DeviceGroup member outside these four keeps its
            // constructor value.
            return new DeviceGroup() {
                DeviceGroupID = model.DeviceGroupID,
                DeviceGroupName = model.DeviceGroupName,
                Description = model.Description,
                RoomObjectType = model.RoomObjectType,
            };
        }
        
        /// <summary>
        /// List form of ToDeviceGroupIOModel. An empty list yields an empty list, and element order
        /// is kept.
        /// </summary>
        public static List<DeviceGroupIOModel> ToDeviceGroupIOModel(this List<DeviceGroup> entity) {
            // Inlined copy of the single-entity initializer, so a fifth mapped property would need
            // adding here as well.
            return entity.Select(x => new DeviceGroupIOModel() {
                DeviceGroupID = x.DeviceGroupID,
                DeviceGroupName = x.DeviceGroupName,
                Description = x.Description,
                RoomObjectType = x.RoomObjectType,
            }).ToList();
        }
        
        /// <summary>
        /// List form of ToDeviceGroup. A null element stops the whole conversion with
        /// NullReferenceException during ToList.
        /// </summary>
        public static List<DeviceGroup> ToDeviceGroup(this List<DeviceGroupIOModel> model) {
            // Each model produces its own DeviceGroup, so the same model listed twice gives two
            // distinct entities with equal values.
            return model.Select(x => new DeviceGroup() {
                DeviceGroupID = x.DeviceGroupID,
                DeviceGroupName = x.DeviceGroupName,
                Description = x.Description,
                RoomObjectType = x.RoomObjectType,
            }).ToList();
        }
        
        /// <summary>
        /// Maps one DeviceInv inventory entry to its IOModel. A null entity throws
        /// NullReferenceException.
        /// </summary>
        public static DeviceInvIOModel ToDeviceInvIOModel(this DeviceInv entity) {
            // Each current InvGroup field and its matching Before field are assigned separately,
            // with no comparison or shifting. InvGroupRoom and InvGroupRoomBefore keep their own
            // stored values even when they are equal or one is unset.
            return new DeviceInvIOModel() {
                DeviceInvID = entity.DeviceInvID,
                DeviceID = entity.DeviceID,
                LogGroup = entity.LogGroup,
                InvGroupLocation = entity.InvGroupLocation,
                InvGroupBuilding = entity.InvGroupBuilding,
                InvGroupFloor = entity.InvGroupFloor,
                InvGroupRoom = entity.InvGroupRoom,
                InvGroupDepartment = entity.InvGroupDepartment,
                InvGroupEmployee = entity.InvGroupEmployee,
                InvGroupLocationBefore = entity.InvGroupLocationBefore,
                InvGroupBuildingBefore = entity.InvGroupBuildingBefore,
                InvGroupFloorBefore = entity.InvGroupFloorBefore,
                InvGroupRoomBefore = entity.InvGroupRoomBefore,
                InvGroupDepartmentBefore = entity.InvGroupDepartmentBefore,
                InvGroupEmployeeBefore = entity.InvGroupEmployeeBefore,
                InvStatus = entity.InvStatus,
                InventoryDate = entity.InventoryDate,
                InvEmployee = entity.InvEmployee,
                InvNotice = entity.InvNotice,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }
        
        /// <summary>
        /// Inverse of ToDeviceInvIOModel, writing the same properties. Entity to model to entity
        /// keeps DeviceID, LogGroup, InvStatus and every location field.
        /// </summary>
        public static DeviceInv ToDeviceInv(this DeviceInvIOModel model) {
            // InventoryDate and InvStatus come straight from the model. The mapper does not set
            // the date or change the status when an entity is built.
            return new DeviceInv() {
                DeviceInvID = model.DeviceInvID,
                DeviceID = model.DeviceID,
                LogGroup = model.LogGroup,
                InvGroupLocation = model.InvGroupLocation,
                InvGroupBuilding = model.InvGroupBuilding,
                InvGroupFloor = model.InvGroupFloor,
                InvGroupRoom = model.InvGroupRoom,
                InvGroupDepartment = model.InvGroupDepartment,
                InvGroupEmployee = model.InvGroupEmployee,
                InvGroupLocationBefore = model.InvGroupLocationBefore,
                InvGroupBuildingBefore = model.InvGroupBuildingBefore,
                InvGroupFloorBefore = model.InvGroupFloorBefore,
                InvGroupRoomBefore = model.InvGroupRoomBefore,
                InvGroupDepartmentBefore = model.InvGroupDepartmentBefore,
                InvGroupEmployeeBefore = model.InvGroupEmployeeBefore,
                InvStatus = model.InvStatus,
                InventoryDate = model.InventoryDate,
                InvEmployee = model.InvEmployee,
                InvNotice = model.InvNotice,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }
        
        /// <summary>
        /// List form of ToDeviceInvIOModel. It binds only to receivers typed as
        /// List&lt;DeviceInv&gt;, and a null list makes Select throw ArgumentNullException.
        /// </summary>
        public static List<DeviceInvIOModel> ToDeviceInvIOModel(this List<DeviceInv> entity) {
            // The single-entity initializer is repeated here, so a new DeviceInv field must be
            // added in both places to keep bulk and single conversions equal.
            return entity.Select(x => new DeviceInvIOModel() {
                DeviceInvID = x.DeviceInvID,
                DeviceID = x.DeviceID,
                LogGroup = x.LogGroup,
                InvGroupLocation = x.InvGroupLocation,
                InvGroupBuilding = x.InvGroupBuilding,
                InvGroupFloor = x.InvGroupFloor,
                InvGroupRoom = x.InvGroupRoom,
                InvGroupDepartment = x.InvGroupDepartment,
                InvGroupEmployee = x.InvGroupEmployee,
                InvGroupLocationBefore = x.InvGroupLocationBefore,
                InvGroupBuildingBefore = x.InvGroupBuildingBefore,
                InvGroupFloorBefore = x.InvGroupFloorBefore,
                InvGroupRoomBefore = x.InvGroupRoomBefore,
                InvGroupDepartmentBefore = x.InvGroupDepartmentBefore,
                InvGroupEmployeeBefore = x.InvGroupEmployeeBefore,
                InvStatus = x.InvStatus,
                InventoryDate = x.InventoryDate,
                InvEmployee = x.InvEmployee,
                InvNotice = x.InvNotice,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
    }
}
