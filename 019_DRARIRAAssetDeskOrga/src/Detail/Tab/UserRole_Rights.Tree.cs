using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Orga.Resources;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public partial class UserRole_Rights
    {
        /// <summary>
        /// The rights tree: one category over every right the database holds (RightAssetDesk), each under the
        /// caption that RightRESX gives its name, else its description or name.
        /// </summary>
        private async Task<List<RightsToUserRoleTreeData>> GenerateData()
        {
            var client = await apiHttpClient.GetAuthenticatedClient();
            var rights = (await apiHttpClient.GetFromJsonAsync<JsonResponse<List<RightAssetDeskIOModel>>>(client.GetAsync("RightAssetDesk")))?.Data ?? [];
            var data = new List<RightsToUserRoleTreeData>();
            int root = AddRightsTreeData(data, RightRESX.Rights);
            foreach (var right in rights.OrderBy(x => x.RightAssetDeskID))
            {
                string caption = string.IsNullOrEmpty(right.RightName) ? null : RightRESX.ResourceManager.GetString(right.RightName);
                AddRightsTreeData(data, caption ?? (string.IsNullOrEmpty(right.Description) ? right.RightName : right.Description), (TypeOfUserRightsClassic)right.RightAssetDeskID, root);
            }
            return data;
        }
    }
}
