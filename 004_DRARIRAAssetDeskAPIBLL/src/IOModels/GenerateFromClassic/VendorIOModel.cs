/*
 * Holds one vendor's names, address, contact data, remark and customer number. It also holds lock
 * state, and company code, country and terms of payment, each given both as an ID and as display
 * text, plus last-change details.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(Vendor))]
    public class VendorIOModel
    {
        #region "Public Properties"

        public int VendorID { get; set; }

        public string VendorNumber { get; set; } = string.Empty;

        public string VendorNameShort { get; set; } = string.Empty;

        public string VendorName1 { get; set; } = string.Empty;

        public string VendorName2 { get; set; } = string.Empty;

        public string VendorName3 { get; set; } = string.Empty;

        public string ZipCode { get; set; } = string.Empty;

        public string City { get; set; } = string.Empty;

        public string Street { get; set; } = string.Empty;

        public string Postbox { get; set; } = string.Empty;

        public string Phone { get; set; } = string.Empty;

        public string Fax { get; set; } = string.Empty;

        public string Internet { get; set; } = string.Empty;

        public string Remark { get; set; } = string.Empty;

        public string VendorCustomerNo { get; set; } = string.Empty;

        /// <summary>
        /// LockInfo, LockUser and LockDate hold lock state. LockInfo starts false, and LockDate
        /// starts null.
        /// </summary>
        public bool? LockInfo { get; set; } = false;

        public string LockUser { get; set; } = string.Empty;

        public string LastUpdateUser { get; set; } = string.Empty;

        public string LastUpdateLogOnUser { get; set; } = string.Empty;

        public int? CompanyCodeID { get; set; }

        public string CompanyCodeFullName { get; set; } = string.Empty;

        public string CompanyCodeDescription { get; set; } = string.Empty;

        /// <summary>
        /// CountryKey, CountryName and TermsOfPayment have no initializer and start null, unlike
        /// the other strings, which start empty.
        /// </summary>
        public int? CountryID { get; set; }

        public string CountryKey { get; set; }

        public string CountryName { get; set; }

        public int? TermsOfPaymentID { get; set; }

        /// <summary>
        /// A string held beside TermsOfPaymentID. Nothing in this class keeps the two in step.
        /// </summary>
        public string TermsOfPayment { get; set; }

        public DateTime? LockDate { get; set; }
        /// <summary>
        /// A plain bool that starts false.
        /// </summary>
        public bool NameByNumberGenerator { get; set; }
        public DateTime LastUpdate { get; set; }

        #endregion
    }
}
