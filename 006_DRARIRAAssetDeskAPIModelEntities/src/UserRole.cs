/*
 * A named role with a description and an IsSystem flag, through which rights, users, abstract
 * objects, company codes, device groups, device types, log groups and report templates are
 * granted. Each grant lives in its own join row holding UserRoleID, and the role reaches them
 * through eight collections.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserRole:IEntity
    {
        public UserRole()
        {
            // All eight collections start as empty sets, so a new role can collect grants before
            // it is saved without null checks.
            RightsToUserRoles = new HashSet<RightsToUserRole>();
            UserAdminToUserRoles = new HashSet<UserAdminToUserRole>();
            UserRoleToAbstracts = new HashSet<UserRoleToAbstract>();
            UserRoleToCompanyCodes = new HashSet<UserRoleToCompanyCode>();
            UserRoleToDeviceGroups = new HashSet<UserRoleToDeviceGroup>();
            UserRoleToDeviceTypes = new HashSet<UserRoleToDeviceType>();
            UserRoleToLogGroups = new HashSet<UserRoleToLogGroup>();
            UserRoleToReportTemplates = new HashSet<UserRoleToReportTemplate>();
        }

        [Key]
        public int UserRoleID { get; set; }
        public string UserRoleName { get; set; }
        public string Description { get; set; }
        public bool IsSystem { get; set; }
        public System.DateTime LastUpdate { get; set; }

        /// <summary>
        /// UserAdminToUserRoles is the other side of the join that UserAdmin uses, so a role's
        /// users are found through these rows.
        /// </summary>
        public virtual ICollection<RightsToUserRole> RightsToUserRoles { get; set; }
        public virtual ICollection<UserAdminToUserRole> UserAdminToUserRoles { get; set; }
        public virtual ICollection<UserRoleToAbstract> UserRoleToAbstracts { get; set; }
        public virtual ICollection<UserRoleToCompanyCode> UserRoleToCompanyCodes { get; set; }
        public virtual ICollection<UserRoleToDeviceGroup> UserRoleToDeviceGroups { get; set; }
        public virtual ICollection<UserRoleToDeviceType> UserRoleToDeviceTypes { get; set; }
        public virtual ICollection<UserRoleToLogGroup> UserRoleToLogGroups { get; set; }
        public virtual ICollection<UserRoleToReportTemplate> UserRoleToReportTemplates { get; set; }
    }
}
