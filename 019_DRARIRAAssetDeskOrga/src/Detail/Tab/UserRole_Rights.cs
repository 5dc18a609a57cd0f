/*
 * Loads and saves the rights assigned to a role, or to all roles of a user, in a Blazor detail
 * tab. OnParametersSetAsync sets the read-only state and reloads only when the roles change or the
 * tab's type name is not yet in DetailDataInfo.LstNotReload. A reload builds the tree, fetches the
 * assigned rights, marks them in the tree and keeps a deep-clone snapshot. Store compares the tree
 * with that snapshot and sends only added and deleted rights in one PUT. In both methods an
 * Unauthorized response removes the access token from local storage and forces navigation to the
 * login redirect.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using DevExpress.Blazor;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public partial class UserRole_Rights : ComponentBase
    {
        /// <summary>
        /// Nothing happens until both DetailDataInfo and RightsList are set, and any exception is
        /// logged to file instead of being rethrown.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            try
            {
                if (DetailDataInfo != null && RightsList != null)
                {
                    // System roles are always read-only, and other roles are editable only with
                    // Right_Editable and outside demo mode.
                    if (!IsSystemRole) this.IsReadOnly = !Right_Editable || DetailDataInfo.DemoMode;
                    else this.IsReadOnly = true;

                    // With the same UserRoles as last time, a registered type name means the data
                    // is already loaded, so the method returns early. Changed roles are remembered
                    // and always fall through to a reload.
                    if (this.UserRoles == UserRolesBefore)
                    {
                        if (DetailDataInfo.LstNotReload.Contains(GetType().Name)) return;
                    }
                    else
                    {
                        UserRolesBefore = UserRoles;
                    }
                    // Registering here makes later parameter updates with unchanged roles skip the
                    // reload.
                    if (!DetailDataInfo.LstNotReload.Contains(GetType().Name)) DetailDataInfo.LstNotReload.Add(GetType().Name);

                    ShowBtnEdit = !DetailDataInfo.DemoMode;

                    await CheckRights();


                    TreeListData = await GenerateData();

                    if (DetailDataInfo.PKID is not null)
                    {
                        var client = await apiHttpClient.GetAuthenticatedClient();

                        // The request task is not awaited here; GetFromJsonAsync receives the task
                        // itself, and the same task goes to ShowError on failure.
                        Task<HttpResponseMessage>? response = null;
                        // For a user record, the rights of all its roles are requested by sending
                        // their IDs, so roles 4 and 9 send [4, 9] and null UserRoles sends an
                        // empty list. Otherwise PKID is used as the single role ID.
                        if (DetailDataInfo.PKName == "UserAdminID") 
                        {
                            List<long> _UserRoleIds = UserRoles?.Select(x => (long)x.UserRoleID).ToList() ?? [];
                            response = client.PutAsJsonAsync($"RightsToUserRole/GetUserRoleRightsByRoleIds", _UserRoleIds);
                        }
                        else response = client.GetAsync($"RightsToUserRole/GetUserRoleRightsByRoleId/{DetailDataInfo.PKID}");

                        var responseObj = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<RightsToUserRoleIOModel>>>(response);
                        if (responseObj?.IsSuccess == true && responseObj.Data is not null)
                        {
                            RoleRightsList = responseObj.Data;

                        }
                        else if (responseObj?.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                            Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                        }
                        else
                        {
                            // Any other failure leaves the tab read-only and shows the server
                            // message.
                            ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;
                            this.IsReadOnly = true;


                            await PopupMessageBox.ShowError(response, responseObj?.Message);
                        }
                    }

                    // The snapshot is taken after the loaded rights are applied, so Store sees
                    // only the user's later edits as changes.
                    if (TreeListData != null && TreeListData.Count > 0) SetCurrentRoleRights(TreeListData);
                    // If DeepClone returns null, an empty list becomes the baseline.
                    TreeListDataOriginal = TreeListData.DeepClone() ?? new List<RightsToUserRoleTreeData>();
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Returns NoDataToStore without any request when the tree matches the snapshot, and
        /// SaveFailed after an unauthorized or error response.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        { 
            if (DataIsChangedHelper.HasPropItemChanged(TreeListData, TreeListDataOriginal))
            {
                errorMessage = string.Empty;

                RightsToUserRoleUpdateModel updateModel = new RightsToUserRoleUpdateModel();
                updateModel.NewRights = [];
                updateModel.DeletedRights = [];


                // Diff against the loaded rights: a checked right already in RoleRightsList is
                // removed from a copy of it, a missing one becomes new, and whatever is left in the
                // copy is deleted.
                // Example: loaded {3, 5}, checked {5, 7} gives NewRights {7} and DeletedRights
                // {3}.
                List<RightsToUserRoleIOModel> remainingRights = new List<RightsToUserRoleIOModel>(RoleRightsList);
                // Only nodes with a UserRight value count, and Distinct keeps a right shown under
                // several nodes from being added twice.
                var CheckedRights = TreeListData?.Where(x => x.IsChecked == true && x.UserRight.HasValue)
                                    .Select(x => x.UserRight).Distinct().ToList();
                if (CheckedRights != null && CheckedRights.Count > 0)
                {
                    foreach (var item in CheckedRights)
                    {
                        // A right missing from RoleRightsList yields an empty model whose
                        // RightAssetDeskID is unset or 0, which is the test for a new right below.
                        var existingRight = RoleRightsList.Where(x => x.RightAssetDeskID == item).FirstOrDefault() ?? new RightsToUserRoleIOModel();

                        if (!existingRight.RightAssetDeskID.HasValue() || existingRight.RightAssetDeskID == 0)
                        {
                            // A new right takes the role ID from PKID and gets RightsToUserRoleID
                            // 0.
                            updateModel.NewRights.Add(new RightsToUserRoleIOModel
                            {
                                RightAssetDeskID = item ?? 0,
                                UserRoleID = Convert.ToInt32(DetailDataInfo?.PKID),
                                RightsToUserRoleID = 0
                            });
                        }
                        else
                        {
                            // Removing the matched instance from the copy keeps it out of
                            // DeletedRights.
                            remainingRights.Remove(existingRight);
                        }
                    }
                }

                // When every loaded right is still checked, DeletedRights stays the empty list set
                // above.
                if (remainingRights.Count > 0)
                {
                    updateModel.DeletedRights = remainingRights;
                }

                var client = await apiHttpClient.GetAuthenticatedClient();
                var response = client.PutAsJsonAsync("RightsToUserRole", updateModel);

                var resultResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
                if (resultResponse?.IsSuccess == true)
                {
                    // Sets the ID in DetailDataInfo after addind new result
                    if (DetailDataInfo != null && resultResponse.Data != null && resultResponse.Data is long)
                    {
                        DetailDataInfo.PKID = Convert.ToInt64(resultResponse.Data);
                    }
                    // After a successful save, editability depends only on Right_Editable.
                    this.IsReadOnly = !Right_Editable;
                    return TypeOfStoreResult.SaveSucceed;
                }
                else if (resultResponse?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                {
                    // An error response locks the tab until parameters are set again.
                    this.IsReadOnly = true;

                    await PopupMessageBox.ShowError(response, resultResponse?.Message);
                }
                return TypeOfStoreResult.SaveFailed;
            }
            return TypeOfStoreResult.NoDataToStore;
        }
    }
}
