using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
namespace DRARIRA.AssetDesk.Orga.Detail.Tab;
public class UserRole_UserDefinedFields : ComponentBase
{
    [Parameter] public bool IsSystemRole { get; set; }
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
    public Task<TypeOfStoreResult> Store() => Task.FromResult(TypeOfStoreResult.StoreNothing);
    public Task<TypeOfCancelResult> Cancel() => Task.FromResult(TypeOfCancelResult.SuccessfullyClosed);
}
