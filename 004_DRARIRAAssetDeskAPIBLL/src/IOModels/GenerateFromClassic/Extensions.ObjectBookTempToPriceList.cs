/*
 * Converts entity objects into IO model objects and back, so data can move between the entity
 * layer and the business layer's callers. Each conversion creates a new target object and copies
 * properties by name, one to one, with no validation, lookup or calculation. Single-object and
 * list overloads share a name, and the compiler picks one by the receiver's static type. The list
 * versions run the same copy for each element and build the result immediately with ToList. The
 * methods keep no state, so they can be called in any order.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Walks the source list in order and creates one new IO model per entity. Three input rows
        /// give a three-element list in the same order, and an empty list gives an empty list. A
        /// null list makes Select throw ArgumentNullException, and a null element throws
        /// NullReferenceException when its properties are read.
        /// </summary>
        public static List<ObjectBookTempIOModel> ToObjectBookTempIOModel(this List<ObjectBookTemp> entity)
        {
            // ToList runs the projection at once, so the returned list does not depend on the
            // source list: adding or removing entities later does not change it. Reference-typed
            // property values are assigned, not cloned, so source and result share them.
            return entity.Select(x => new ObjectBookTempIOModel
            {
                ObjectBookTempID = x.ObjectBookTempID,
                ObjectName = x.ObjectName,
                ObjectType = x.ObjectType,
                InventoryNo = x.InventoryNo,
                ServiceTypeID = x.ServiceTypeID,
                DepartmentID = x.DepartmentID,
                VendorID = x.VendorID,
                DateService = x.DateService,
                Description = x.Description,
                Costs = x.Costs,
                CostsNotDeductible = x.CostsNotDeductible,
                UnitPrice = x.UnitPrice,
                UnitPriceNotDeductible = x.UnitPriceNotDeductible,
                TaxRate = x.TaxRate,
                QuantityObjectBook = x.QuantityObjectBook,
                UnitID = x.UnitID,
                DateInvoice = x.DateInvoice,
                InvoiceNo = x.InvoiceNo,
                Notice = x.Notice,
                BudgetID = x.BudgetID,
                CostCenterID = x.CostCenterID,
                CostCenter = x.CostCenter,
                CostCenterDescription = x.CostCenterDescription,
                VATExemptionRate = x.VATExemptionRate,
                CompanyCodeID = x.CompanyCodeID,
                ObjectBookType = x.ObjectBookType,
                ObjectBookTypeRefID = x.ObjectBookTypeRefID,
                StartService = x.StartService,
                EndService = x.EndService,
                FromObjectBookID = x.FromObjectBookID,
                PriceListID = x.PriceListID,
                CounterEntryCostCenterID = x.CounterEntryCostCenterID,
                CounterEntryCostCenter = x.CounterEntryCostCenter,
                CounterEntryCostCenterDescription = x.CounterEntryCostCenterDescription,
                CounterEntryBudgetID = x.CounterEntryBudgetID,
                CounterEntryCompanyCodeID = x.CounterEntryCompanyCodeID,
                CounterEntryRefType = x.CounterEntryRefType,
                CounterEntryRefID = x.CounterEntryRefID,
                ObjectBookTempStatus = x.ObjectBookTempStatus,
                ObjectBookTempStatusText = x.ObjectBookTempStatusText,
                IsProcessed = x.IsProcessed,
                ProcessDate = x.ProcessDate,
                IsPhys = x.IsPhys,
                DevicePercent = x.DevicePercent,
                Mandator = x.Mandator,
                Location = x.Location,
                RefID = x.RefID,
                RefType = x.RefType,
                UserAdminID = x.UserAdminID,
                OutDate = x.OutDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser

            }).ToList();
        }

        /// <summary>
        /// Reverses the list conversion above, turning IO models back into entities with the same
        /// set of properties. Duplicates in the input stay duplicates, and each becomes its own
        /// entity instance.
        /// </summary>
        public static List<ObjectBookTemp> ToObjectBookTemp(this List<ObjectBookTempIOModel> model)
        {
            // ObjectBookTempID and the other key fields are copied unchanged, so a model carrying
            // an existing key gives an entity with that same key. This method does not decide
            // whether the row is new or already stored.
            return model.Select(x => new ObjectBookTemp
            {
                ObjectBookTempID = x.ObjectBookTempID,
                ObjectName = x.ObjectName,
                ObjectType = x.ObjectType,
                InventoryNo = x.InventoryNo,
                ServiceTypeID = x.ServiceTypeID,
                DepartmentID = x.DepartmentID,
                VendorID = x.VendorID,
                DateService = x.DateService,
                Description = x.Description,
                Costs = x.Costs,
                CostsNotDeductible = x.CostsNotDeductible,
                UnitPrice = x.UnitPrice,
                UnitPriceNotDeductible = x.UnitPriceNotDeductible,
                TaxRate = x.TaxRate,
                QuantityObjectBook = x.QuantityObjectBook,
                UnitID = x.UnitID,
                DateInvoice = x.DateInvoice,
                InvoiceNo = x.InvoiceNo,
                Notice = x.Notice,
                BudgetID = x.BudgetID,
                CostCenterID = x.CostCenterID,
                CostCenter = x.CostCenter,
                CostCenterDescription = x.CostCenterDescription,
                VATExemptionRate = x.VATExemptionRate,
                CompanyCodeID = x.CompanyCodeID,
                ObjectBookType = x.ObjectBookType,
                ObjectBookTypeRefID = x.ObjectBookTypeRefID,
                StartService = x.StartService,
                EndService = x.EndService,
                FromObjectBookID = x.FromObjectBookID,
                PriceListID = x.PriceListID,
                CounterEntryCostCenterID = x.CounterEntryCostCenterID,
                CounterEntryCostCenter = x.CounterEntryCostCenter,
                CounterEntryCostCenterDescription = x.CounterEntryCostCenterDescription,
                CounterEntryBudgetID = x.CounterEntryBudgetID,
                CounterEntryCompanyCodeID = x.CounterEntryCompanyCodeID,
                CounterEntryRefType = x.CounterEntryRefType,
                CounterEntryRefID = x.CounterEntryRefID,
                ObjectBookTempStatus = x.ObjectBookTempStatus,
                ObjectBookTempStatusText = x.ObjectBookTempStatusText,
                IsProcessed = x.IsProcessed,
                ProcessDate = x.ProcessDate,
                IsPhys = x.IsPhys,
                DevicePercent = x.DevicePercent,
                Mandator = x.Mandator,
                Location = x.Location,
                RefID = x.RefID,
                RefType = x.RefType,
                UserAdminID = x.UserAdminID,
                OutDate = x.OutDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser

            }).ToList();
        }


        /// <summary>
        /// Maps one file-set entity to its IO model. There is no null check before the initializer,
        /// so a null entity throws NullReferenceException on the first property read.
        /// </summary>
        public static ObjectCreateFileSetIOModel ToObjectCreateFileSetIOModel(this ObjectCreateFileSet entity)
        {
            // FilePathUser, FilePathPassword and FileContent pass through like every other
            // property, so whatever values the entity holds reach the IO model as they are.
            return new ObjectCreateFileSetIOModel
            {
                ObjectCreateFileSetID = entity.ObjectCreateFileSetID,
                FileName = entity.FileName,
                FilePathName = entity.FilePathName,
                FilePathUser = entity.FilePathUser,
                FilePathPassword = entity.FilePathPassword,
                TypeOfCreation = entity.TypeOfCreation,
                FileContent = entity.FileContent,
                LinkFileBehindObject = entity.LinkFileBehindObject,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Reverse of the method above. The compiler picks between this and the list overload by
        /// the receiver's static type, so a List&lt;ObjectCreateFileSetIOModel&gt; binds to the
        /// list version further down.
        /// </summary>
        public static ObjectCreateFileSet ToObjectCreateFileSet(this ObjectCreateFileSetIOModel model)
        {
            // Sets the same eleven properties as the entity-to-model direction, keeping both
            // directions symmetric. A property added to one side has to be added to the other as
            // well.
            var entity = new ObjectCreateFileSet
            {
                ObjectCreateFileSetID = model.ObjectCreateFileSetID,
                FileName = model.FileName,
                FilePathName = model.FilePathName,
                FilePathUser = model.FilePathUser,
                FilePathPassword = model.FilePathPassword,
                TypeOfCreation = model.TypeOfCreation,
                FileContent = model.FileContent,
                LinkFileBehindObject = model.LinkFileBehindObject,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };

            // Building into a local variable before returning behaves the same as returning the
            // initializer directly.
            return entity;
        }

        /// <summary>
        /// List counterpart of the single conversion. It repeats the field list instead of calling
        /// ToObjectCreateFileSetIOModel for each element, so a new property must be added here as
        /// well as in the single version.
        /// </summary>
        public static List<ObjectCreateFileSetIOModel> ToObjectCreateFileSetIOModel(this List<ObjectCreateFileSet> entity)
        {
            // The output order matches the input list, and ToList fixes the result at call time.
            return entity.Select(x => new ObjectCreateFileSetIOModel
            {
                ObjectCreateFileSetID = x.ObjectCreateFileSetID,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
                FilePathUser = x.FilePathUser,
                FilePathPassword = x.FilePathPassword,
                TypeOfCreation = x.TypeOfCreation,
                FileContent = x.FileContent,
                LinkFileBehindObject = x.LinkFileBehindObject,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser

            }).ToList();
        }

        /// <summary>
        /// Rebuilds one entity per IO model in the list. An empty list gives an empty list, and a
        /// null list throws from Select.
        /// </summary>
        public static List<ObjectCreateFileSet> ToObjectCreateFileSet(this List<ObjectCreateFileSetIOModel> model)
        {
            // Each element gets its own new ObjectCreateFileSet, so changing one result entity
            // does not affect the others.
            return model.Select(x => new ObjectCreateFileSet
            {
                ObjectCreateFileSetID = x.ObjectCreateFileSetID,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
                FilePathUser = x.FilePathUser,
                FilePathPassword = x.FilePathPassword,
                TypeOfCreation = x.TypeOfCreation,
                FileContent = x.FileContent,
                LinkFileBehindObject = x.LinkFileBehindObject,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser

            }).ToList();
        }


        /// <summary>
        /// Maps a handover protocol entity to its IO model. ParentObjectHandoverProtocolID is
        /// copied as a plain key, so the parent protocol is neither loaded nor checked.
        /// </summary>
        public static ObjectHandoverProtocolIOModel ToObjectHandoverProtocolIOModel(this ObjectHandoverProtocol entity)
        {
            // Copies thirty-one properties straight from the entity, including the RVP reservation
            // keys, pickup and return dates, and both the Create and LastUpdate audit triples. A
            // null or unset value on the entity stays that way on the model.
            return new ObjectHandoverProtocolIOModel
            {
                ObjectHandoverProtocolID = entity.ObjectHandoverProtocolID,
                ParentObjectHandoverProtocolID = entity.ParentObjectHandoverProtocolID,
                RefType = entity.RefType,
                RefID = entity.RefID,
                InventoryNo = entity.InventoryNo,
                RefName = entity.RefName,
                RefSubtypeName = entity.RefSubtypeName,
                RefSubtype = entity.RefSubtype,
                Model = entity.Model,
                SerialNo = entity.SerialNo,
                SerialNoChassis = entity.SerialNoChassis,
                GroupName = entity.GroupName,
                Department = entity.Department,
                EmployeeID = entity.EmployeeID,
                Employee = entity.Employee,
                Reason = entity.Reason,
                ByEmployee = entity.ByEmployee,
                ByEmployeeID = entity.ByEmployeeID,
                ByEmployeeDepartment = entity.ByEmployeeDepartment,
                IsPrinted = entity.IsPrinted,
                RVPReservationID = entity.RVPReservationID,
                RVPReservationItemID = entity.RVPReservationItemID,
                RVPLogGroupIDSourceForHandover = entity.RVPLogGroupIDSourceForHandover,
                RVPPickupDate = entity.RVPPickupDate,
                RVPReturnDate = entity.RVPReturnDate,
                CreateDate = entity.CreateDate,
                CreateUser = entity.CreateUser,
                CreateLogOnUser = entity.CreateLogOnUser,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser

            };
        }

        /// <summary>
        /// Converts the IO model back to an entity. Employee and EmployeeID are copied separately,
        /// as are ByEmployee and ByEmployeeID, so nothing here keeps a name consistent with its
        /// key.
        /// </summary>
        public static ObjectHandoverProtocol ToObjectHandoverProtocol(this ObjectHandoverProtocolIOModel model)
        {
            // IsPrinted is taken from the model, so whatever flag the caller set on the model ends
            // up on the entity.
            var entity = new ObjectHandoverProtocol
            {
                ObjectHandoverProtocolID = model.ObjectHandoverProtocolID,
                ParentObjectHandoverProtocolID = model.ParentObjectHandoverProtocolID,
                RefType = model.RefType,
                RefID = model.RefID,
                InventoryNo = model.InventoryNo,
                RefName = model.RefName,
                RefSubtypeName = model.RefSubtypeName,
                RefSubtype = model.RefSubtype,
                Model = model.Model,
                SerialNo = model.SerialNo,
                SerialNoChassis = model.SerialNoChassis,
                GroupName = model.GroupName,
                Department = model.Department,
                EmployeeID = model.EmployeeID,
                Employee = model.Employee,
                Reason = model.Reason,
                ByEmployee = model.ByEmployee,
                ByEmployeeID = model.ByEmployeeID,
                ByEmployeeDepartment = model.ByEmployeeDepartment,
                IsPrinted = model.IsPrinted,
                RVPReservationID = model.RVPReservationID,
                RVPReservationItemID = model.RVPReservationItemID,
                RVPLogGroupIDSourceForHandover = model.RVPLogGroupIDSourceForHandover,
                RVPPickupDate = model.RVPPickupDate,
                RVPReturnDate = model.RVPReturnDate,
                CreateDate = model.CreateDate,
                CreateUser = model.CreateUser,
                CreateLogOnUser = model.CreateLogOnUser,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser

            };

            // The returned entity is a new instance, and this method does not attach it to
            // anything.
            return entity;
        }

        /// <summary>
        /// Maps a list of protocol entities one by one, in input order, using the same property
        /// list as the single-object version.
        /// </summary>
        public static List<ObjectHandoverProtocolIOModel> ToObjectHandoverProtocolIOModel(this List<ObjectHandoverProtocol> entity)
        {
            // A protocol and its parent in the same list become two separate models, linked only
            // by the copied ParentObjectHandoverProtocolID value.
            return entity.Select(x => new ObjectHandoverProtocolIOModel
            {
                ObjectHandoverProtocolID = x.ObjectHandoverProtocolID,
                ParentObjectHandoverProtocolID = x.ParentObjectHandoverProtocolID,
                RefType = x.RefType,
                RefID = x.RefID,
                InventoryNo = x.InventoryNo,
                RefName = x.RefName,
                RefSubtypeName = x.RefSubtypeName,
                RefSubtype = x.RefSubtype,
                Model = x.Model,
                SerialNo = x.SerialNo,
                SerialNoChassis = x.SerialNoChassis,
                GroupName = x.GroupName,
                Department = x.Department,
                EmployeeID = x.EmployeeID,
                Employee = x.Employee,
                Reason = x.Reason,
                ByEmployee = x.ByEmployee,
                ByEmployeeID = x.ByEmployeeID,
                ByEmployeeDepartment = x.ByEmployeeDepartment,
                IsPrinted = x.IsPrinted,
                RVPReservationID = x.RVPReservationID,
                RVPReservationItemID = x.RVPReservationItemID,
                RVPLogGroupIDSourceForHandover = x.RVPLogGroupIDSourceForHandover,
                RVPPickupDate = x.RVPPickupDate,
                RVPReturnDate = x.RVPReturnDate,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser

            }).ToList();
        }

        /// <summary>
        /// Turns a list of protocol IO models back into entities. An empty input gives an empty
        /// list, and a null element throws when the lambda reads its first property.
        /// </summary>
        public static List<ObjectHandoverProtocol> ToObjectHandoverProtocol(this List<ObjectHandoverProtocolIOModel> model)
        {
            // Repeats the thirty-one assignments of the single conversion, so both places need the
            // same edits when the protocol shape changes.
            return model.Select(x => new ObjectHandoverProtocol
            {
                ObjectHandoverProtocolID = x.ObjectHandoverProtocolID,
                ParentObjectHandoverProtocolID = x.ParentObjectHandoverProtocolID,
                RefType = x.RefType,
                RefID = x.RefID,
                InventoryNo = x.InventoryNo,
                RefName = x.RefName,
                RefSubtypeName = x.RefSubtypeName,
                RefSubtype = x.RefSubtype,
                Model = x.Model,
                SerialNo = x.SerialNo,
                SerialNoChassis = x.SerialNoChassis,
                GroupName = x.GroupName,
                Department = x.Department,
                EmployeeID = x.EmployeeID,
                Employee = x.Employee,
                Reason = x.Reason,
                ByEmployee = x.ByEmployee,
                ByEmployeeID = x.ByEmployeeID,
                ByEmployeeDepartment = x.ByEmployeeDepartment,
                IsPrinted = x.IsPrinted,
                RVPReservationID = x.RVPReservationID,
                RVPReservationItemID = x.RVPReservationItemID,
                RVPLogGroupIDSourceForHandover = x.RVPLogGroupIDSourceForHandover,
                RVPPickupDate = x.RVPPickupDate,
                RVPReturnDate = x.RVPReturnDate,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser

            }).ToList();
        }


        /// <summary>
        /// Maps a receipt entity to its IO model. StatusReceipt and StatusEmail are copied as
        /// stored, and this code gives them no meaning.
        /// </summary>
        public static ObjectHandoverProtocolReceiptIOModel ToObjectHandoverProtocolReceiptIOModel(this ObjectHandoverProtocolReceipt entity)
        {
            // Copies ten properties. Besides the LastUpdate triple, the receipt carries only
            // CreateDate as a creation field, with no create user values.
            return new ObjectHandoverProtocolReceiptIOModel
            {
                ObjectHandoverProtocolReceiptID = entity.ObjectHandoverProtocolReceiptID,
                FileName = entity.FileName,
                FilePathName = entity.FilePathName,
                StatusReceipt = entity.StatusReceipt,
                StatusEmail = entity.StatusEmail,
                EmployeeID = entity.EmployeeID,
                CreateDate = entity.CreateDate,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Reverse of the receipt mapping, building a new ObjectHandoverProtocolReceipt from the IO
        /// model.
        /// </summary>
        public static ObjectHandoverProtocolReceipt ToObjectHandoverProtocolReceipt(this ObjectHandoverProtocolReceiptIOModel model)
        {
            // FileName and FilePathName are copied separately, so nothing here checks that they
            // refer to the same file.
            var entity = new ObjectHandoverProtocolReceipt
            {
                ObjectHandoverProtocolReceiptID = model.ObjectHandoverProtocolReceiptID,
                FileName = model.FileName,
                FilePathName = model.FilePathName,
                StatusReceipt = model.StatusReceipt,
                StatusEmail = model.StatusEmail,
                EmployeeID = model.EmployeeID,
                CreateDate = model.CreateDate,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };

            // Returns the new entity built above. The model passed in is not changed.
            return entity;
        }

        /// <summary>
        /// List version of the receipt mapping. One output per input element, in the same order.
        /// </summary>
        public static List<ObjectHandoverProtocolReceiptIOModel> ToObjectHandoverProtocolReceiptIOModel(this List<ObjectHandoverProtocolReceipt> entity)
        {
            // ToList builds the result right away, so later changes to the source list are not
            // reflected.
            return entity.Select(x => new ObjectHandoverProtocolReceiptIOModel
            {
                ObjectHandoverProtocolReceiptID = x.ObjectHandoverProtocolReceiptID,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
                StatusReceipt = x.StatusReceipt,
                StatusEmail = x.StatusEmail,
                EmployeeID = x.EmployeeID,
                CreateDate = x.CreateDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser

            }).ToList();
        }

        /// <summary>
        /// Converts receipt IO models back to entities, one per element. A null list throws
        /// ArgumentNullException from Select.
        /// </summary>
        public static List<ObjectHandoverProtocolReceipt> ToObjectHandoverProtocolReceipt(this List<ObjectHandoverProtocolReceiptIOModel> model)
        {
            // Each element becomes a separate ObjectHandoverProtocolReceipt with the same ten
            // property values.
            return model.Select(x => new ObjectHandoverProtocolReceipt
            {
                ObjectHandoverProtocolReceiptID = x.ObjectHandoverProtocolReceiptID,
                FileName = x.FileName,
                FilePathName = x.FilePathName,
                StatusReceipt = x.StatusReceipt,
                StatusEmail = x.StatusEmail,
                EmployeeID = x.EmployeeID,
                CreateDate = x.CreateDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser

            }).ToList();
        }


        /// <summary>
        /// Maps a link row between a protocol and a receipt. It holds only its own key and the two
        /// keys it connects, and neither referenced row is looked up.
        /// </summary>
        public static ObjectHandoverProtocolToReceiptIOModel ToObjectHandoverProtocolToReceiptIOModel(this ObjectHandoverProtocolToReceipt entity)
        {
            // ObjectHandoverProtocolID and ObjectHandoverProtocolReceiptID are copied as they are.
            return new ObjectHandoverProtocolToReceiptIOModel
            {
                ObjectHandoverProtocolToReceiptID = entity.ObjectHandoverProtocolToReceiptID,
                ObjectHandoverProtocolID = entity.ObjectHandoverProtocolID,
                ObjectHandoverProtocolReceiptID = entity.ObjectHandoverProtocolReceiptID
            };
        }

        /// <summary>
        /// Builds a link entity from its IO model. The existence of the referenced protocol and
        /// receipt is not checked, so keys of zero or of missing rows pass straight through.
        /// </summary>
        public static ObjectHandoverProtocolToReceipt ToObjectHandoverProtocolToReceipt(this ObjectHandoverProtocolToReceiptIOModel model)
        {
            // All three key values are copied as they are. This method does not generate a key for
            // a new link.
            var entity = new ObjectHandoverProtocolToReceipt
            {
                ObjectHandoverProtocolToReceiptID = model.ObjectHandoverProtocolToReceiptID,
                ObjectHandoverProtocolID = model.ObjectHandoverProtocolID,
                ObjectHandoverProtocolReceiptID = model.ObjectHandoverProtocolReceiptID
            };

            // Returns the new link entity. The model passed in is not changed.
            return entity;
        }

        /// <summary>
        /// One output per input link, so several protocols linked to one receipt appear as several
        /// entries sharing the same ObjectHandoverProtocolReceiptID.
        /// </summary>
        public static List<ObjectHandoverProtocolToReceiptIOModel> ToObjectHandoverProtocolToReceiptIOModel(this List<ObjectHandoverProtocolToReceipt> entity)
        {
            // Duplicate link rows in the input are not merged and come out as duplicate models.
            return entity.Select(x => new ObjectHandoverProtocolToReceiptIOModel
            {
                ObjectHandoverProtocolToReceiptID = x.ObjectHandoverProtocolToReceiptID,
                ObjectHandoverProtocolID = x.ObjectHandoverProtocolID,
                ObjectHandoverProtocolReceiptID = x.ObjectHandoverProtocolReceiptID

            }).ToList();
        }

        /// <summary>
        /// Converts link IO models back to entities one by one. An empty list gives an empty list.
        /// </summary>
        public static List<ObjectHandoverProtocolToReceipt> ToObjectHandoverProtocolToReceipt(this List<ObjectHandoverProtocolToReceiptIOModel> model)
        {
            // Input order is kept, so the result can be matched to the input by position.
            return model.Select(x => new ObjectHandoverProtocolToReceipt
            {
                ObjectHandoverProtocolToReceiptID = x.ObjectHandoverProtocolToReceiptID,
                ObjectHandoverProtocolID = x.ObjectHandoverProtocolID,
                ObjectHandoverProtocolReceiptID = x.ObjectHandoverProtocolReceiptID

            }).ToList();
        }


        /// <summary>
        /// Maps an object type detail entity to its IO model, copying its key, DeviceTypeID and
        /// AssetDeskTabNode.
        /// </summary>
        public static ObjectTypeDetailIOModel ToObjectTypeDetailIOModel(this ObjectTypeDetail entity)
        {
            // Neither DeviceTypeID nor AssetDeskTabNode is interpreted here. They are copied
            // across unchanged.
            return new ObjectTypeDetailIOModel
            {
                ObjectTypeDetailID = entity.ObjectTypeDetailID,
                DeviceTypeID = entity.DeviceTypeID,
                AssetDeskTabNode = entity.AssetDeskTabNode

            };
        }

        /// <summary>
        /// Reverse of the mapping above, creating a new ObjectTypeDetail from the IO model.
        /// </summary>
        public static ObjectTypeDetail ToObjectTypeDetail(this ObjectTypeDetailIOModel model)
        {
            // The three assignments match the entity-to-model direction, so the two stay
            // symmetric.
            var entity = new ObjectTypeDetail
            {
                ObjectTypeDetailID = model.ObjectTypeDetailID,
                DeviceTypeID = model.DeviceTypeID,
                AssetDeskTabNode = model.AssetDeskTabNode
            };

            // Returns the new entity built above.
            return entity;
        }

        /// <summary>
        /// List version of the type detail mapping. One model per entity, in input order.
        /// </summary>
        public static List<ObjectTypeDetailIOModel> ToObjectTypeDetailIOModel(this List<ObjectTypeDetail> entity)
        {
            // A null element throws NullReferenceException during ToList, before any list is
            // returned.
            return entity.Select(x => new ObjectTypeDetailIOModel
            {
                ObjectTypeDetailID = x.ObjectTypeDetailID,
                DeviceTypeID = x.DeviceTypeID,
                AssetDeskTabNode = x.AssetDeskTabNode

            }).ToList();
        }

        /// <summary>
        /// Converts type detail IO models back to entities. A null list throws
        /// ArgumentNullException from Select.
        /// </summary>
        public static List<ObjectTypeDetail> ToObjectTypeDetail(this List<ObjectTypeDetailIOModel> model)
        {
            // Each element becomes its own ObjectTypeDetail instance, even when two inputs hold
            // equal values.
            return model.Select(x => new ObjectTypeDetail
            {
                ObjectTypeDetailID = x.ObjectTypeDetailID,
                DeviceTypeID = x.DeviceTypeID,
                AssetDeskTabNode = x.AssetDeskTabNode

            }).ToList();
        }


        /// <summary>
        /// Maps a single price list entity to its IO model. It is the only price list conversion in
        /// this class, going from entity to model for one object.
        /// </summary>
        public static PriceListIOModel ToPriceListIOModel(this PriceList entity)
        {
            // ValidFrom and ValidTo are copied without checking their order. The audit fields
            // copied are CreateDate, CreateUser and the LastUpdate triple.
            return new PriceListIOModel
            {
                PriceListID = entity.PriceListID,
                PriceListNumber = entity.PriceListNumber,
                PriceListName = entity.PriceListName,
                Description = entity.Description,
                ValidFrom = entity.ValidFrom,
                ValidTo = entity.ValidTo,
                CreateDate = entity.CreateDate,
                CreateUser = entity.CreateUser,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }


    }



}
