/*
 * Describes one software catalog product: its name, version, language and vendor text, licensing
 * defaults, support end date and threshold, plus links to a category and an optional vendor. The
 * constructor fills its twelve collections with empty HashSets, so mappings, licenses, articles,
 * order items and other child rows can be attached to a new entry before it is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SWCatalog : IEntity
{
    public SWCatalog()
    {
        ApplicationMeteringMappings = new HashSet<ApplicationMeteringMapping>();

        Articles = new HashSet<Article>();

        HandoverCheckListToDeviceTypes = new HashSet<HandoverCheckListToDeviceType>();

        PurchaseOrderItems = new HashSet<PurchaseOrderItem>();

        SWCatalogAdditionals = new HashSet<SWCatalogAdditional>();

        SWCatalogAllocationByADs = new HashSet<SWCatalogAllocationByAD>();

        SWCatalogToObjects = new HashSet<SWCatalogToObject>();

        SWLicensess = new HashSet<SWLicenses>();

        SWLicensesDowngradeCatalogs = new HashSet<SWLicensesDowngradeCatalog>();

        SWMappings = new HashSet<SWMapping>();

        SWMappingFilters = new HashSet<SWMappingFilter>();

        UserDefInfosSWCatalogs = new HashSet<UserDefInfosSWCatalog>();
    }

    [System.ComponentModel.DataAnnotations.Key]
    public int SWCatalogID { get; set; }

    /// <summary>
    /// VendorID is nullable while SWCategoryID is not, so a product always needs a category but may
    /// have no Vendor row.
    /// </summary>
    public int? VendorID { get; set; }

    public int SWCategoryID { get; set; }

    public string CatalogNo { get; set; }

    /// <summary>
    /// The flag is stored beside CatalogNo; nothing in this class generates or checks the number.
    /// </summary>
    public bool IsGenCatalogNoByNumGen { get; set; }

    public string ProdName { get; set; }

    public string ProdVersion { get; set; }

    public string ProdLanguage { get; set; }

    /// <summary>
    /// A free-text vendor name kept separately from the Vendor reference, so the two can differ.
    /// </summary>
    public string ProdVendor { get; set; }

    public int DefaultLicRequirement { get; set; }

    public DateTime? SupportTo { get; set; }

    public bool IsLicenseRequired { get; set; }

    /// <summary>
    /// A nullable bool, so it has three states: true, false and not set.
    /// </summary>
    public bool? IsRefreshSWMapping { get; set; }

    /// <summary>
    /// Stored as a bare ID and timestamp with no navigation property.
    /// </summary>
    public int? FCSSWCatalogID { get; set; }

    public DateTime? FCSSWCatalogLastUpdate { get; set; }

    public int? Threshold { get; set; }

    public DateTime LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual SWCategory SWCategory { get; set; }

    public virtual Vendor Vendor { get; set; }

    public virtual ICollection<ApplicationMeteringMapping> ApplicationMeteringMappings { get; set; }

    public virtual ICollection<Article> Articles { get; set; }

    public virtual ICollection<HandoverCheckListToDeviceType> HandoverCheckListToDeviceTypes { get; set; }

    public virtual ICollection<PurchaseOrderItem> PurchaseOrderItems { get; set; }

    public virtual ICollection<SWCatalogAdditional> SWCatalogAdditionals { get; set; }

    public virtual ICollection<SWCatalogAllocationByAD> SWCatalogAllocationByADs { get; set; }

    public virtual ICollection<SWCatalogToObject> SWCatalogToObjects { get; set; }

    /// <summary>
    /// The property name ends in a double s; code that refers to it must use that exact name.
    /// </summary>
    public virtual ICollection<SWLicenses> SWLicensess { get; set; }

    public virtual ICollection<SWLicensesDowngradeCatalog> SWLicensesDowngradeCatalogs { get; set; }

    public virtual ICollection<SWMapping> SWMappings { get; set; }

    public virtual ICollection<SWMappingFilter> SWMappingFilters { get; set; }

    public virtual ICollection<UserDefInfosSWCatalog> UserDefInfosSWCatalogs { get; set; }
}
