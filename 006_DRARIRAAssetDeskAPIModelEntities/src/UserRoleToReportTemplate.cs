/*
 * Links a user role to a report template by ID. Only the role has a navigation property, so the
 * template is reachable solely through ReportTemplateID.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

public class UserRoleToReportTemplate : IEntity
{
    public UserRoleToReportTemplate()
    {
    }

    [Key]
    public long UserRoleToReportTemplateID { get; set; }
    public int UserRoleID { get; set; }
    public int ReportTemplateID { get; set; }

    public virtual UserRole UserRole { get; set; }
}
