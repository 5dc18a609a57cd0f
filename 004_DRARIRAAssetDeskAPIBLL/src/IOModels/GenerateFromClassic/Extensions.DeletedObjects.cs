/*
 * Converts one deleted-object record at a time between entity and IO model, in both directions.
 * Each method copies all 27 properties into a newly created object: identifiers, serial numbers,
 * the last location and employee fields, purchase and delivery data, and the audit fields. There
 * is no validation and no lookup.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;









namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
    #region DeletedObjects

        /// <summary>
        /// LastLocation through LastRoom, LastEmployee and the purchase fields are copied as plain
        /// values, so the IO model holds exactly what the entity stored. A null receiver throws
        /// NullReferenceException at the first property read.
        /// </summary>
        public static DeletedObjectsIOModel ToDeletedObjectsIOModel(this DeletedObjects entity)
        {
            // Members of the IO model not named in this initializer keep their constructor
            // defaults.
            return new DeletedObjectsIOModel()

            {
                DeletedObjectsID = entity.DeletedObjectsID,
                ObjectType = entity.ObjectType,
                InventoryNo = entity.InventoryNo,
                ObjectName = entity.ObjectName,
                SerialNo = entity.SerialNo,
                SerialNoChassis = entity.SerialNoChassis,
                LastLocation = entity.LastLocation,
                LastBuilding = entity.LastBuilding,
                LastFloor = entity.LastFloor,
                LastDepartment = entity.LastDepartment,
                LastRoom = entity.LastRoom,
                LastEmployee = entity.LastEmployee,
                LastLoggroupID = entity.LastLoggroupID,
                AssetNo = entity.AssetNo,
                PurchaseDate = entity.PurchaseDate,
                DeliveryDate = entity.DeliveryDate,
                PurchasePrice = entity.PurchasePrice,
                TaxRate = entity.TaxRate,
                Description = entity.Description,
                ArticleNo = entity.ArticleNo,
                WarrantyEnd = entity.WarrantyEnd,
                OrderNumber = entity.OrderNumber,
                DeliveryNote = entity.DeliveryNote,
                InvoiceNo = entity.InvoiceNo,
                CompanyCodeID = entity.CompanyCodeID,
                UserName = entity.UserName,
                LastUpdate = entity.LastUpdate,

}
            ;
        }

        /// <summary>
        /// Copies the same 27 properties in reverse, so a round trip returns equal values.
        /// DeletedObjectsID and LastUpdate come from the model exactly as the caller set them.
        /// </summary>
        public static DeletedObjects ToDeletedObjects(this DeletedObjectsIOModel model)
        {
            // The entity is created fresh here, so reassigning a property on it later does not
            // affect the source model.
            return new DeletedObjects()

            {
                DeletedObjectsID = model.DeletedObjectsID,
                ObjectType = model.ObjectType,
                InventoryNo = model.InventoryNo,
                ObjectName = model.ObjectName,
                SerialNo = model.SerialNo,
                SerialNoChassis = model.SerialNoChassis,
                LastLocation = model.LastLocation,
                LastBuilding = model.LastBuilding,
                LastFloor = model.LastFloor,
                LastDepartment = model.LastDepartment,
                LastRoom = model.LastRoom,
                LastEmployee = model.LastEmployee,
                LastLoggroupID = model.LastLoggroupID,
                AssetNo = model.AssetNo,
                PurchaseDate = model.PurchaseDate,
                DeliveryDate = model.DeliveryDate,
                PurchasePrice = model.PurchasePrice,
                TaxRate = model.TaxRate,
                Description = model.Description,
                ArticleNo = model.ArticleNo,
                WarrantyEnd = model.WarrantyEnd,
                OrderNumber = model.OrderNumber,
                DeliveryNote = model.DeliveryNote,
                InvoiceNo = model.InvoiceNo,
                CompanyCodeID = model.CompanyCodeID,
                UserName = model.UserName,
                LastUpdate = model.LastUpdate,

}
            ;
        }

        #endregion
    }
}
