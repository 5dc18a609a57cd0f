/*
 * Holds the loader's export options, together with search, user-name and department options and
 * audit fields. Location, building, floor, room, cost center and company code each get a flag
 * paired with an attribute name. The constructor fills ADLoaderSettingsProfiles with an empty
 * HashSet, so a new instance's collection is never null and profiles can be added without a check.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADLoaderSettings : IEntity
    {
        public ADLoaderSettings()
        {
            ADLoaderSettingsProfiles = new HashSet<ADLoaderSettingsProfile>();
        }

        [Key]
        public int ADLoaderSettingsID { get; set; }

        /// <summary>
        /// The location, room and cost-center flags are plain bool and default to false, while the
        /// building and floor flags are bool? and can be null.
        /// </summary>
        public bool IsExportLocation { get; set; }

        public string AttributeNameForLocation { get; set; }

        public bool? IsExportBuilding { get; set; }

        public string AttributeNameForBuilding { get; set; }

        public bool? IsExportFloor { get; set; }

        public string AttributeNameForFloor { get; set; }

        public bool IsExportRoom { get; set; }

        public string AttributeNameForRoom { get; set; }

        public bool IsExportCostCenter { get; set; }

        public string AttributeNameForCostCenter { get; set; }

        /// <summary>
        /// An int type number sits beside an attribute name and an optional CompanyCodeID; this
        /// class does not choose between them.
        /// </summary>
        public int CompanyCodeExportRefType { get; set; }

        public string AttributeNameForCompanyCode { get; set; }

        public int? CompanyCodeID { get; set; }

        /// <summary>
        /// Search-scope flags; IsExportSearchEMail alone among them is nullable.
        /// </summary>
        public bool IsExportSearchFirstLastname { get; set; }

        public bool IsExportSearchOnlySameLocation { get; set; }

        public bool IsExportSearchOnlySameBuilding { get; set; }

        public bool IsExportSearchOnlySameFloor { get; set; }

        public bool IsExportSearchOnlySameRoom { get; set; }

        public bool? IsExportSearchEMail { get; set; }

        public bool IsExportCutDomainAtUserName { get; set; }

        public bool IsExportCompanyAttribute { get; set; }

        public bool IsExportDisabledUsers { get; set; }

        public int? ADLoaderDepartmentType { get; set; }

        public bool? ADLoaderDepartmentWithOUParent { get; set; }

        public bool? IsShowDeactivatedUsers { get; set; }

        public bool? UserNameFromPrincipalName { get; set; }

        public bool IsDisableNonExistingADLoaderEmployee { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual ICollection<ADLoaderSettingsProfile> ADLoaderSettingsProfiles { get; set; }
    }
}
