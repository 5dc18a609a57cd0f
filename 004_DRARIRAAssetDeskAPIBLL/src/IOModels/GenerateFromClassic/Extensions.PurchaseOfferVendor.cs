/*
 * Converts lists of PurchaseOfferVendor entities to lists of PurchaseOfferVendorIOModel objects
 * and back, copying the same fifteen properties one to one with no conversion, defaults or
 * validation. Each method builds new objects through LINQ Select and materializes them with
 * ToList, so the result has the same count and order as the input. The two methods mirror each
 * other, so a property added to either type has to be added to both initializers to survive a
 * round trip.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// An empty list yields a new empty list, not null. A null list makes Select throw
        /// ArgumentNullException, and a null element throws NullReferenceException when its
        /// properties are read.
        /// </summary>
        public static List<PurchaseOfferVendorIOModel> ToPurchaseOfferVendorIOModel(this List<PurchaseOfferVendor> entity)
        {
            return entity.Select(x => new PurchaseOfferVendorIOModel()
            {
                PurchaseOfferVendorID = x.PurchaseOfferVendorID,
                PurchaseOfferID = x.PurchaseOfferID,
                VendorID = x.VendorID,
                CountryID = x.CountryID,
                VendorCustomerNo = x.VendorCustomerNo,
                VendorName = x.VendorName,
                VendorStreet = x.VendorStreet,
                VendorZipCode = x.VendorZipCode,
                VendorCity = x.VendorCity,
                ContactPersonID = x.ContactPersonID,
                ContactPersonName = x.ContactPersonName,
                ContactPersonTitle = x.ContactPersonTitle,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();

        }

        /// <summary>
        /// Inverse of the method above. Any entity property outside these fifteen keeps whatever
        /// its parameterless constructor sets.
        /// </summary>
        public static List<PurchaseOfferVendor> ToPurchaseOfferVendor(this List<PurchaseOfferVendorIOModel> model)
        {
            return model.Select(x => new PurchaseOfferVendor()
            {
                PurchaseOfferVendorID = x.PurchaseOfferVendorID,
                PurchaseOfferID = x.PurchaseOfferID,
                VendorID = x.VendorID,
                CountryID = x.CountryID,
                VendorCustomerNo = x.VendorCustomerNo,
                VendorName = x.VendorName,
                VendorStreet = x.VendorStreet,
                VendorZipCode = x.VendorZipCode,
                VendorCity = x.VendorCity,
                ContactPersonID = x.ContactPersonID,
                ContactPersonName = x.ContactPersonName,
                ContactPersonTitle = x.ContactPersonTitle,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();

        }

    }

}
