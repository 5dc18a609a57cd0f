/*
 * Links one role to one report template by their IDs, with a long key of its own. ClassType links
 * it to UserRoleToReportTemplate.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserRoleToReportTemplate))]
    public class UserRoleToReportTemplateIOModel
    {
        #region "Public Properties"

        public long UserRoleToReportTemplateID { get; set; }

        public int UserRoleID { get; set; }

        public int ReportTemplateID { get; set; }

        #endregion "Public Properties"
    }
}
