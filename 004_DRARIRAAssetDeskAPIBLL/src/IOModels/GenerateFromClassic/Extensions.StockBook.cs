/*
 * Converts StockBook booking records between the entity and its IO model, both ways, for a single
 * record or a list. Each conversion builds a new object and assigns thirty-three properties from
 * their same-named source properties in one object initializer. The amounts, prices, references
 * and invoice, vendor and article details are carried over unchanged, with no calculation, lookup
 * or validation. The same property list appears in all four methods, so they have to be changed
 * together to keep the round trip free of losses.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        #region conversion entity ->  IO-model

        /// <summary>
        /// A null entity throws NullReferenceException at the first property read.
        /// </summary>
        public static StockBookIOModel ToStockBookIOModel(this StockBook entity)
        {
            // RoomID, CompStockID, DeviceCompID and FromStockBookID are copied only as key values.
            // None of the records they refer to is loaded or converted alongside, so the receiver
            // has to resolve them separately if needed.
            StockBookIOModel model = new StockBookIOModel()
            {
               StockBookID=entity.StockBookID,
               RoomID=entity.RoomID,
               CompStockID=entity.CompStockID,
               SequenceNo=entity.SequenceNo,
               FromStockBookID=entity.FromStockBookID,
               LoadSize=entity.LoadSize,
               UnloadSize=entity.UnloadSize,
               DeviceCompID=entity.DeviceCompID,
               BookDate=entity.BookDate,
               UnitPrice=entity.UnitPrice,
               TaxRate=entity.TaxRate,
               PurchasePrice=entity.PurchasePrice,
               ReferenceRefType=entity.ReferenceRefType,
               ReferenceRefID=entity.ReferenceRefID,
               ReferenceRefItemID=entity.ReferenceRefItemID,
               ReferenceName=entity.ReferenceName,
               ReferenceText=entity.ReferenceText,
               InvoiceNumber=entity.InvoiceNumber,
               InvoiceDate=entity.InvoiceDate,
               CostCenter=entity.CostCenter,
               DeliveryNote=entity.DeliveryNote,
               Vendor=entity.Vendor,
               Debitor=entity.Debitor,
               PurchaseProcessNo=entity.PurchaseProcessNo,
               Employee=entity.Employee,
               ArticleNo=entity.ArticleNo,
               ArticleName=entity.ArticleName,
               ArticleNoDeliverer=entity.ArticleNoDeliverer,
               ManuPartNumber=entity.ManuPartNumber,
               IsUsed=entity.IsUsed,
               LastUpdate=entity.LastUpdate,
               LastUpdateUser=entity.LastUpdateUser,
               LastUpdateLogOnUser=entity.LastUpdateLogOnUser
            };
            return model;
        }

        /// <summary>
        /// One IO model is produced per booking, in input order, and an empty list gives an empty
        /// list. A null list throws ArgumentNullException, and a null element throws inside the
        /// lambda.
        /// </summary>
        public static List<StockBookIOModel> ToStockBookIOModel(this List<StockBook> entity)
        {
            List<StockBookIOModel> model = entity.Select(x =>
               new StockBookIOModel()
               {
                   StockBookID=x.StockBookID,
                   RoomID=x.RoomID,
                   CompStockID=x.CompStockID,
                   SequenceNo=x.SequenceNo,
                   FromStockBookID=x.FromStockBookID,
                   LoadSize=x.LoadSize,
                   UnloadSize=x.UnloadSize,
                   DeviceCompID=x.DeviceCompID,
                   BookDate=x.BookDate,
                   UnitPrice=x.UnitPrice,
                   TaxRate=x.TaxRate,
                   PurchasePrice=x.PurchasePrice,
                   ReferenceRefType=x.ReferenceRefType,
                   ReferenceRefID=x.ReferenceRefID,
                   ReferenceRefItemID=x.ReferenceRefItemID,
                   ReferenceName=x.ReferenceName,
                   ReferenceText=x.ReferenceText,
                   InvoiceNumber=x.InvoiceNumber,
                   InvoiceDate=x.InvoiceDate,
                   CostCenter=x.CostCenter,
                   DeliveryNote=x.DeliveryNote,
                   Vendor=x.Vendor,
                   Debitor=x.Debitor,
                   PurchaseProcessNo=x.PurchaseProcessNo,
                   Employee=x.Employee,
                   ArticleNo=x.ArticleNo,
                   ArticleName=x.ArticleName,
                   ArticleNoDeliverer=x.ArticleNoDeliverer,
                   ManuPartNumber=x.ManuPartNumber,
                   IsUsed=x.IsUsed,
                   LastUpdate=x.LastUpdate,
                   LastUpdateUser=x.LastUpdateUser,
                   LastUpdateLogOnUser=x.LastUpdateLogOnUser
               }).ToList();
            return model;
        }

        #endregion conversion entity ->  IO-model

        #region conversion IO-model -> entity

        /// <summary>
        /// This is the inverse of ToStockBookIOModel. Properties not in the initializer keep their
        /// default value on the new entity, so a field added to both types must be added here as
        /// well.
        /// </summary>
        public static StockBook ToStockBook(this StockBookIOModel model)
        {
            // The entity is newly constructed. Its StockBookID and audit fields are taken from the
            // IO model as given, not assigned or stamped here.
            StockBook entity = new StockBook()
            {
               StockBookID=model.StockBookID,
               RoomID=model.RoomID,
               CompStockID=model.CompStockID,
               SequenceNo=model.SequenceNo,
               FromStockBookID=model.FromStockBookID,
               LoadSize=model.LoadSize,
               UnloadSize=model.UnloadSize,
               DeviceCompID=model.DeviceCompID,
               BookDate=model.BookDate,
               UnitPrice=model.UnitPrice,
               TaxRate=model.TaxRate,
               PurchasePrice=model.PurchasePrice,
               ReferenceRefType=model.ReferenceRefType,
               ReferenceRefID=model.ReferenceRefID,
               ReferenceRefItemID=model.ReferenceRefItemID,
               ReferenceName=model.ReferenceName,
               ReferenceText=model.ReferenceText,
               InvoiceNumber=model.InvoiceNumber,
               InvoiceDate=model.InvoiceDate,
               CostCenter=model.CostCenter,
               DeliveryNote=model.DeliveryNote,
               Vendor=model.Vendor,
               Debitor=model.Debitor,
               PurchaseProcessNo=model.PurchaseProcessNo,
               Employee=model.Employee,
               ArticleNo=model.ArticleNo,
               ArticleName=model.ArticleName,
               ArticleNoDeliverer=model.ArticleNoDeliverer,
               ManuPartNumber=model.ManuPartNumber,
               IsUsed=model.IsUsed,
               LastUpdate=model.LastUpdate,
               LastUpdateUser=model.LastUpdateUser,
               LastUpdateLogOnUser=model.LastUpdateLogOnUser
            };
            return entity;
        }

        /// <summary>
        /// ToList materializes the list straight away, so editing the input list later does not
        /// alter the returned entities. A null element stops the whole conversion with
        /// NullReferenceException.
        /// </summary>
        public static List<StockBook> ToStockBook(this List<StockBookIOModel> model)
        {
            List<StockBook> entity = model.Select(x =>
               new StockBook()
               {
                   StockBookID=x.StockBookID,
                   RoomID=x.RoomID,
                   CompStockID=x.CompStockID,
                   SequenceNo=x.SequenceNo,
                   FromStockBookID=x.FromStockBookID,
                   LoadSize=x.LoadSize,
                   UnloadSize=x.UnloadSize,
                   DeviceCompID=x.DeviceCompID,
                   BookDate=x.BookDate,
                   UnitPrice=x.UnitPrice,
                   TaxRate=x.TaxRate,
                   PurchasePrice=x.PurchasePrice,
                   ReferenceRefType=x.ReferenceRefType,
                   ReferenceRefID=x.ReferenceRefID,
                   ReferenceRefItemID=x.ReferenceRefItemID,
                   ReferenceName=x.ReferenceName,
                   ReferenceText=x.ReferenceText,
                   InvoiceNumber=x.InvoiceNumber,
                   InvoiceDate=x.InvoiceDate,
                   CostCenter=x.CostCenter,
                   DeliveryNote=x.DeliveryNote,
                   Vendor=x.Vendor,
                   Debitor=x.Debitor,
                   PurchaseProcessNo=x.PurchaseProcessNo,
                   Employee=x.Employee,
                   ArticleNo=x.ArticleNo,
                   ArticleName=x.ArticleName,
                   ArticleNoDeliverer=x.ArticleNoDeliverer,
                   ManuPartNumber=x.ManuPartNumber,
                   IsUsed=x.IsUsed,
                   LastUpdate=x.LastUpdate,
                   LastUpdateUser=x.LastUpdateUser,
                   LastUpdateLogOnUser=x.LastUpdateLogOnUser
               }).ToList();
            return entity;
        }

        #endregion conversion IO-model -> entity

    }
}
