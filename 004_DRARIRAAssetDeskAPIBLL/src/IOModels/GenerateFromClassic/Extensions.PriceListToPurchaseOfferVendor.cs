/*
 * Converts between the GenerateFromClassic entities and their IOModel counterparts for price
 * lists, price list items, purchase offers, offer items, offer events, event texts, item-vendor
 * links and offer vendors. Every method builds brand-new target objects through an object
 * initializer that assigns each listed property from the source, with no conversion, validation or
 * lookup. The list overloads project with LINQ Select and materialize at once with ToList, so each
 * result has the same count and order as its input. The methods share no state and can be called
 * in any order, as extension calls such as model.ToPriceList().
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        #region PriceList
        /// <summary>
        /// Builds one PriceList entity from an IOModel by copying eleven properties one to one,
        /// from PriceListID through the LastUpdate fields. A null receiver throws
        /// NullReferenceException at the first property read, and any entity property not named
        /// here keeps whatever its parameterless constructor sets.
        /// </summary>
        public static PriceList ToPriceList(this PriceListIOModel model)
        {
            // ValidFrom and ValidTo are passed across as they are, and nothing here compares them,
            // so a range whose start lies after its end reaches the entity unchanged.
            return new PriceList
            {
                PriceListID = model.PriceListID,
                PriceListNumber = model.PriceListNumber,
                PriceListName = model.PriceListName,
                Description = model.Description,
                ValidFrom = model.ValidFrom,
                ValidTo = model.ValidTo,
                CreateDate = model.CreateDate,
                CreateUser = model.CreateUser,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// Maps a whole list of PriceList entities to IOModels. The receiver must be statically
        /// typed as List&lt;PriceList&gt;, so an array or a plain IEnumerable does not bind to this
        /// overload. A null list makes Select throw ArgumentNullException, a null element throws
        /// NullReferenceException inside the lambda, and an empty list yields an empty list.
        /// </summary>
        public static List<PriceListIOModel> ToPriceListIOModel(this List<PriceList> entity)
        {
            // The property list repeats the one in the opposite direction instead of calling a
            // shared helper. A property added to PriceList or PriceListIOModel therefore has to be
            // added to every mapping in this region, or the directions stop matching.
            return entity.Select(x => new PriceListIOModel
            {
                PriceListID = x.PriceListID,
                PriceListNumber = x.PriceListNumber,
                PriceListName = x.PriceListName,
                Description = x.Description,
                ValidFrom = x.ValidFrom,
                ValidTo = x.ValidTo,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// When the receiver is a List&lt;PriceListIOModel&gt;, the compiler picks this list
        /// overload of ToPriceList over the single-item one. ToList runs the projection
        /// immediately, so later changes to the source list do not change the returned list. An
        /// input of three models, for example, gives three new entities in the same order.
        /// </summary>
        public static List<PriceList> ToPriceList(this List<PriceListIOModel> model)
        {
            // Each element yields a separate new PriceList even when two inputs carry the same
            // PriceListID, so duplicates stay duplicates and nothing is merged or filtered.
            return model.Select(x => new PriceList
            {
                PriceListID = x.PriceListID,
                PriceListNumber = x.PriceListNumber,
                PriceListName = x.PriceListName,
                Description = x.Description,
                ValidFrom = x.ValidFrom,
                ValidTo = x.ValidTo,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
        #endregion

        #region PriceListItem
        /// <summary>
        /// Copies one PriceListItem entity into a new IOModel. The copy carries the item's own key,
        /// the PriceListID parent key and the ServiceTypeID together with the pricing fields.
        /// </summary>
        public static PriceListItemIOModel ToPriceListItemIOModel(this PriceListItem entity)
        {
            // UnitPriceValue, TaxRate and TotalPriceMarkup move across as raw values and nothing
            // is computed from them. An item with UnitPriceValue 10 and TaxRate 19 arrives with
            // exactly 10 and 19 and no gross price. CalcType is copied without being interpreted.
            return new PriceListItemIOModel
            {
                PriceListItemID = entity.PriceListItemID,
                PriceListID = entity.PriceListID,
                ServiceTypeID = entity.ServiceTypeID,
                PriceListItemNumber = entity.PriceListItemNumber,
                PriceListItemName = entity.PriceListItemName,
                CalcType = entity.CalcType,
                UnitPriceValue = entity.UnitPriceValue,
                TaxRate = entity.TaxRate,
                TotalPriceMarkup = entity.TotalPriceMarkup,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Reverses ToPriceListItemIOModel for one item, and the same twelve properties flow back.
        /// An entity mapped out and back in keeps those twelve values, while any entity property
        /// outside this set is left at its constructor default.
        /// </summary>
        public static PriceListItem ToPriceListItem(this PriceListItemIOModel model)
        {
            // The LastUpdate, LastUpdateUser and LastUpdateLogOnUser values come from the incoming
            // model as they are, and no current time or user is stamped here.
            return new PriceListItem
            {
                PriceListItemID = model.PriceListItemID,
                PriceListID = model.PriceListID,
                ServiceTypeID = model.ServiceTypeID,
                PriceListItemNumber = model.PriceListItemNumber,
                PriceListItemName = model.PriceListItemName,
                CalcType = model.CalcType,
                UnitPriceValue = model.UnitPriceValue,
                TaxRate = model.TaxRate,
                TotalPriceMarkup = model.TotalPriceMarkup,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// List form of the entity-to-IOModel item mapping. It inlines the property list instead of
        /// calling the single-item method, so the two must be edited together.
        /// </summary>
        public static List<PriceListItemIOModel> ToPriceListItemIOModel(this List<PriceListItem> entity)
        {
            // An empty list returns an empty list, never null, and a null element throws once
            // ToList enumerates it.
            return entity.Select(x => new PriceListItemIOModel
            {
                PriceListItemID = x.PriceListItemID,
                PriceListID = x.PriceListID,
                ServiceTypeID = x.ServiceTypeID,
                PriceListItemNumber = x.PriceListItemNumber,
                PriceListItemName = x.PriceListItemName,
                CalcType = x.CalcType,
                UnitPriceValue = x.UnitPriceValue,
                TaxRate = x.TaxRate,
                TotalPriceMarkup = x.TotalPriceMarkup,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Converts a list of item IOModels back to entities in input order. PriceListID is copied
        /// per element and checked against nothing, so items from several price lists can pass
        /// through one call.
        /// </summary>
        public static List<PriceListItem> ToPriceListItem(this List<PriceListItemIOModel> model)
        {
            return model.Select(x => new PriceListItem
            {
                PriceListItemID = x.PriceListItemID,
                PriceListID = x.PriceListID,
                ServiceTypeID = x.ServiceTypeID,
                PriceListItemNumber = x.PriceListItemNumber,
                PriceListItemName = x.PriceListItemName,
                CalcType = x.CalcType,
                UnitPriceValue = x.UnitPriceValue,
                TaxRate = x.TaxRate,
                TotalPriceMarkup = x.TotalPriceMarkup,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        #endregion

        #region PurchaseOfferEvent
        /// <summary>
        /// Maps one PurchaseOfferEvent entity to its IOModel. The copy keeps the PurchaseOfferID
        /// parent key, the PurchaseOfferEventTextID text key and the SequenceNo.
        /// </summary>
        public static PurchaseOfferEventIOModel ToPurchaseOfferEventIOModel(this PurchaseOfferEvent entity)
        {
            // RefType and RefID are copied as a pair, and this mapping gives them no meaning.
            // SequenceNo is not renumbered, so events keep the ordering numbers they came with.
            return new PurchaseOfferEventIOModel
            {
                PurchaseOfferEventID = entity.PurchaseOfferEventID,
                PurchaseOfferID = entity.PurchaseOfferID,
                PurchaseOfferEventTextID = entity.PurchaseOfferEventTextID,
                SequenceNo = entity.SequenceNo,
                OfferEventUser = entity.OfferEventUser,
                RefType = entity.RefType,
                RefID = entity.RefID,
                EventDate = entity.EventDate,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Builds one event entity from an IOModel using the same eleven properties. EventDate and
        /// the LastUpdate fields are taken directly from the model.
        /// </summary>
        public static PurchaseOfferEvent ToPurchaseOfferEvent(this PurchaseOfferEventIOModel model)
        {
            return new PurchaseOfferEvent
            {
                PurchaseOfferEventID = model.PurchaseOfferEventID,
                PurchaseOfferID = model.PurchaseOfferID,
                PurchaseOfferEventTextID = model.PurchaseOfferEventTextID,
                SequenceNo = model.SequenceNo,
                OfferEventUser = model.OfferEventUser,
                RefType = model.RefType,
                RefID = model.RefID,
                EventDate = model.EventDate,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// List form for events. The output follows the input order rather than SequenceNo because
        /// nothing here sorts, so events arriving with SequenceNo 3, 1, 2 come out as 3, 1, 2.
        /// </summary>
        public static List<PurchaseOfferEventIOModel> ToPurchaseOfferEventIOModel(this List<PurchaseOfferEvent> entity)
        {
            return entity.Select(x => new PurchaseOfferEventIOModel
            {
                PurchaseOfferEventID = x.PurchaseOfferEventID,
                PurchaseOfferID = x.PurchaseOfferID,
                PurchaseOfferEventTextID = x.PurchaseOfferEventTextID,
                SequenceNo = x.SequenceNo,
                OfferEventUser = x.OfferEventUser,
                RefType = x.RefType,
                RefID = x.RefID,
                EventDate = x.EventDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Turns a list of event IOModels into entities. Zero elements give an empty List rather
        /// than null, so the result can be enumerated without a null check.
        /// </summary>
        public static List<PurchaseOfferEvent> ToPurchaseOfferEvent(this List<PurchaseOfferEventIOModel> model)
        {
            return model.Select(x => new PurchaseOfferEvent
            {
                PurchaseOfferEventID = x.PurchaseOfferEventID,
                PurchaseOfferID = x.PurchaseOfferID,
                PurchaseOfferEventTextID = x.PurchaseOfferEventTextID,
                SequenceNo = x.SequenceNo,
                OfferEventUser = x.OfferEventUser,
                RefType = x.RefType,
                RefID = x.RefID,
                EventDate = x.EventDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        #endregion

        #region PurchaseOfferEventText
        /// <summary>
        /// Maps one event text entity to its IOModel. This pair of mappings copies six properties:
        /// the key, OfferEventType, OfferEventText, CultureCodeID, IsSystem and LastUpdate. It
        /// carries no LastUpdateUser or LastUpdateLogOnUser.
        /// </summary>
        public static PurchaseOfferEventTextIOModel ToPurchaseOfferEventTextIOModel(this PurchaseOfferEventText entity)
        {
            // CultureCodeID travels with the text it belongs to, and no other culture is picked
            // here as a fallback.
            return new PurchaseOfferEventTextIOModel
            {
                PurchaseOfferEventTextID = entity.PurchaseOfferEventTextID,
                OfferEventType = entity.OfferEventType,
                OfferEventText = entity.OfferEventText,
                CultureCodeID = entity.CultureCodeID,
                IsSystem = entity.IsSystem,
                LastUpdate = entity.LastUpdate,
            };
        }

        /// <summary>
        /// Reverse mapping for a single event text. IsSystem passes through unchanged, so this
        /// method neither sets nor clears it.
        /// </summary>
        public static PurchaseOfferEventText ToPurchaseOfferEventText(this PurchaseOfferEventTextIOModel model)
        {
            return new PurchaseOfferEventText
            {
                PurchaseOfferEventTextID = model.PurchaseOfferEventTextID,
                OfferEventType = model.OfferEventType,
                OfferEventText = model.OfferEventText,
                CultureCodeID = model.CultureCodeID,
                IsSystem = model.IsSystem,
                LastUpdate = model.LastUpdate,
            };
        }

        /// <summary>
        /// List form for event texts, producing one IOModel per input in input order.
        /// </summary>
        public static List<PurchaseOfferEventTextIOModel> ToPurchaseOfferEventTextIOModel(this List<PurchaseOfferEventText> entity)
        {
            return entity.Select(x => new PurchaseOfferEventTextIOModel
            {
                PurchaseOfferEventTextID = x.PurchaseOfferEventTextID,
                OfferEventType = x.OfferEventType,
                OfferEventText = x.OfferEventText,
                CultureCodeID = x.CultureCodeID,
                IsSystem = x.IsSystem,
                LastUpdate = x.LastUpdate,
            }).ToList();
        }

        /// <summary>
        /// Builds entities from a list of event text IOModels. Like the other list overloads, it
        /// needs a List receiver, and Select throws ArgumentNullException when the list itself is
        /// null.
        /// </summary>
        public static List<PurchaseOfferEventText> ToPurchaseOfferEventText(this List<PurchaseOfferEventTextIOModel> model)
        {
            return model.Select(x => new PurchaseOfferEventText
            {
                PurchaseOfferEventTextID = x.PurchaseOfferEventTextID,
                OfferEventType = x.OfferEventType,
                OfferEventText = x.OfferEventText,
                CultureCodeID = x.CultureCodeID,
                IsSystem = x.IsSystem,
                LastUpdate = x.LastUpdate,
            }).ToList();
        }
        #endregion

        #region PurchaseOffer
        /// <summary>
        /// Maps one PurchaseOffer entity to its IOModel with sixteen properties. These include the
        /// CompanyCodeID, PurchaseOrderID, EmployeeID and DeliveryAddressID keys and the IsDeleted
        /// flag.
        /// </summary>
        public static PurchaseOfferIOModel ToPurchaseOfferIOModel(this PurchaseOffer entity)
        {
            // IsDeleted is copied rather than used as a filter, so offers flagged as deleted are
            // mapped the same as other offers. The offer's items, vendors and events are not part
            // of this object and have their own mappings in the neighbouring regions.
            return new PurchaseOfferIOModel
            {
                PurchaseOfferID = entity.PurchaseOfferID,
                CompanyCodeID = entity.CompanyCodeID,
                PurchaseOrderID = entity.PurchaseOrderID,
                EmployeeID = entity.EmployeeID,
                UserName = entity.UserName,
                InventoryNo = entity.InventoryNo,
                OfferText = entity.OfferText,
                OfferNotice = entity.OfferNotice,
                OfferDate = entity.OfferDate,
                OfferStatus = entity.OfferStatus,
                PeriodDate = entity.PeriodDate,
                IsDeleted = entity.IsDeleted,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                DeliveryAddressID = entity.DeliveryAddressID
            };
        }

        /// <summary>
        /// Rebuilds one PurchaseOffer entity from an IOModel. OfferStatus is carried over
        /// unchanged, so no status transition is checked or applied while converting.
        /// </summary>
        public static PurchaseOffer ToPurchaseOffer(this PurchaseOfferIOModel model)
        {
            return new PurchaseOffer
            {
                PurchaseOfferID = model.PurchaseOfferID,
                CompanyCodeID = model.CompanyCodeID,
                PurchaseOrderID = model.PurchaseOrderID,
                EmployeeID = model.EmployeeID,
                UserName = model.UserName,
                InventoryNo = model.InventoryNo,
                OfferText = model.OfferText,
                OfferNotice = model.OfferNotice,
                OfferDate = model.OfferDate,
                OfferStatus = model.OfferStatus,
                PeriodDate = model.PeriodDate,
                IsDeleted = model.IsDeleted,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                DeliveryAddressID = model.DeliveryAddressID
            };
        }

        /// <summary>
        /// List form for offers. Because the receiver is List&lt;PurchaseOffer&gt;, a LINQ query
        /// result must be materialized with ToList before this overload can be called on it.
        /// </summary>
        public static List<PurchaseOfferIOModel> ToPurchaseOfferIOModel(this List<PurchaseOffer> entity)
        {
            return entity.Select(x => new PurchaseOfferIOModel
            {
                PurchaseOfferID = x.PurchaseOfferID,
                CompanyCodeID = x.CompanyCodeID,
                PurchaseOrderID = x.PurchaseOrderID,
                EmployeeID = x.EmployeeID,
                UserName = x.UserName,
                InventoryNo = x.InventoryNo,
                OfferText = x.OfferText,
                OfferNotice = x.OfferNotice,
                OfferDate = x.OfferDate,
                OfferStatus = x.OfferStatus,
                PeriodDate = x.PeriodDate,
                IsDeleted = x.IsDeleted,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                DeliveryAddressID = x.DeliveryAddressID
            }).ToList();
        }

        /// <summary>
        /// Converts offer IOModels to entities one by one. Two models with the same PurchaseOfferID
        /// produce two distinct entities, and the duplicate key is left to the caller.
        /// </summary>
        public static List<PurchaseOffer> ToPurchaseOffer(this List<PurchaseOfferIOModel> model)
        {
            return model.Select(x => new PurchaseOffer
            {
                PurchaseOfferID = x.PurchaseOfferID,
                CompanyCodeID = x.CompanyCodeID,
                PurchaseOrderID = x.PurchaseOrderID,
                EmployeeID = x.EmployeeID,
                UserName = x.UserName,
                InventoryNo = x.InventoryNo,
                OfferText = x.OfferText,
                OfferNotice = x.OfferNotice,
                OfferDate = x.OfferDate,
                OfferStatus = x.OfferStatus,
                PeriodDate = x.PeriodDate,
                IsDeleted = x.IsDeleted,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                DeliveryAddressID = x.DeliveryAddressID
            }).ToList();
        }
        #endregion

        #region PurchaseOfferItem
        /// <summary>
        /// Maps one PurchaseOfferItem entity to its IOModel with thirteen properties.
        /// PurchaseOfferID links the item to its offer and ArticleID links it to an article.
        /// </summary>
        public static PurchaseOfferItemIOModel ToPurchaseOfferItemIOModel(this PurchaseOfferItem entity)
        {
            // ArticleNo, ManuPartNumber, ArticleName and ArticleUnitText are copied from the item
            // itself next to ArticleID, with no article lookup. UnitPrice and OrderSize stay
            // separate, so UnitPrice 2.5 with OrderSize 4 arrives as those two numbers and not as
            // a total of 10.
            return new PurchaseOfferItemIOModel
            {
                PurchaseOfferItemID = entity.PurchaseOfferItemID,
                PurchaseOfferID = entity.PurchaseOfferID,
                PositionNumber = entity.PositionNumber,
                ArticleID = entity.ArticleID,
                ArticleNo = entity.ArticleNo,
                ManuPartNumber = entity.ManuPartNumber,
                ArticleName = entity.ArticleName,
                ArticleUnitText = entity.ArticleUnitText,
                UnitPrice = entity.UnitPrice,
                OrderSize = entity.OrderSize,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Reverse of the item mapping. PositionNumber is passed through, so gaps or repeated
        /// positions in the model reach the entity as they are.
        /// </summary>
        public static PurchaseOfferItem ToPurchaseOfferItem(this PurchaseOfferItemIOModel model)
        {
            return new PurchaseOfferItem
            {
                PurchaseOfferItemID = model.PurchaseOfferItemID,
                PurchaseOfferID = model.PurchaseOfferID,
                PositionNumber = model.PositionNumber,
                ArticleID = model.ArticleID,
                ArticleNo = model.ArticleNo,
                ManuPartNumber = model.ManuPartNumber,
                ArticleName = model.ArticleName,
                ArticleUnitText = model.ArticleUnitText,
                UnitPrice = model.UnitPrice,
                OrderSize = model.OrderSize,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// List form for offer items, one IOModel per entity. The order is the list's order, not
        /// the PositionNumber order.
        /// </summary>
        public static List<PurchaseOfferItemIOModel> ToPurchaseOfferItemIOModel(this List<PurchaseOfferItem> entity)
        {
            return entity.Select(x => new PurchaseOfferItemIOModel
            {
                PurchaseOfferItemID = x.PurchaseOfferItemID,
                PurchaseOfferID = x.PurchaseOfferID,
                PositionNumber = x.PositionNumber,
                ArticleID = x.ArticleID,
                ArticleNo = x.ArticleNo,
                ManuPartNumber = x.ManuPartNumber,
                ArticleName = x.ArticleName,
                ArticleUnitText = x.ArticleUnitText,
                UnitPrice = x.UnitPrice,
                OrderSize = x.OrderSize,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Builds item entities from a list of IOModels. A null element throws when ToList reaches
        /// it, so the call returns no partial list.
        /// </summary>
        public static List<PurchaseOfferItem> ToPurchaseOfferItem(this List<PurchaseOfferItemIOModel> model)
        {
            return model.Select(x => new PurchaseOfferItem
            {
                PurchaseOfferItemID = x.PurchaseOfferItemID,
                PurchaseOfferID = x.PurchaseOfferID,
                PositionNumber = x.PositionNumber,
                ArticleID = x.ArticleID,
                ArticleNo = x.ArticleNo,
                ManuPartNumber = x.ManuPartNumber,
                ArticleName = x.ArticleName,
                ArticleUnitText = x.ArticleUnitText,
                UnitPrice = x.UnitPrice,
                OrderSize = x.OrderSize,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }
        #endregion

        #region PurchaseOfferItemVendor
        /// <summary>
        /// Maps one item-vendor link to its IOModel. It copies four properties: the link key,
        /// PurchaseOfferItemID, VendorID and ArticleNoExt. No audit fields are copied.
        /// </summary>
        public static PurchaseOfferItemVendorIOModel ToPurchaseOfferItemVendorIOModel(this PurchaseOfferItemVendor entity)
        {
            // ArticleNoExt is stored on the link next to both PurchaseOfferItemID and VendorID and
            // is copied without change.
            return new PurchaseOfferItemVendorIOModel
            {
                PurchaseOfferItemVendorID = entity.PurchaseOfferItemVendorID,
                PurchaseOfferItemID = entity.PurchaseOfferItemID,
                VendorID = entity.VendorID,
                ArticleNoExt = entity.ArticleNoExt,
            };
        }

        /// <summary>
        /// Reverse mapping for one item-vendor link, using the same four properties.
        /// </summary>
        public static PurchaseOfferItemVendor ToPurchaseOfferItemVendor(this PurchaseOfferItemVendorIOModel model)
        {
            return new PurchaseOfferItemVendor
            {
                PurchaseOfferItemVendorID = model.PurchaseOfferItemVendorID,
                PurchaseOfferItemID = model.PurchaseOfferItemID,
                VendorID = model.VendorID,
                ArticleNoExt = model.ArticleNoExt,
            };
        }

        /// <summary>
        /// List form of the item-vendor link mapping, one IOModel per link in input order.
        /// </summary>
        public static List<PurchaseOfferItemVendorIOModel> ToPurchaseOfferItemVendorIOModel(this List<PurchaseOfferItemVendor> entity)
        {
            return entity.Select(x => new PurchaseOfferItemVendorIOModel
            {
                PurchaseOfferItemVendorID = x.PurchaseOfferItemVendorID,
                PurchaseOfferItemID = x.PurchaseOfferItemID,
                VendorID = x.VendorID,
                ArticleNoExt = x.ArticleNoExt,
            }).ToList();
        }

        /// <summary>
        /// Builds link entities from a list of IOModels, and an empty input gives an empty list.
        /// </summary>
        public static List<PurchaseOfferItemVendor> ToPurchaseOfferItemVendor(this List<PurchaseOfferItemVendorIOModel> model)
        {
            return model.Select(x => new PurchaseOfferItemVendor
            {
                PurchaseOfferItemVendorID = x.PurchaseOfferItemVendorID,
                PurchaseOfferItemID = x.PurchaseOfferItemID,
                VendorID = x.VendorID,
                ArticleNoExt = x.ArticleNoExt,
            }).ToList();
        }
        #endregion

        #region PurchaseOfferVendor
        /// <summary>
        /// Maps one offer vendor entity to its IOModel with fifteen properties: the keys, the
        /// vendor's name and address fields, the contact person and the LastUpdate fields.
        /// </summary>
        public static PurchaseOfferVendorIOModel ToPurchaseOfferVendorIOModel(this PurchaseOfferVendor entity)
        {
            // The vendor name, street, zip code and city and the contact person's name and title
            // are copied from this record next to VendorID and ContactPersonID. The IOModel
            // therefore holds what the offer vendor record stores, with no vendor or contact
            // lookup.
            return new PurchaseOfferVendorIOModel
            {
                PurchaseOfferVendorID = entity.PurchaseOfferVendorID,
                PurchaseOfferID = entity.PurchaseOfferID,
                VendorID = entity.VendorID,
                CountryID = entity.CountryID,
                VendorCustomerNo = entity.VendorCustomerNo,
                VendorName = entity.VendorName,
                VendorStreet = entity.VendorStreet,
                VendorZipCode = entity.VendorZipCode,
                VendorCity = entity.VendorCity,
                ContactPersonID = entity.ContactPersonID,
                ContactPersonName = entity.ContactPersonName,
                ContactPersonTitle = entity.ContactPersonTitle,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Rebuilds one offer vendor entity from an IOModel with the same fifteen properties,
        /// taking CountryID and the address fields exactly as given.
        /// </summary>
        public static PurchaseOfferVendor ToPurchaseOfferVendor(this PurchaseOfferVendorIOModel model)
        {
            return new PurchaseOfferVendor
            {
                PurchaseOfferVendorID = model.PurchaseOfferVendorID,
                PurchaseOfferID = model.PurchaseOfferID,
                VendorID = model.VendorID,
                CountryID = model.CountryID,
                VendorCustomerNo = model.VendorCustomerNo,
                VendorName = model.VendorName,
                VendorStreet = model.VendorStreet,
                VendorZipCode = model.VendorZipCode,
                VendorCity = model.VendorCity,
                ContactPersonID = model.ContactPersonID,
                ContactPersonName = model.ContactPersonName,
                ContactPersonTitle = model.ContactPersonTitle,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }
        #endregion
    }
}
