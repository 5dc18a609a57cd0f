/*
 * Stores a vendor's names, address, contact details and update tracking. It also holds links to
 * many purchasing, stock, device and software records. Optional foreign keys point to a country,
 * payment terms and company code, with a virtual navigation property for each. The constructor
 * sets every collection to an empty HashSet, so a new vendor can take related records at once.
 * Because all setters are public, any collection can still be replaced later, including with null.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

public class Vendor : IEntity
{
    public Vendor()
    {
        ArticleDeliverers = new HashSet<ArticleDeliverer>();
        CommercialDevDatas = new HashSet<CommercialDevData>();
        CompStocks = new HashSet<CompStock>();
        ContactPersons = new HashSet<ContactPerson>();
        CostTemplates = new HashSet<CostTemplate>();
        DeviceComps = new HashSet<DeviceComp>();
        DeviceForeruns = new HashSet<DeviceForerun>();
        ObjectBooks = new HashSet<ObjectBook>();
        PurchaseOrders = new HashSet<PurchaseOrder>();
        SWCatalogs = new HashSet<SWCatalog>();
        SWLicensess = new HashSet<SWLicenses>();
    }

    [Key]
    public int VendorID { get; set; }
    public string VendorNumber { get; set; }
    public string VendorNameShort { get; set; }
    public string VendorName1 { get; set; }
    public string VendorName2 { get; set; }
    public string VendorName3 { get; set; }
    /// <summary>
    /// These keys are nullable, so a vendor can exist with no country or payment terms.
    /// </summary>
    public Nullable<int> CountryID { get; set; }
    public Nullable<int> TermsOfPaymentID { get; set; }
    public string ZipCode { get; set; }
    public string City { get; set; }
    public string Street { get; set; }
    public string Postbox { get; set; }
    public string Phone { get; set; }
    public string Fax { get; set; }
    public string Internet { get; set; }
    public string Remark { get; set; }
    public string VendorCustomerNo { get; set; }
    /// <summary>
    /// Nothing here ties the three lock fields together, so each may be set or left null on its
    /// own.
    /// </summary>
    public Nullable<bool> LockInfo { get; set; }
    public Nullable<System.DateTime> LockDate { get; set; }
    public string LockUser { get; set; }
    /// <summary>
    /// This DateTime is not nullable, so if it is never assigned it holds DateTime.MinValue rather
    /// than null.
    /// </summary>
    public System.DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; }
    public string LastUpdateLogOnUser { get; set; }
    /// <summary>
    /// Nullable like CountryID, so a vendor need not belong to a company code.
    /// </summary>
    public Nullable<int> CompanyCodeID { get; set; }

    /// <summary>
    /// These are virtual so a derived type can override them. Their IDs are the nullable keys
    /// above.
    /// </summary>
    public virtual CompanyCode CompanyCode { get; set; }
    public virtual Country Country { get; set; }
    public virtual TermsOfPayment TermsOfPayment { get; set; }
    public virtual ICollection<ArticleDeliverer> ArticleDeliverers { get; set; }
    public virtual ICollection<CommercialDevData> CommercialDevDatas { get; set; }
    public virtual ICollection<CompStock> CompStocks { get; set; }
    public virtual ICollection<ContactPerson> ContactPersons { get; set; }
    public virtual ICollection<CostTemplate> CostTemplates { get; set; }
    public virtual ICollection<DeviceComp> DeviceComps { get; set; }
    public virtual ICollection<DeviceForerun> DeviceForeruns { get; set; }
    public virtual ICollection<ObjectBook> ObjectBooks { get; set; }
    public virtual ICollection<PurchaseOrder> PurchaseOrders { get; set; }
    public virtual ICollection<SWCatalog> SWCatalogs { get; set; }
    public virtual ICollection<SWLicenses> SWLicensess { get; set; }
}
