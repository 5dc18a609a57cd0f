using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public partial class RightsToUserRoleIOModel
{
    /// <summary>A row that the rights tab of a role leaves out of its list; the API sets none.</summary>
    public bool IsActive { get; set; }
}
