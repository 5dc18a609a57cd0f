/*
 * Flattened row linking a software catalog entry to an object. It carries the link's IDs and
 * reference, the coverage flags, and the license it is allocated to with that license's metric and
 * group. It also holds install and allocation data, catalog and category details, and the license
 * rule flags.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Resources;
using DRARIRA.AssetDesk.API.Core.Enums;
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class SWCatalogToObject_SWResponseModel
    {
        public long SWCatalogToObjectID { get; set; }

        /// <summary>
        /// Nullable, so a link with no parent leaves it null; IDs in this model are long, unlike
        /// the int IDs in the other models.
        /// </summary>
        public long? ParentSWCatalogToObjectID { get; set; }

        public long SWCatalogID { get; set; }
        public int SWCatalogToObjectRefType { get; set; }
        public long? SWCatalogToObjectRefID { get; set; }

        public bool IsSecondaryUse { get; set; }

        public bool IsCoveredByDataCenter { get; set; }

        public bool IsCoveredByBundle { get; set; }

        /// <summary>
        /// SWLicensesID is nullable while SWLicenseMetricID and LicenseGroupID are not, so a row
        /// without a license ID still holds values for those two, zero by default.
        /// </summary>
        public long? SWLicensesID { get; set; }
        public long SWLicenseMetricID { get; set; }

        public long LicenseGroupID { get; set; }

        /// <summary>
        /// The string properties in this model have no initializer, so they are null on a new
        /// instance.
        /// </summary>
        public string ProductKey { get; set; }

        public string LicenseNo { get; set; }

        public string Description { get; set; }

        public string ProductNo { get; set; }

        public bool Mapping { get; set; } = false;

        public DateTime? InstalledAt { get; set; }
        public int? LicRequirement { get; set; }

        public int? LicQuantity { get; set; }

        public DateTime? LicAllocatedAt { get; set; }

        /// <summary>
        /// Prefixed properties keep the related record's name before the underscore; their strings
        /// start null and their bools false.
        /// </summary>
        public string SWCatalog_ProdName { get; set; }
        public string SWCatalog_ProdVersion { get; set; }
        public string SWCatalog_ProdLanguage { get; set; }

        public string SWCatalog_ProdVendor { get; set; }
        public DateTime? SWCatalog_SupportTo { get; set; }

        public bool SWCatalog_IsLicenseRequired { get; set; }
        public string SWCategory_CategoryName { get; set; }

        public int? SWCategory_Color { get; set; }

        public string SWLicenses_InventoryNo { get; set; }

        public int? SWLicenses_AllocationPeriod { get; set; }

        public string SWLicensesSWCatalog_ProdName { get; set; }

        public string SWLicenseMetric_SWLicenseMetricName { get; set; }

        public string SWLicenseGroup_LicenseGroupName { get; set; }
        /// <summary>
        /// The rule flags are non-nullable bools, so when no value is set each reads false, which
        /// cannot be told apart from an explicit false.
        /// </summary>
        public bool SWLicensesRule_IsAutoallocate { get; set; }
        public bool SWLicensesRule_IsUpgrade { get; set; }
        public bool SWLicensesRule_IsBackupLicense { get; set; }
        public bool SWLicensesRule_IsTestLicense { get; set; }
        public bool SWLicensesRule_IsSecondaryUseRight { get; set; }
        public bool SWLicensesRule_IsServerDataCenterLicense { get; set; }
        public bool SWLicensesRule_IsServerStandardLicense { get; set; }
        public bool SWLicensesRule_IsUnlimitedLicense { get; set; }
        public bool SWLicensesRule_IsBundleDowngradeLicense { get; set; }
        public bool SWLicensesRule_IsOEMLicense { get; set; }

        public int? AbstracRight { get; set; }
    }
}
