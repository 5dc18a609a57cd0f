/*
 * Defines a named right with a description. The right is joined to user roles through the
 * RightsToUserRoles collection, which the constructor starts empty.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class RightAssetDesk : IEntity
    {
        public RightAssetDesk()
        {
            this.RightsToUserRoles = new HashSet<RightsToUserRole>();
        }
    
        [Key]
        public int RightAssetDeskID { get; set; }
        public string RightName { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<RightsToUserRole> RightsToUserRoles { get; set; }
    }
}
