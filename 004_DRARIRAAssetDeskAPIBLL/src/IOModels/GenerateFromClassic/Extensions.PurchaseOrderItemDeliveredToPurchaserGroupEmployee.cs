/*
 * Converts purchasing records between database entity types and IO model types, in both directions
 * and for single objects or lists. The records covered are delivered order items and their
 * delivery targets, order items, purchase processes and their items, and purchaser-group links to
 * article groups, articles and employees. Each method builds a new object and assigns it the
 * source's properties one by one, by the same names, with no conversion, validation or lookup. A
 * list method repeats the same assignments inside a LINQ Select rather than calling the
 * single-object method, so the two stay in step only by hand. The methods share no state and can
 * be called in any order.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Contains extension methods for converting between entity objects and IO model objects related to purchasing processes, items, and articles in the classic system.
    /// </summary>
    public static partial class Extensions
    {
        /// <summary>
        /// Builds one PurchaseOrderItemDelivered entity for each IO model in the list, keeping the
        /// input order, and returns a new list; an empty input list gives an empty list, not null.
        /// The audit fields copied here are the Create ones (CreateDate, CreateUser,
        /// CreateLogOnUser), not the LastUpdate fields the other types in this class use. Any
        /// entity property not named in the initializer keeps the value the entity's constructor
        /// gives it.
        /// </summary>
        public static List<PurchaseOrderItemDelivered> ToPurchaseOrderItemDelivered(this List<PurchaseOrderItemDeliveredIOModel> model)
        {
            // ToList runs the projection at once, so the returned list does not change if the
            // caller's list changes later. A null list makes Select throw ArgumentNullException,
            // and a null element throws NullReferenceException when its properties are read.
            return model.Select(x => new PurchaseOrderItemDelivered()
            {
                PurchaseOrderItemDeliveredID = x.PurchaseOrderItemDeliveredID,
                PurchaseOrderID = x.PurchaseOrderID,
                PurchaseOrderItemID = x.PurchaseOrderItemID,
                DeliveryCreateAs = x.DeliveryCreateAs,
                DeliverySize = x.DeliverySize,
                DeliveryNote = x.DeliveryNote,
                DeliveryDate = x.DeliveryDate,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Maps a single delivery-target entity to its IO model by copying the five ID and
        /// reference fields. Calling it on a null entity throws NullReferenceException, because the
        /// extension receiver is dereferenced at once.
        /// </summary>
        public static PurchaseOrderItemDeliveredToIOModel ToPurchaseOrderItemDeliveredToIOModel(this PurchaseOrderItemDeliveredTo entity)
        {
            // DeliveryRefType, DeliveryRefID and DeliveryRefItemID are passed through unchanged;
            // nothing here checks that the type and IDs fit together.
            return new PurchaseOrderItemDeliveredToIOModel()
            {
                PurchaseOrderItemDeliveredToID = entity.PurchaseOrderItemDeliveredToID,
                PurchaseOrderItemDeliveredID = entity.PurchaseOrderItemDeliveredID,
                DeliveryRefType = entity.DeliveryRefType,
                DeliveryRefID = entity.DeliveryRefID,
                DeliveryRefItemID = entity.DeliveryRefItemID,
            };
        }

        /// <summary>
        /// Does the reverse of ToPurchaseOrderItemDeliveredToIOModel with the same five fields.
        /// Because both directions name the same properties, turning a model into an entity and
        /// back gives equal values for those five fields.
        /// </summary>
        public static PurchaseOrderItemDeliveredTo ToPurchaseOrderItemDeliveredTo(this PurchaseOrderItemDeliveredToIOModel model)
        {
            return new PurchaseOrderItemDeliveredTo()
            {
                PurchaseOrderItemDeliveredToID = model.PurchaseOrderItemDeliveredToID,
                PurchaseOrderItemDeliveredID = model.PurchaseOrderItemDeliveredID,
                DeliveryRefType = model.DeliveryRefType,
                DeliveryRefID = model.DeliveryRefID,
                DeliveryRefItemID = model.DeliveryRefItemID,
            };
        }

        /// <summary>
        /// List form of the delivery-target entity-to-model mapping. It has the same name as the
        /// single-object method; the compiler picks the overload from the receiver's type, so a
        /// List&lt;PurchaseOrderItemDeliveredTo&gt; comes here and a single entity goes to the
        /// other.
        /// </summary>
        public static List<PurchaseOrderItemDeliveredToIOModel> ToPurchaseOrderItemDeliveredToIOModel(this List<PurchaseOrderItemDeliveredTo> entity)
        {
            // The assignments are written out again rather than delegated to the single-object
            // method. A field added there must also be added here, or list callers will silently
            // get the default value for it.
            return entity.Select(x => new PurchaseOrderItemDeliveredToIOModel()
            {
                PurchaseOrderItemDeliveredToID = x.PurchaseOrderItemDeliveredToID,
                PurchaseOrderItemDeliveredID = x.PurchaseOrderItemDeliveredID,
                DeliveryRefType = x.DeliveryRefType,
                DeliveryRefID = x.DeliveryRefID,
                DeliveryRefItemID = x.DeliveryRefItemID,
            }).ToList();
        }

        /// <summary>
        /// Turns a list of delivery-target IO models into new entities in the same order. For
        /// example, three models with IDs 5, 9 and 2 give three entities with IDs 5, 9 and 2 at the
        /// same positions.
        /// </summary>
        public static List<PurchaseOrderItemDeliveredTo> ToPurchaseOrderItemDeliveredTo(this List<PurchaseOrderItemDeliveredToIOModel> model)
        {
            // A null element in the list causes a NullReferenceException partway through the
            // Select, and nothing is returned.
            return model.Select(x => new PurchaseOrderItemDeliveredTo()
            {
                PurchaseOrderItemDeliveredToID = x.PurchaseOrderItemDeliveredToID,
                PurchaseOrderItemDeliveredID = x.PurchaseOrderItemDeliveredID,
                DeliveryRefType = x.DeliveryRefType,
                DeliveryRefID = x.DeliveryRefID,
                DeliveryRefItemID = x.DeliveryRefItemID,
            }).ToList();
        }

        /// <summary>
        /// Maps one order-item entity to its IO model by copying 29 properties: identifiers,
        /// article data, quantities, prices and tax, supplier price fields, delivery settings and
        /// LastUpdate audit fields. No value is computed; for example, PurchasePrice is copied as
        /// stored and is not derived from UnitPrice and OrderSize.
        /// </summary>
        public static PurchaseOrderItemIOModel ToPurchaseOrderItemIOModel(this PurchaseOrderItem entity)
        {
            // The property list must match ToPurchaseOrderItem and both list versions. A property
            // left out of any one of the four is lost in that direction while the others still
            // carry it.
            return new PurchaseOrderItemIOModel()
            {
                PurchaseOrderItemID = entity.PurchaseOrderItemID,
                PurchaseOrderID = entity.PurchaseOrderID,
                PurchaseOfferID = entity.PurchaseOfferID,
                PositionNumber = entity.PositionNumber,
                ArticleID = entity.ArticleID,
                ArticleName = entity.ArticleName,
                ArticleDescription = entity.ArticleDescription,
                ManuPartNumber = entity.ManuPartNumber,
                SWCatalogID = entity.SWCatalogID,
                OrderText = entity.OrderText,
                OrderSize = entity.OrderSize,
                DeliverySize = entity.DeliverySize,
                ArticleUnitText = entity.ArticleUnitText,
                UnitPrice = entity.UnitPrice,
                PurchasePrice = entity.PurchasePrice,
                Tax = entity.Tax,
                ArticleNoExt = entity.ArticleNoExt,
                ArticleGroup = entity.ArticleGroup,
                InvestmentNo = entity.InvestmentNo,
                PriceDeliverer = entity.PriceDeliverer,
                PriceQuantityDeliverer = entity.PriceQuantityDeliverer,
                IsPriceQuantityPUDeliverer = entity.IsPriceQuantityPUDeliverer,
                DeliveryCreateAs = entity.DeliveryCreateAs,
                DeliveryObjectTypeID = entity.DeliveryObjectTypeID,
                DeliveryCostCenterID = entity.DeliveryCostCenterID,
                DeliveryComponentRefID = entity.DeliveryComponentRefID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Builds an order-item entity from an IO model with the same 29 assignments as
        /// ToPurchaseOrderItemIOModel. OrderSize and DeliverySize are copied separately, and
        /// nothing checks how one compares with the other.
        /// </summary>
        public static PurchaseOrderItem ToPurchaseOrderItem(this PurchaseOrderItemIOModel model)
        {
            return new PurchaseOrderItem()
            {
                PurchaseOrderItemID = model.PurchaseOrderItemID,
                PurchaseOrderID = model.PurchaseOrderID,
                PurchaseOfferID = model.PurchaseOfferID,
                PositionNumber = model.PositionNumber,
                ArticleID = model.ArticleID,
                ArticleName = model.ArticleName,
                ArticleDescription = model.ArticleDescription,
                ManuPartNumber = model.ManuPartNumber,
                SWCatalogID = model.SWCatalogID,
                OrderText = model.OrderText,
                OrderSize = model.OrderSize,
                DeliverySize = model.DeliverySize,
                ArticleUnitText = model.ArticleUnitText,
                UnitPrice = model.UnitPrice,
                PurchasePrice = model.PurchasePrice,
                Tax = model.Tax,
                ArticleNoExt = model.ArticleNoExt,
                ArticleGroup = model.ArticleGroup,
                InvestmentNo = model.InvestmentNo,
                PriceDeliverer = model.PriceDeliverer,
                PriceQuantityDeliverer = model.PriceQuantityDeliverer,
                IsPriceQuantityPUDeliverer = model.IsPriceQuantityPUDeliverer,
                DeliveryCreateAs = model.DeliveryCreateAs,
                DeliveryObjectTypeID = model.DeliveryObjectTypeID,
                DeliveryCostCenterID = model.DeliveryCostCenterID,
                DeliveryComponentRefID = model.DeliveryComponentRefID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Maps a list of order-item entities to IO models, one per element, in the same order. An
        /// empty list gives an empty list.
        /// </summary>
        public static List<PurchaseOrderItemIOModel> ToPurchaseOrderItemIOModel(this List<PurchaseOrderItem> entity)
        {
            // Repeats the single-object property list instead of calling
            // ToPurchaseOrderItemIOModel, so edits to that method must be mirrored here.
            return entity.Select(x => new PurchaseOrderItemIOModel()
            {
                PurchaseOrderItemID = x.PurchaseOrderItemID,
                PurchaseOrderID = x.PurchaseOrderID,
                PurchaseOfferID = x.PurchaseOfferID,
                PositionNumber = x.PositionNumber,
                ArticleID = x.ArticleID,
                ArticleName = x.ArticleName,
                ArticleDescription = x.ArticleDescription,
                ManuPartNumber = x.ManuPartNumber,
                SWCatalogID = x.SWCatalogID,
                OrderText = x.OrderText,
                OrderSize = x.OrderSize,
                DeliverySize = x.DeliverySize,
                ArticleUnitText = x.ArticleUnitText,
                UnitPrice = x.UnitPrice,
                PurchasePrice = x.PurchasePrice,
                Tax = x.Tax,
                ArticleNoExt = x.ArticleNoExt,
                ArticleGroup = x.ArticleGroup,
                InvestmentNo = x.InvestmentNo,
                PriceDeliverer = x.PriceDeliverer,
                PriceQuantityDeliverer = x.PriceQuantityDeliverer,
                IsPriceQuantityPUDeliverer = x.IsPriceQuantityPUDeliverer,
                DeliveryCreateAs = x.DeliveryCreateAs,
                DeliveryObjectTypeID = x.DeliveryObjectTypeID,
                DeliveryCostCenterID = x.DeliveryCostCenterID,
                DeliveryComponentRefID = x.DeliveryComponentRefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// List form of the model-to-entity mapping for order items. The result is a new list of
        /// new entities, so adding to or removing from it does not change the input list.
        /// </summary>
        public static List<PurchaseOrderItem> ToPurchaseOrderItem(this List<PurchaseOrderItemIOModel> model)
        {
            return model.Select(x => new PurchaseOrderItem()
            {
                PurchaseOrderItemID = x.PurchaseOrderItemID,
                PurchaseOrderID = x.PurchaseOrderID,
                PurchaseOfferID = x.PurchaseOfferID,
                PositionNumber = x.PositionNumber,
                ArticleID = x.ArticleID,
                ArticleName = x.ArticleName,
                ArticleDescription = x.ArticleDescription,
                ManuPartNumber = x.ManuPartNumber,
                SWCatalogID = x.SWCatalogID,
                OrderText = x.OrderText,
                OrderSize = x.OrderSize,
                DeliverySize = x.DeliverySize,
                ArticleUnitText = x.ArticleUnitText,
                UnitPrice = x.UnitPrice,
                PurchasePrice = x.PurchasePrice,
                Tax = x.Tax,
                ArticleNoExt = x.ArticleNoExt,
                ArticleGroup = x.ArticleGroup,
                InvestmentNo = x.InvestmentNo,
                PriceDeliverer = x.PriceDeliverer,
                PriceQuantityDeliverer = x.PriceQuantityDeliverer,
                IsPriceQuantityPUDeliverer = x.IsPriceQuantityPUDeliverer,
                DeliveryCreateAs = x.DeliveryCreateAs,
                DeliveryObjectTypeID = x.DeliveryObjectTypeID,
                DeliveryCostCenterID = x.DeliveryCostCenterID,
                DeliveryComponentRefID = x.DeliveryComponentRefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Maps a purchase-process entity to its IO model with twelve assignments, including
        /// cost-center fields, inventory number, process text, date and description, and audit
        /// fields. ProcessDate and LastUpdate are copied as they are, with no time-zone or format
        /// change.
        /// </summary>
        public static PurchaseProcessIOModel ToPurchaseProcessIOModel(this PurchaseProcess entity)
        {
            return new PurchaseProcessIOModel()
            {
                PurchaseProcessID = entity.PurchaseProcessID,
                CompanyCodeID = entity.CompanyCodeID,
                CostCenterID = entity.CostCenterID,
                CostCenter = entity.CostCenter,
                CostCenterLeader = entity.CostCenterLeader,
                InventoryNo = entity.InventoryNo,
                ProcessText = entity.ProcessText,
                ProcessDate = entity.ProcessDate,
                ProcessDescription = entity.ProcessDescription,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Reverse of ToPurchaseProcessIOModel with the same twelve properties, so a round trip
        /// keeps those values equal. Entity properties not listed here stay at their defaults.
        /// </summary>
        public static PurchaseProcess ToPurchaseProcess(this PurchaseProcessIOModel model)
        {
            return new PurchaseProcess()
            {
                PurchaseProcessID = model.PurchaseProcessID,
                CompanyCodeID = model.CompanyCodeID,
                CostCenterID = model.CostCenterID,
                CostCenter = model.CostCenter,
                CostCenterLeader = model.CostCenterLeader,
                InventoryNo = model.InventoryNo,
                ProcessText = model.ProcessText,
                ProcessDate = model.ProcessDate,
                ProcessDescription = model.ProcessDescription,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// List version of the purchase-process entity-to-model mapping. It selects one new IO
        /// model per element and materializes the result with ToList.
        /// </summary>
        public static List<PurchaseProcessIOModel> ToPurchaseProcessIOModel(this List<PurchaseProcess> entity)
        {
            return entity.Select(x => new PurchaseProcessIOModel()
            {
                PurchaseProcessID = x.PurchaseProcessID,
                CompanyCodeID = x.CompanyCodeID,
                CostCenterID = x.CostCenterID,
                CostCenter = x.CostCenter,
                CostCenterLeader = x.CostCenterLeader,
                InventoryNo = x.InventoryNo,
                ProcessText = x.ProcessText,
                ProcessDate = x.ProcessDate,
                ProcessDescription = x.ProcessDescription,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Turns purchase-process IO models into new entities in input order. A null list throws
        /// ArgumentNullException from Select.
        /// </summary>
        public static List<PurchaseProcess> ToPurchaseProcess(this List<PurchaseProcessIOModel> model)
        {
            return model.Select(x => new PurchaseProcess()
            {
                PurchaseProcessID = x.PurchaseProcessID,
                CompanyCodeID = x.CompanyCodeID,
                CostCenterID = x.CostCenterID,
                CostCenter = x.CostCenter,
                CostCenterLeader = x.CostCenterLeader,
                InventoryNo = x.InventoryNo,
                ProcessText = x.ProcessText,
                ProcessDate = x.ProcessDate,
                ProcessDescription = x.ProcessDescription,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Maps a process item, which links a PurchaseProcessID to a RefType and RefID pair, to its
        /// IO model. The pair is copied as it stands; nothing here resolves what RefID points to.
        /// </summary>
        public static PurchaseProcessItemIOModel ToPurchaseProcessItemIOModel(this PurchaseProcessItem entity)
        {
            return new PurchaseProcessItemIOModel()
            {
                PurchaseProcessItemID = entity.PurchaseProcessItemID,
                PurchaseProcessID = entity.PurchaseProcessID,
                RefType = entity.RefType,
                RefID = entity.RefID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Builds a process-item entity from its IO model with the same seven properties as the
        /// entity-to-model direction.
        /// </summary>
        public static PurchaseProcessItem ToPurchaseProcessItem(this PurchaseProcessItemIOModel model)
        {
            return new PurchaseProcessItem()
            {
                PurchaseProcessItemID = model.PurchaseProcessItemID,
                PurchaseProcessID = model.PurchaseProcessID,
                RefType = model.RefType,
                RefID = model.RefID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Maps each process-item entity in the list to an IO model, keeping order and count. For
        /// example, two items in the same process give two models that carry the same
        /// PurchaseProcessID.
        /// </summary>
        public static List<PurchaseProcessItemIOModel> ToPurchaseProcessItemIOModel(this List<PurchaseProcessItem> entity)
        {
            return entity.Select(x => new PurchaseProcessItemIOModel()
            {
                PurchaseProcessItemID = x.PurchaseProcessItemID,
                PurchaseProcessID = x.PurchaseProcessID,
                RefType = x.RefType,
                RefID = x.RefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// List form of the process-item model-to-entity mapping. It repeats the seven assignments
        /// of ToPurchaseProcessItem.
        /// </summary>
        public static List<PurchaseProcessItem> ToPurchaseProcessItem(this List<PurchaseProcessItemIOModel> model)
        {
            return model.Select(x => new PurchaseProcessItem()
            {
                PurchaseProcessItemID = x.PurchaseProcessItemID,
                PurchaseProcessID = x.PurchaseProcessID,
                RefType = x.RefType,
                RefID = x.RefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Maps a link between a purchaser group and an article group to its IO model by copying
        /// both IDs, the link's own ID and the audit fields.
        /// </summary>
        public static PurchaserGroupArticleGroupIOModel ToPurchaserGroupArticleGroupIOModel(this PurchaserGroupArticleGroup entity)
        {
            return new PurchaserGroupArticleGroupIOModel()
            {
                PurchaserGroupArticleGroupID = entity.PurchaserGroupArticleGroupID,
                PurchaserGroupID = entity.PurchaserGroupID,
                ArticleGroupID = entity.ArticleGroupID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Reverse of ToPurchaserGroupArticleGroupIOModel with the same six properties. Duplicate
        /// pairs of PurchaserGroupID and ArticleGroupID are neither detected nor merged.
        /// </summary>
        public static PurchaserGroupArticleGroup ToPurchaserGroupArticleGroup(this PurchaserGroupArticleGroupIOModel model)
        {
            return new PurchaserGroupArticleGroup()
            {
                PurchaserGroupArticleGroupID = model.PurchaserGroupArticleGroupID,
                PurchaserGroupID = model.PurchaserGroupID,
                ArticleGroupID = model.ArticleGroupID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Maps a list of purchaser-group/article-group links to IO models, one to one and in
        /// order.
        /// </summary>
        public static List<PurchaserGroupArticleGroupIOModel> ToPurchaserGroupArticleGroupIOModel(this List<PurchaserGroupArticleGroup> entity)
        {
            return entity.Select(x => new PurchaserGroupArticleGroupIOModel()
            {
                PurchaserGroupArticleGroupID = x.PurchaserGroupArticleGroupID,
                PurchaserGroupID = x.PurchaserGroupID,
                ArticleGroupID = x.ArticleGroupID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Turns a list of purchaser-group/article-group link models into new entities. An empty
        /// list gives an empty list.
        /// </summary>
        public static List<PurchaserGroupArticleGroup> ToPurchaserGroupArticleGroup(this List<PurchaserGroupArticleGroupIOModel> model)
        {
            return model.Select(x => new PurchaserGroupArticleGroup()
            {
                PurchaserGroupArticleGroupID = x.PurchaserGroupArticleGroupID,
                PurchaserGroupID = x.PurchaserGroupID,
                ArticleGroupID = x.ArticleGroupID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Maps a link between a purchaser group and an article to its IO model. It has the same
        /// shape as the article-group link, but carries ArticleID instead of ArticleGroupID.
        /// </summary>
        public static PurchaserGroupArticleIOModel ToPurchaserGroupArticleIOModel(this PurchaserGroupArticle entity)
        {
            return new PurchaserGroupArticleIOModel()
            {
                PurchaserGroupArticleID = entity.PurchaserGroupArticleID,
                PurchaserGroupID = entity.PurchaserGroupID,
                ArticleID = entity.ArticleID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Builds a purchaser-group/article link entity from its IO model with the same six
        /// properties.
        /// </summary>
        public static PurchaserGroupArticle ToPurchaserGroupArticle(this PurchaserGroupArticleIOModel model)
        {
            return new PurchaserGroupArticle()
            {
                PurchaserGroupArticleID = model.PurchaserGroupArticleID,
                PurchaserGroupID = model.PurchaserGroupID,
                ArticleID = model.ArticleID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// List version of the purchaser-group/article entity-to-model mapping. It keeps input
        /// order and materializes the result at once.
        /// </summary>
        public static List<PurchaserGroupArticleIOModel> ToPurchaserGroupArticleIOModel(this List<PurchaserGroupArticle> entity)
        {
            return entity.Select(x => new PurchaserGroupArticleIOModel()
            {
                PurchaserGroupArticleID = x.PurchaserGroupArticleID,
                PurchaserGroupID = x.PurchaserGroupID,
                ArticleID = x.ArticleID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Turns purchaser-group/article link models into entities. A null element throws
        /// NullReferenceException when its properties are read.
        /// </summary>
        public static List<PurchaserGroupArticle> ToPurchaserGroupArticle(this List<PurchaserGroupArticleIOModel> model)
        {
            return model.Select(x => new PurchaserGroupArticle()
            {
                PurchaserGroupArticleID = x.PurchaserGroupArticleID,
                PurchaserGroupID = x.PurchaserGroupID,
                ArticleID = x.ArticleID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Maps a link between a purchaser group and an employee to its IO model by copying both
        /// IDs, the link's own ID and the LastUpdate audit fields.
        /// </summary>
        public static PurchaserGroupEmployeeIOModel ToPurchaserGroupEmployeeIOModel(this PurchaserGroupEmployee entity)
        {
            return new PurchaserGroupEmployeeIOModel()
            {
                PurchaserGroupEmployeeID = entity.PurchaserGroupEmployeeID,
                PurchaserGroupID = entity.PurchaserGroupID,
                EmployeeID = entity.EmployeeID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Builds a purchaser-group/employee link entity from its IO model. It has no list form in
        /// this class, so callers holding a list must map each element with this method.
        /// </summary>
        public static PurchaserGroupEmployee ToPurchaserGroupEmployee(this PurchaserGroupEmployeeIOModel model)
        {
            // Same six properties as ToPurchaserGroupEmployeeIOModel, so converting in either
            // direction and back leaves them equal.
            return new PurchaserGroupEmployee()
            {
                PurchaserGroupEmployeeID = model.PurchaserGroupEmployeeID,
                PurchaserGroupID = model.PurchaserGroupID,
                EmployeeID = model.EmployeeID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }
    }
}
