/*
 * Converts records between persistence entities and IO models for application metering processes,
 * article bills of materials, article deliverers, article groups, articles, article room stock and
 * article sale prices; sale prices are converted only from entity to model. Every method builds a
 * new target object with an object initializer and assigns each listed property directly, with no
 * conversion, validation or lookup. The list overloads project with LINQ Select and finish with
 * ToList, so the caller gets a new list in the source order and the source list is left unchanged.
 * The methods share no state and can be called in any order. Each pair of directions lists the
 * same properties, so a round trip keeps the values of those properties.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public static partial class Extensions
{
    /// <summary>
    /// Maps one entity to its IO model. Because this is an extension method it can be called on a
    /// null reference, but the first property read then throws NullReferenceException, so callers
    /// must pass a real entity.
    /// </summary>
    public static ApplicationMeteringProcessIOModel ToApplicationMeteringProcessIOModel(this ApplicationMeteringProcess entity)
    {
        // Only the nine named properties are set. Any other property on the IO model keeps its
        // default value, so a property added to both types has to be added here, in the reverse
        // method and in both list overloads.
        return new ApplicationMeteringProcessIOModel()
        {
            ApplicationMeteringProcessID = entity.ApplicationMeteringProcessID,
            ProcessFileName = entity.ProcessFileName,
            Manufacturer = entity.Manufacturer,
            Productname = entity.Productname,
            ProductVersionMajor = entity.ProductVersionMajor,
            IsActive = entity.IsActive,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Reverse of the entity-to-model mapping above, with the same nine properties. A model
    /// converted to an entity and back ends up with the same values in those properties.
    /// </summary>
    public static ApplicationMeteringProcess ToApplicationMeteringProcess(this ApplicationMeteringProcessIOModel model)
    {
        // The new entity is created outside any data context. Whether it counts as new or existing
        // depends on how the caller attaches it, for example by the ApplicationMeteringProcessID
        // it carries.
        return new ApplicationMeteringProcess()
        {
            ApplicationMeteringProcessID = model.ApplicationMeteringProcessID,
            ProcessFileName = model.ProcessFileName,
            Manufacturer = model.Manufacturer,
            Productname = model.Productname,
            ProductVersionMajor = model.ProductVersionMajor,
            IsActive = model.IsActive,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// List overload with the same name as the single-item method; the compiler picks it from the
    /// receiver type. A null list throws ArgumentNullException from Select, and a null element
    /// throws when its properties are read.
    /// </summary>
    public static List<ApplicationMeteringProcessIOModel> ToApplicationMeteringProcessIOModel(this List<ApplicationMeteringProcess> entity)
    {
        // The mapping is written inline instead of calling the single-item method, so the two
        // copies have to be kept in step. For example, a source list of 3 entities gives a new
        // list of 3 models in the same order, and an empty list gives an empty list.
        return entity
            .Select(x => new ApplicationMeteringProcessIOModel
            {
                ApplicationMeteringProcessID = x.ApplicationMeteringProcessID,
                ProcessFileName = x.ProcessFileName,
                Manufacturer = x.Manufacturer,
                Productname = x.Productname,
                ProductVersionMajor = x.ProductVersionMajor,
                IsActive = x.IsActive,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }

    /// <summary>
    /// Turns a list of IO models into a list of entities with the same nine properties per item.
    /// The result is a new List, so adding to it or removing from it does not affect the input
    /// list.
    /// </summary>
    public static List<ApplicationMeteringProcess> ToApplicationMeteringProcess(this List<ApplicationMeteringProcessIOModel> model)
    {
        // ToList runs the projection right away, so later changes to the input list do not show up
        // in the result. Later changes to a property value on an input element are also not
        // reflected.
        return model
            .Select(x => new ApplicationMeteringProcess
            {
                ApplicationMeteringProcessID = x.ApplicationMeteringProcessID,
                ProcessFileName = x.ProcessFileName,
                Manufacturer = x.Manufacturer,
                Productname = x.Productname,
                ProductVersionMajor = x.ProductVersionMajor,
                IsActive = x.IsActive,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }
    /// <summary>
    /// Maps a bill-of-materials link between two article IDs plus its three last-update audit
    /// properties. The two IDs are copied as they are, with no check that they differ.
    /// </summary>
    public static ArticleBOMIOModel ToArticleBOMIOModel(this ArticleBOM entity)
    {
        // ArticleID and ArticleAssignedID keep their positions. Swapping them in any of the four
        // ArticleBOM mappings would reverse which article contains which.
        return new ArticleBOMIOModel()
        {
            ArticleBOMID = entity.ArticleBOMID,
            ArticleID = entity.ArticleID,
            ArticleAssignedID = entity.ArticleAssignedID,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Reverse of ToArticleBOMIOModel, with the same six properties, so a round trip keeps the link
    /// and its audit values.
    /// </summary>
    public static ArticleBOM ToArticleBOM(this ArticleBOMIOModel model)
    {
        // The audit properties LastUpdate, LastUpdateUser and LastUpdateLogOnUser are taken from
        // the model unchanged; nothing here stamps a new time or user.
        return new ArticleBOM()
        {
            ArticleBOMID = model.ArticleBOMID,
            ArticleID = model.ArticleID,
            ArticleAssignedID = model.ArticleAssignedID,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// List version of the entity-to-model mapping. The result count equals the input count,
    /// because Select yields exactly one model per entity with no filtering.
    /// </summary>
    public static List<ArticleBOMIOModel> ToArticleBOMIOModel(this List<ArticleBOM> entity)
    {
        // An inline duplicate of the single-item initializer. A property added to ArticleBOM must
        // be added here too, or list conversions will silently leave it at its default.
        return entity
            .Select(x => new ArticleBOMIOModel
            {
                ArticleBOMID = x.ArticleBOMID,
                ArticleID = x.ArticleID,
                ArticleAssignedID = x.ArticleAssignedID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }

    /// <summary>
    /// Model-list to entity-list conversion for bill-of-materials links, keeping input order, so
    /// index i of the result matches index i of the input.
    /// </summary>
    public static List<ArticleBOM> ToArticleBOM(this List<ArticleBOMIOModel> model)
    {
        // Each element is read through the lambda parameter x. A null element therefore throws on
        // x.ArticleBOMID, and no partial list is returned.
        return model
            .Select(x => new ArticleBOM
            {
                ArticleBOMID = x.ArticleBOMID,
                ArticleID = x.ArticleID,
                ArticleAssignedID = x.ArticleAssignedID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }
    /// <summary>
    /// Maps a vendor's price entry for an article. It carries VendorID, ArticleID, the vendor's
    /// ArticleNo, price, quantity and currency, two flags and the audit properties.
    /// </summary>
    public static ArticleDelivererIOModel ToArticleDelivererIOModel(this ArticleDeliverer entity)
    {
        // Price, PriceQuantity and Currency are copied as they are, with no rounding or currency
        // conversion. Any calculation of a unit price from them is left to the code that reads
        // them.
        return new ArticleDelivererIOModel()
        {
            ArticleDelivererID = entity.ArticleDelivererID,
            VendorID = entity.VendorID,
            ArticleID = entity.ArticleID,
            ArticleNo = entity.ArticleNo,
            PriceQuantity = entity.PriceQuantity,
            Price = entity.Price,
            Currency = entity.Currency,
            IsPreferredVendor = entity.IsPreferredVendor,
            IsPriceQuantityPU = entity.IsPriceQuantityPU,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Reverse of ToArticleDelivererIOModel, covering the same twelve properties, so the
    /// preferred-vendor and price-quantity flags survive a round trip.
    /// </summary>
    public static ArticleDeliverer ToArticleDeliverer(this ArticleDelivererIOModel model)
    {
        // IsPreferredVendor is copied per record. Nothing here checks how many deliverers of one
        // article carry the flag.
        return new ArticleDeliverer()
        {
            ArticleDelivererID = model.ArticleDelivererID,
            VendorID = model.VendorID,
            ArticleID = model.ArticleID,
            ArticleNo = model.ArticleNo,
            PriceQuantity = model.PriceQuantity,
            Price = model.Price,
            Currency = model.Currency,
            IsPreferredVendor = model.IsPreferredVendor,
            IsPriceQuantityPU = model.IsPriceQuantityPU,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Converts a list of deliverer entities one by one. A null list or null element throws before
    /// any result is returned.
    /// </summary>
    public static List<ArticleDelivererIOModel> ToArticleDelivererIOModel(this List<ArticleDeliverer> entity)
    {
        // Same property set as the single-item entity-to-model method, written inline. A change to
        // one copy must be made in the other.
        return entity
            .Select(x => new ArticleDelivererIOModel
            {
                ArticleDelivererID = x.ArticleDelivererID,
                VendorID = x.VendorID,
                ArticleID = x.ArticleID,
                ArticleNo = x.ArticleNo,
                PriceQuantity = x.PriceQuantity,
                Price = x.Price,
                Currency = x.Currency,
                IsPreferredVendor = x.IsPreferredVendor,
                IsPriceQuantityPU = x.IsPriceQuantityPU,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }

    /// <summary>
    /// Converts a list of deliverer IO models into new entity instances, in input order.
    /// </summary>
    public static List<ArticleDeliverer> ToArticleDeliverer(this List<ArticleDelivererIOModel> model)
    {
        // ToList forces the projection at once, so the caller receives a fully built list rather
        // than a deferred query.
        return model
            .Select(x => new ArticleDeliverer
            {
                ArticleDelivererID = x.ArticleDelivererID,
                VendorID = x.VendorID,
                ArticleID = x.ArticleID,
                ArticleNo = x.ArticleNo,
                PriceQuantity = x.PriceQuantity,
                Price = x.Price,
                Currency = x.Currency,
                IsPreferredVendor = x.IsPreferredVendor,
                IsPriceQuantityPU = x.IsPriceQuantityPU,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }
    /// <summary>
    /// Maps an article group, including its budget cost type, group type, revenue account and the
    /// four Delivery properties, which are also present on Article.
    /// </summary>
    public static ArticleGroupIOModel ToArticleGroupIOModel(this ArticleGroup entity)
    {
        // The four Delivery properties are copied from the group itself. Nothing here merges them
        // with, or overrides them by, the values of any article in the group.
        return new ArticleGroupIOModel()
        {
            ArticleGroupID = entity.ArticleGroupID,
            BudgetCostTypeID = entity.BudgetCostTypeID,
            ArticleGroupTypeID = entity.ArticleGroupTypeID,
            ArticleGroupName = entity.ArticleGroupName,
            RevenueAccount = entity.RevenueAccount,
            SystemEntry = entity.SystemEntry,
            DeliveryCreateAs = entity.DeliveryCreateAs,
            DeliveryObjectTypeID = entity.DeliveryObjectTypeID,
            DeliveryCostCenterID = entity.DeliveryCostCenterID,
            DeliveryComponentRefID = entity.DeliveryComponentRefID,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Reverse of ToArticleGroupIOModel with the same thirteen properties. SystemEntry is copied
    /// from the model, so this method does not stop a caller from changing it.
    /// </summary>
    public static ArticleGroup ToArticleGroup(this ArticleGroupIOModel model)
    {
        // A new ArticleGroup is built each time. Repeated calls on one model give separate entity
        // instances with equal property values.
        return new ArticleGroup()
        {
            ArticleGroupID = model.ArticleGroupID,
            BudgetCostTypeID = model.BudgetCostTypeID,
            ArticleGroupTypeID = model.ArticleGroupTypeID,
            ArticleGroupName = model.ArticleGroupName,
            RevenueAccount = model.RevenueAccount,
            SystemEntry = model.SystemEntry,
            DeliveryCreateAs = model.DeliveryCreateAs,
            DeliveryObjectTypeID = model.DeliveryObjectTypeID,
            DeliveryCostCenterID = model.DeliveryCostCenterID,
            DeliveryComponentRefID = model.DeliveryComponentRefID,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Converts a list of group entities. An empty list gives an empty list, and a null list throws
    /// ArgumentNullException from Select.
    /// </summary>
    public static List<ArticleGroupIOModel> ToArticleGroupIOModel(this List<ArticleGroup> entity)
    {
        // Inline copy of the group mapping. Keep its properties the same as the single-item method
        // and the reverse list method.
        return entity
            .Select(x => new ArticleGroupIOModel
            {
                ArticleGroupID = x.ArticleGroupID,
                BudgetCostTypeID = x.BudgetCostTypeID,
                ArticleGroupTypeID = x.ArticleGroupTypeID,
                ArticleGroupName = x.ArticleGroupName,
                RevenueAccount = x.RevenueAccount,
                SystemEntry = x.SystemEntry,
                DeliveryCreateAs = x.DeliveryCreateAs,
                DeliveryObjectTypeID = x.DeliveryObjectTypeID,
                DeliveryCostCenterID = x.DeliveryCostCenterID,
                DeliveryComponentRefID = x.DeliveryComponentRefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }

    /// <summary>
    /// Converts group IO models to entities in order, one entity per model.
    /// </summary>
    public static List<ArticleGroup> ToArticleGroup(this List<ArticleGroupIOModel> model)
    {
        // Each new entity is created in the lambda and collected by ToList. The input models are
        // only read, never modified.
        return model
            .Select(x => new ArticleGroup
            {
                ArticleGroupID = x.ArticleGroupID,
                BudgetCostTypeID = x.BudgetCostTypeID,
                ArticleGroupTypeID = x.ArticleGroupTypeID,
                ArticleGroupName = x.ArticleGroupName,
                RevenueAccount = x.RevenueAccount,
                SystemEntry = x.SystemEntry,
                DeliveryCreateAs = x.DeliveryCreateAs,
                DeliveryObjectTypeID = x.DeliveryObjectTypeID,
                DeliveryCostCenterID = x.DeliveryCostCenterID,
                DeliveryComponentRefID = x.DeliveryComponentRefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }
    /// <summary>
    /// Maps an article, the widest mapping here, with thirty-two properties covering identity,
    /// stock levels, ordering and sale flags, tax key, delivery settings and audit values.
    /// </summary>
    public static ArticleIOModel ToArticleIOModel(this Article entity)
    {
        // Stock values such as MinStockLevel, NominalStock and OrderSize, and
        // InformMinStockFallBelow, are copied without range checks. For example, a MinStockLevel
        // above NominalStock passes through unchanged.
        return new ArticleIOModel()
        {
            ArticleID = entity.ArticleID,
            ArticleGroupID = entity.ArticleGroupID,
            SWCatalogID = entity.SWCatalogID,
            UnitID = entity.UnitID,
            ArticleNo = entity.ArticleNo,
            ArtNoByGenerator = entity.ArtNoByGenerator,
            ManuPartNumber = entity.ManuPartNumber,
            ArticleName = entity.ArticleName,
            MinStockLevel = entity.MinStockLevel,
            NominalStock = entity.NominalStock,
            OrderSize = entity.OrderSize,
            Description = entity.Description,
            Comment = entity.Comment,
            Manufacturer = entity.Manufacturer,
            InformMinStockFallBelow = entity.InformMinStockFallBelow,
            IsDummy = entity.IsDummy,
            IsCanOrder = entity.IsCanOrder,
            IsSaleable = entity.IsSaleable,
            IsStockable = entity.IsStockable,
            IsTempSaleArticle = entity.IsTempSaleArticle,
            IsDiscountable = entity.IsDiscountable,
            IsStorableInEveryStock = entity.IsStorableInEveryStock,
            IsCanOrderedAtEveryDeliverer = entity.IsCanOrderedAtEveryDeliverer,
            TaxKey = entity.TaxKey,
            IsDeactivated = entity.IsDeactivated,
            DeliveryCreateAs = entity.DeliveryCreateAs,
            DeliveryObjectTypeID = entity.DeliveryObjectTypeID,
            DeliveryCostCenterID = entity.DeliveryCostCenterID,
            DeliveryComponentRefID = entity.DeliveryComponentRefID,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Reverse of ToArticleIOModel with the same thirty-two properties, so a round trip keeps every
    /// mapped article value.
    /// </summary>
    public static Article ToArticle(this ArticleIOModel model)
    {
        // ArticleNo and ArtNoByGenerator are both copied from the model. This method does not
        // generate or check an article number.
        return new Article()
        {
            ArticleID = model.ArticleID,
            ArticleGroupID = model.ArticleGroupID,
            SWCatalogID = model.SWCatalogID,
            UnitID = model.UnitID,
            ArticleNo = model.ArticleNo,
            ArtNoByGenerator = model.ArtNoByGenerator,
            ManuPartNumber = model.ManuPartNumber,
            ArticleName = model.ArticleName,
            MinStockLevel = model.MinStockLevel,
            NominalStock = model.NominalStock,
            OrderSize = model.OrderSize,
            Description = model.Description,
            Comment = model.Comment,
            Manufacturer = model.Manufacturer,
            InformMinStockFallBelow = model.InformMinStockFallBelow,
            IsDummy = model.IsDummy,
            IsCanOrder = model.IsCanOrder,
            IsSaleable = model.IsSaleable,
            IsStockable = model.IsStockable,
            IsTempSaleArticle = model.IsTempSaleArticle,
            IsDiscountable = model.IsDiscountable,
            IsStorableInEveryStock = model.IsStorableInEveryStock,
            IsCanOrderedAtEveryDeliverer = model.IsCanOrderedAtEveryDeliverer,
            TaxKey = model.TaxKey,
            IsDeactivated = model.IsDeactivated,
            DeliveryCreateAs = model.DeliveryCreateAs,
            DeliveryObjectTypeID = model.DeliveryObjectTypeID,
            DeliveryCostCenterID = model.DeliveryCostCenterID,
            DeliveryComponentRefID = model.DeliveryComponentRefID,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Converts a list of article entities, giving one model per entity in the same order.
    /// </summary>
    public static List<ArticleIOModel> ToArticleIOModel(this List<Article> entity)
    {
        // The thirty-two property assignments repeat those of the single-item method. A property
        // added to Article needs an edit in all four article mappings.
        return entity
            .Select(x => new ArticleIOModel
            {
                ArticleID = x.ArticleID,
                ArticleGroupID = x.ArticleGroupID,
                SWCatalogID = x.SWCatalogID,
                UnitID = x.UnitID,
                ArticleNo = x.ArticleNo,
                ArtNoByGenerator = x.ArtNoByGenerator,
                ManuPartNumber = x.ManuPartNumber,
                ArticleName = x.ArticleName,
                MinStockLevel = x.MinStockLevel,
                NominalStock = x.NominalStock,
                OrderSize = x.OrderSize,
                Description = x.Description,
                Comment = x.Comment,
                Manufacturer = x.Manufacturer,
                InformMinStockFallBelow = x.InformMinStockFallBelow,
                IsDummy = x.IsDummy,
                IsCanOrder = x.IsCanOrder,
                IsSaleable = x.IsSaleable,
                IsStockable = x.IsStockable,
                IsTempSaleArticle = x.IsTempSaleArticle,
                IsDiscountable = x.IsDiscountable,
                IsStorableInEveryStock = x.IsStorableInEveryStock,
                IsCanOrderedAtEveryDeliverer = x.IsCanOrderedAtEveryDeliverer,
                TaxKey = x.TaxKey,
                IsDeactivated = x.IsDeactivated,
                DeliveryCreateAs = x.DeliveryCreateAs,
                DeliveryObjectTypeID = x.DeliveryObjectTypeID,
                DeliveryCostCenterID = x.DeliveryCostCenterID,
                DeliveryComponentRefID = x.DeliveryComponentRefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }

    /// <summary>
    /// Converts a list of article IO models into new Article entities, keeping input order.
    /// </summary>
    public static List<Article> ToArticle(this List<ArticleIOModel> model)
    {
        // A null element makes the lambda throw on x.ArticleID, so the whole call fails and no
        // partial list is returned.
        return model
            .Select(x => new Article
            {
                ArticleID = x.ArticleID,
                ArticleGroupID = x.ArticleGroupID,
                SWCatalogID = x.SWCatalogID,
                UnitID = x.UnitID,
                ArticleNo = x.ArticleNo,
                ArtNoByGenerator = x.ArtNoByGenerator,
                ManuPartNumber = x.ManuPartNumber,
                ArticleName = x.ArticleName,
                MinStockLevel = x.MinStockLevel,
                NominalStock = x.NominalStock,
                OrderSize = x.OrderSize,
                Description = x.Description,
                Comment = x.Comment,                
                Manufacturer = x.Manufacturer,
                InformMinStockFallBelow = x.InformMinStockFallBelow,
                IsDummy = x.IsDummy,
                IsCanOrder = x.IsCanOrder,
                IsSaleable = x.IsSaleable,
                IsStockable = x.IsStockable,
                IsTempSaleArticle = x.IsTempSaleArticle,
                IsDiscountable = x.IsDiscountable,
                IsStorableInEveryStock = x.IsStorableInEveryStock,
                IsCanOrderedAtEveryDeliverer = x.IsCanOrderedAtEveryDeliverer,
                TaxKey = x.TaxKey,
                IsDeactivated = x.IsDeactivated,
                DeliveryCreateAs = x.DeliveryCreateAs,
                DeliveryObjectTypeID = x.DeliveryObjectTypeID,
                DeliveryCostCenterID = x.DeliveryCostCenterID,
                DeliveryComponentRefID = x.DeliveryComponentRefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            })
            .ToList();
    }
    /// <summary>
    /// Maps the assignment of an article to a room used for stock. Only four properties are
    /// carried, and unlike the other mappings here there are no last-update audit properties.
    /// </summary>
    public static ArticleRoomStockIOModel ToArticleRoomStockIOModel(this ArticleRoomStock entity)
    {
        // IsStandard is copied per record. Nothing here enforces one standard room per article.
        return new ArticleRoomStockIOModel()
        {
            ArticleRoomStockID = entity.ArticleRoomStockID,
            ArticleID = entity.ArticleID,
            RoomID = entity.RoomID,
            IsStandard = entity.IsStandard
        };
    }

    /// <summary>
    /// Reverse of ToArticleRoomStockIOModel, covering the same four properties.
    /// </summary>
    public static ArticleRoomStock ToArticleRoomStock(this ArticleRoomStockIOModel model)
    {
        // The new entity carries the model's ArticleRoomStockID as it is, so the caller decides
        // whether it refers to an existing row.
        return new ArticleRoomStock()
        {
            ArticleRoomStockID = model.ArticleRoomStockID,
            ArticleID = model.ArticleID,
            RoomID = model.RoomID,
            IsStandard = model.IsStandard
        };
    }

    /// <summary>
    /// Converts a list of room-stock entities in input order. An empty input gives an empty list.
    /// </summary>
    public static List<ArticleRoomStockIOModel> ToArticleRoomStockIOModel(this List<ArticleRoomStock> entity)
    {
        // Inline copy of the four-property mapping, kept separate from the single-item method.
        return entity
            .Select(x => new ArticleRoomStockIOModel
            {
                ArticleRoomStockID = x.ArticleRoomStockID,
                ArticleID = x.ArticleID,
                RoomID = x.RoomID,
                IsStandard = x.IsStandard
            })
            .ToList();
    }

    /// <summary>
    /// Converts a list of room-stock IO models into entities, one per model.
    /// </summary>
    public static List<ArticleRoomStock> ToArticleRoomStock(this List<ArticleRoomStockIOModel> model)
    {
        // ToList runs the projection immediately, so later changes to the input list are not
        // reflected in the result.
        return model
            .Select(x => new ArticleRoomStock
            {
                ArticleRoomStockID = x.ArticleRoomStockID,
                ArticleID = x.ArticleID,
                RoomID = x.RoomID,
                IsStandard = x.IsStandard
            })
            .ToList();
    }
    /// <summary>
    /// Maps a sale-price rule, with CalcType, CountFrom, PercentMarkup and Costs, keyed by
    /// ArticleID and ArticleGroupTypeID.
    /// </summary>
    public static ArticleSalePriceIOModel ToArticleSalePriceIOModel(this ArticleSalePrice entity)
    {
        // CalcType, CountFrom, PercentMarkup and Costs are copied as stored. No sale price is
        // calculated from them here.
        return new ArticleSalePriceIOModel()
        {
            ArticleSalePriceID = entity.ArticleSalePriceID,
            ArticleGroupTypeID = entity.ArticleGroupTypeID,
            ArticleID = entity.ArticleID,
            CalcType = entity.CalcType,
            CountFrom = entity.CountFrom,
            PercentMarkup = entity.PercentMarkup,
            Costs = entity.Costs,
            LastUpdate = entity.LastUpdate,
            LastUpdateUser = entity.LastUpdateUser,
            LastUpdateLogOnUser = entity.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Reverse of ToArticleSalePriceIOModel, with the same ten properties.
    /// </summary>
    public static ArticleSalePrice ToArticleSalePrice(this ArticleSalePriceIOModel model)
    {
        // Both ArticleID and ArticleGroupTypeID are copied, with no check on which of the two is
        // set.
        return new ArticleSalePrice()
        {
            ArticleSalePriceID = model.ArticleSalePriceID,
            ArticleGroupTypeID = model.ArticleGroupTypeID,
            ArticleID = model.ArticleID,
            CalcType = model.CalcType,
            CountFrom = model.CountFrom,
            PercentMarkup = model.PercentMarkup,
            Costs = model.Costs,
            LastUpdate = model.LastUpdate,
            LastUpdateUser = model.LastUpdateUser,
            LastUpdateLogOnUser = model.LastUpdateLogOnUser
        };
    }

    /// <summary>
    /// Converts a list of sale-price entities to IO models, one per entity, in the same order.
    /// </summary>
    public static List<ArticleSalePriceIOModel> ToArticleSalePriceIOModel(this List<ArticleSalePrice> entity)
    {
        // Inline copy of the ten-property sale-price mapping. A null list or null element throws,
        // as in the other list overloads.
        return entity
            .Select(x => new ArticleSalePriceIOModel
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
            })
            .ToList();
    }
}
