/*
 * A named set of payment terms with free text and audit stamps, referenced by company codes and
 * vendors through two collections that start empty.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class TermsOfPayment:IEntity
    {
        public TermsOfPayment()
        {
            // The sets are created here so that adding a CompanyCode or Vendor to a fresh instance
            // works without a null check.
            CompanyCodes = new HashSet<CompanyCode>();
            Vendors = new HashSet<Vendor>();
        }

        [Key]
        public int TermsOfPaymentID { get; set; }
        public string TermsName { get; set; }
        public string TermsText { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual ICollection<CompanyCode> CompanyCodes { get; set; }
        public virtual ICollection<Vendor> Vendors { get; set; }
    }
}
