/*
 * Links one user role to one log group through their integer IDs. It has its own long key and a
 * virtual navigation property for each side.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

public class UserRoleToLogGroup : IEntity
{
    public UserRoleToLogGroup()
    {
    }

    [Key]
    public long UserRoleToLogGroupID { get; set; }
    public int LogGroupID { get; set; }
    public int UserRoleID { get; set; }

    public virtual LogGroup LogGroup { get; set; }
    public virtual UserRole UserRole { get; set; }
}
