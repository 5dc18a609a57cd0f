/*
 * Converts between the API's IO models and the entity classes for user-role-to-report-template
 * links, value-added texts, vendors and VLANs, as extension methods on a partial static class.
 * Each pair of methods copies the same properties field by field. One direction builds an IO model
 * from an entity and the other builds an entity from an IO model, and list overloads project every
 * element through LINQ Select and materialise the result with ToList. The methods hold no state
 * and none calls another, so they can be used in any order. Vendor is the only mapping that reads
 * a navigation property, flattening its Country into two extra fields on the IO model.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Builds a new entity per element with the same three IDs, preserving input order, into a
        /// fresh list that is separate from the input list. A null list makes Select throw
        /// ArgumentNullException, a null element throws NullReferenceException inside the lambda,
        /// and an empty list yields an empty list.
        /// </summary>
        public static List<UserRoleToReportTemplate> ToUserRoleToReportTemplate(this List<UserRoleToReportTemplateIOModel> model)
        {
            // ToList runs the projection at once, so two models with IDs 5 and 9 become two
            // entities with IDs 5 and 9 before the method returns, not a deferred query.
            return model.Select(x => new UserRoleToReportTemplate
            {
                UserRoleToReportTemplateID = x.UserRoleToReportTemplateID,
                UserRoleID = x.UserRoleID,
                ReportTemplateID = x.ReportTemplateID
            })
                .ToList();
        }

        /// <summary>
        /// Copies the six value-added text fields one to one into a new IO model. IsDefault and the
        /// LastUpdate audit values pass through unchanged, and no stamps are set here. A null
        /// entity throws NullReferenceException at the first property read.
        /// </summary>
        public static ValueAddedTextIOModel ToValueAddedTextIOModel(this ValueAddedText entity)
        {
            var model = new ValueAddedTextIOModel()
            {
                ValueAddedTextID = entity.ValueAddedTextID,
                ValueAddedTextValue = entity.ValueAddedTextValue,
                IsDefault = entity.IsDefault,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
            return model;

        }

        /// <summary>
        /// Reverse of the mapping above, reading the same six properties from the IO model. Both
        /// methods must list the same fields, or a round trip loses values.
        /// </summary>
        public static ValueAddedText ToValueAddedText(this ValueAddedTextIOModel model)
        {
            var entity = new ValueAddedText()
            {
                ValueAddedTextID = model.ValueAddedTextID,
                ValueAddedTextValue = model.ValueAddedTextValue,
                IsDefault = model.IsDefault,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
            return entity;

        }

        /// <summary>
        /// Repeats the single-object initializer inline instead of calling ToValueAddedTextIOModel,
        /// so a property added to one must be added to the other by hand. The order and count of
        /// the input are kept.
        /// </summary>
        public static List<ValueAddedTextIOModel> ToValueAddedTextIOModel(this List<ValueAddedText> entity)
        {
            return entity.Select(x => new ValueAddedTextIOModel()
            {
                ValueAddedTextID = x.ValueAddedTextID,
                ValueAddedTextValue = x.ValueAddedTextValue,
                IsDefault = x.IsDefault,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            })
            .ToList();
        }

        /// <summary>
        /// List counterpart of ToValueAddedText with the same inline field list. An empty input
        /// returns an empty list, and a null input throws from Select.
        /// </summary>
        public static List<ValueAddedText> ToValueAddedText(this List<ValueAddedTextIOModel> model)
        {
            return model.Select(x => new ValueAddedText()
            {
                ValueAddedTextID = x.ValueAddedTextID,
                ValueAddedTextValue = x.ValueAddedTextValue,
                IsDefault = x.IsDefault,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            })
            .ToList();
        }

        /// <summary>
        /// Copies the vendor's own columns and flattens the related Country into CountryKey and
        /// CountryName. The null-conditional reads leave both null when Country is not set, while
        /// CountryID still carries the key. For example, CountryID 3 with no Country gives
        /// CountryID 3, CountryKey null and CountryName null.
        /// </summary>
        public static VendorIOModel ToVendorIOModel(this Vendor entity)
        {
            var model = new VendorIOModel()
            {
                VendorID = entity.VendorID,
                VendorNumber = entity.VendorNumber,
                VendorNameShort = entity.VendorNameShort,
                VendorName1 = entity.VendorName1,
                VendorName2 = entity.VendorName2,
                VendorName3 = entity.VendorName3,
                CountryID = entity.CountryID,
                TermsOfPaymentID = entity.TermsOfPaymentID,
                ZipCode = entity.ZipCode,
                City = entity.City,
                Street = entity.Street,
                Postbox = entity.Postbox,
                Phone = entity.Phone,
                Fax = entity.Fax,
                Internet = entity.Internet,
                Remark = entity.Remark,
                VendorCustomerNo = entity.VendorCustomerNo,
                LockInfo = entity.LockInfo,
                LockDate = entity.LockDate,
                LockUser = entity.LockUser,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                CompanyCodeID = entity.CompanyCodeID,
                CountryKey = entity.Country?.CountryKey,
                CountryName = entity.Country?.CountryName
            };
            return model;

        }

        /// <summary>
        /// Builds a vendor entity from the IO model's own columns only. CountryKey and CountryName
        /// are not read and no Country is attached, so the relation is carried solely through
        /// CountryID. A vendor mapped to an IO model and back therefore keeps CountryID but not the
        /// flattened country text.
        /// </summary>
        public static Vendor ToVendor(this VendorIOModel model)
        {
            var entity = new Vendor()
            {
                VendorID = model.VendorID,
                VendorNumber = model.VendorNumber,
                VendorNameShort = model.VendorNameShort,
                VendorName1 = model.VendorName1,
                VendorName2 = model.VendorName2,
                VendorName3 = model.VendorName3,
                CountryID = model.CountryID,
                TermsOfPaymentID = model.TermsOfPaymentID,
                ZipCode = model.ZipCode,
                City = model.City,
                Street = model.Street,
                Postbox = model.Postbox,
                Phone = model.Phone,
                Fax = model.Fax,
                Internet = model.Internet,
                Remark = model.Remark,
                VendorCustomerNo = model.VendorCustomerNo,
                LockInfo = model.LockInfo,
                LockDate = model.LockDate,
                LockUser = model.LockUser,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                CompanyCodeID = model.CompanyCodeID,
            };
            return entity;

        }

        /// <summary>
        /// Uses the same field list and Country flattening as the single ToVendorIOModel, applied
        /// per element. Each vendor's Country is checked for null separately, so a list mixing
        /// vendors with and without a Country maps without error.
        /// </summary>
        public static List<VendorIOModel> ToVendorIOModel(this List<Vendor> entity)
        {
            return entity.Select(x => new VendorIOModel()
            {
                VendorID = x.VendorID,
                VendorNumber = x.VendorNumber,
                VendorNameShort = x.VendorNameShort,
                VendorName1 = x.VendorName1,
                VendorName2 = x.VendorName2,
                VendorName3 = x.VendorName3,
                CountryID = x.CountryID,
                TermsOfPaymentID = x.TermsOfPaymentID,
                ZipCode = x.ZipCode,
                City = x.City,
                Street = x.Street,
                Postbox = x.Postbox,
                Phone = x.Phone,
                Fax = x.Fax,
                Internet = x.Internet,
                Remark = x.Remark,
                VendorCustomerNo = x.VendorCustomerNo,
                LockInfo = x.LockInfo,
                LockDate = x.LockDate,
                LockUser = x.LockUser,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                CompanyCodeID = x.CompanyCodeID,
                CountryKey = x.Country?.CountryKey,
                CountryName = x.Country?.CountryName
            })
            .ToList();
        }

        /// <summary>
        /// Per-element version of ToVendor. Like it, this method ignores CountryKey and CountryName
        /// and leaves Country unset on every entity it builds.
        /// </summary>
        public static List<Vendor> ToVendor(this List<VendorIOModel> model)
        {
            return model.Select(x => new Vendor()
            {
                VendorID = x.VendorID,
                VendorNumber = x.VendorNumber,
                VendorNameShort = x.VendorNameShort,
                VendorName1 = x.VendorName1,
                VendorName2 = x.VendorName2,
                VendorName3 = x.VendorName3,
                CountryID = x.CountryID,
                TermsOfPaymentID = x.TermsOfPaymentID,
                ZipCode = x.ZipCode,
                City = x.City,
                Street = x.Street,
                Postbox = x.Postbox,
                Phone = x.Phone,
                Fax = x.Fax,
                Internet = x.Internet,
                Remark = x.Remark,
                VendorCustomerNo = x.VendorCustomerNo,
                LockInfo = x.LockInfo,
                LockDate = x.LockDate,
                LockUser = x.LockUser,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                CompanyCodeID = x.CompanyCodeID,
            })
            .ToList();
        }

        /// <summary>
        /// Copies VLANID, ID, Name, IPAddress, Suffix and the three audit fields into a new IO
        /// model. VLANID and ID are separate properties, both are carried, and neither is derived
        /// from the other.
        /// </summary>
        public static VLANIOModel ToVLANIOModel(this VLAN entity)
        {
            var model = new VLANIOModel()
            {
                VLANID = entity.VLANID,
                ID = entity.ID,
                Name = entity.Name,
                IPAddress = entity.IPAddress,
                Suffix = entity.Suffix,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
            return model;

        }

        /// <summary>
        /// Inverse of ToVLANIOModel over the same eight properties, so those eight values survive a
        /// round trip from IO model to entity and back.
        /// </summary>
        public static VLAN ToVLAN(this VLANIOModel model)
        {
            var entity = new VLAN()
            {
                VLANID = model.VLANID,
                ID = model.ID,
                Name = model.Name,
                IPAddress = model.IPAddress,
                Suffix = model.Suffix,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
            return entity;

        }

        /// <summary>
        /// Maps each VLAN through an inline copy of the single-object initializer. Keep the two in
        /// step whenever VLAN gains a property.
        /// </summary>
        public static List<VLANIOModel> ToVLANIOModel(this List<VLAN> entity)
        {
            return entity.Select(x => new VLANIOModel()
            {
                VLANID = x.VLANID,
                ID = x.ID,
                Name = x.Name,
                IPAddress = x.IPAddress,
                Suffix = x.Suffix,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            })
            .ToList();
        }

        /// <summary>
        /// List form of ToVLAN. ToList evaluates eagerly, so a null element throws here rather than
        /// later, when the result is enumerated.
        /// </summary>
        public static List<VLAN> ToVLAN(this List<VLANIOModel> model)
        {
            return model.Select(x => new VLAN()
            {
                VLANID = x.VLANID,
                ID = x.ID,
                Name = x.Name,
                IPAddress = x.IPAddress,
                Suffix = x.Suffix,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            })
            .ToList();
        }

    }
}
