/*
 * Joins one RightAssetDesk to one UserRole by two required int IDs, with a navigation property to
 * each side.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System.ComponentModel.DataAnnotations;
    
    public class RightsToUserRole : IEntity
    {
        [Key]
        public int RightsToUserRoleID { get; set; }
        public int RightAssetDeskID { get; set; }
        public int UserRoleID { get; set; }
    
        public virtual RightAssetDesk RightAssetDesk { get; set; }
        public virtual UserRole UserRole { get; set; }
    }
}
