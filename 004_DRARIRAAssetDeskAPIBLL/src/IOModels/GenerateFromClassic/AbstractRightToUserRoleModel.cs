/*
 * Lists one user role with its optional abstract right for display.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class AbstractRightToUserRoleModel
    {
        public int UserRoleID { get; set; }

        public string UserRoleName { get; set; }

        public string Description { get; set; }

        public bool IsSystem { get; set; }

        public int? AbstractRight { get; set; }

        /// <summary>
        /// Starts as "font-medium" unless a caller sets another class.
        /// </summary>
        public string CssClass { get; set; } = "font-medium";
    }
}
