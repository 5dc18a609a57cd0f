using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.CommonFunct;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public partial class UserRole_Rights : ComponentBase
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [Parameter]
        public IEnumerable<UserRoleIOModel> UserRoles { get; set; }
        private IEnumerable<UserRoleIOModel> UserRolesBefore { get;  set; }

        [CascadingParameter]
        public List<int> RightsList { get; set; }

        [Parameter]
        public EventCallback<KeyValuePair<int?, bool?>> OnRightCheckChanged { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        public bool Right_Readable { get; set; } = false;

        public bool Right_Editable { get; set; } = false;

        protected string errorMessage;

        private bool ShowBtnEdit { get; set; } = false;

        [Parameter]
        public bool IsSystemRole { get; set; } = false;

        private List<RightsToUserRoleTreeData> TreeListData { get; set; }

        private List<RightsToUserRoleTreeData> TreeListDataOriginal { get; set; }

        protected override async Task OnInitializedAsync()
        {
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }

#if OTHER_COPY // An older loader over routes the API lacks; the role detail loads through UserRole_Rights.cs.
        protected override async Task OnParametersSetAsync()
        {
            // With no RightsList nothing is loaded and no error is shown.
            if (RightsList != null)
            {
                // Any right at or above the user-role browse-read value counts, plus the whole
                // user-group range.
                List<int> readableRights = RightsList
                    .Where(n => n >= (int)RightsEnum.Orga_User_BrowseRead_Role_BrowseRead || (n >= (int)RightsEnum.Orga_UserGroup_Role_BrowseRead && n <= (int)RightsEnum.Orga_UserGroup_Member_Browse))
                    .ToList();
                List<int> editableRights = RightsList
                    .Where(n => (n >= (int)RightsEnum.Orga_User_BrowseRead_Role_BrowseRead_Create && n <= (int)RightsEnum.Orga_User_BrowseRead_Role_BrowseRead_Pass) ||
                    (n >= (int)RightsEnum.Orga_UserGroup_Role_BrowseRead_Create_Delete && n <= (int)RightsEnum.Orga_UserGroup_Member_Edit))
                    .ToList();

                // Without any readable or editable right, no request is sent and an error dialog
                // is shown instead. This method runs on every parameter update, so the requests
                // repeat each time.
                if (readableRights.Count > 0 || editableRights.Count > 0)
                {
                    //UserRole ID's nodac permission beolvasása
                    HttpResponseMessage responseRights = await Http.GetAsync($"api/UserRoleList/GetInheritedRightsValues?id={DetailDataInfo.MainObjectInfo.ID}");
                    HttpResponseMessage responseUserRoleRights = await Http.GetAsync($"api/UserRoleList/GetDirectRightsValues?id={DetailDataInfo.MainObjectInfo.ID}");

                    if (responseRights.IsSuccessStatusCode && responseUserRoleRights.IsSuccessStatusCode)
                    {
                        RightsToUserRoleTreeData[] rightsArray = await responseRights.Content.ReadFromJsonAsync<RightsToUserRoleTreeData[]>();
                        RightsToUserRoleTreeData[] userRoleRightsArray = await responseUserRoleRights.Content.ReadFromJsonAsync<RightsToUserRoleTreeData[]>();

                        rightsArray = rightsArray ?? new RightsToUserRoleTreeData[] { };
                        userRoleRightsArray = userRoleRightsArray ?? new RightsToUserRoleTreeData[] { };

                        // Inherited rights come first, then direct ones. Both properties point at
                        // the same list until the system-role filter replaces TreeListData, so
                        // TreeListDataOriginal keeps the unfiltered set.
                        TreeListDataOriginal = TreeListData = new List<RightsToUserRoleTreeData>(UIHelper.TransformCollection<RightsToUserRoleTreeData>(rightsArray.Concat(userRoleRightsArray)));

                        if (IsSystemRole)
                        {
                            if (DetailDataInfo.IsNewForm)
                            {
                                List<RightsToUserRoleTreeData> resultRights = new List<RightsToUserRoleTreeData>();
                                foreach (var item in TreeListData)
                                {
                                    // Keeps only rights the current user holds, and drops entries
                                    // with a dot at index 4 of TreeOrder. For example, "0001.0002"
                                    // is dropped, while "0001", "01" and a null TreeOrder are
                                    // kept.
                                    if (item.RightID != null && RightsList.Contains(item.RightID.Value) && (item.TreeOrder == null || item.TreeOrder.Length < 5 || item.TreeOrder[4] != '.'))
                                        resultRights.Add(item);
                                }
                                TreeListData = resultRights;
                            }
                            else if (!DetailDataInfo.IsNewForm)
                            {
                                HttpResponseMessage responseSkippedDirectRights = await Http.GetAsync($"api/UserRoleList/GetSkippedDirectRights?id={DetailDataInfo.MainObjectInfo.ID}");
                                // A failed request throws here, so the rest of this method is
                                // skipped, including setting Right_Readable and Right_Editable.
                                responseSkippedDirectRights.EnsureSuccessStatusCode();

                                UserRoleIOModel[] userRoleArray = await responseSkippedDirectRights.Content.ReadFromJsonAsync<UserRoleIOModel[]>();
                                // For an existing system role, the UserRoles passed in by the
                                // parent is replaced by the server's list. A null body gives an
                                // empty list.
                                UserRoles = userRoleArray ?? new UserRoleIOModel[] { };
                            }
                            // System roles are view-only, so the edit button stays hidden.
                            ShowBtnEdit = false;
                        }
                        else
                        {
                            ShowBtnEdit = true;
                        }
                        // Snapshot of the roles as loaded. It is never null.
                        UserRolesBefore = UserRoles ?? new UserRoleIOModel[] { };

                        Right_Readable = true;
                    }
                    else if (responseUserRoleRights.IsSuccessStatusCode)
                    {
                        RightsToUserRoleTreeData[] userRoleRightsArray = await responseUserRoleRights.Content.ReadFromJsonAsync<RightsToUserRoleTreeData[]>();

                        TreeListDataOriginal = TreeListData = new List<RightsToUserRoleTreeData>(UIHelper.TransformCollection<RightsToUserRoleTreeData>(userRoleRightsArray));

                        if (IsSystemRole)
                        {
                            if (DetailDataInfo.IsNewForm)
                            {
                                List<RightsToUserRoleTreeData> resultRights = new List<RightsToUserRoleTreeData>();
                                foreach (var item in TreeListData)
                                {
                                    // Same filter as in the branch that loads both lists.
                                    if (item.RightID != null && RightsList.Contains(item.RightID.Value) && (item.TreeOrder == null || item.TreeOrder.Length < 5 || item.TreeOrder[4] != '.'))
                                        resultRights.Add(item);
                                }
                                TreeListData = resultRights;
                            }
                            else if (!DetailDataInfo.IsNewForm)
                            {
                                HttpResponseMessage responseSkippedDirectRights = await Http.GetAsync($"api/UserRoleList/GetSkippedDirectRights?id={DetailDataInfo.MainObjectInfo.ID}");
                                responseSkippedDirectRights.EnsureSuccessStatusCode();

                                UserRoleIOModel[] userRoleArray = await responseSkippedDirectRights.Content.ReadFromJsonAsync<UserRoleIOModel[]>();
                                UserRoles = userRoleArray ?? new UserRoleIOModel[] { };
                            }
                            ShowBtnEdit = false;
                        }
                        else
                        {
                            ShowBtnEdit = true;
                        }

                        UserRolesBefore = UserRoles ?? new UserRoleIOModel[] { };

                        Right_Readable = true;
                    }
                    else
                    {
                        // Reached only when the direct-rights request failed. The text shows the
                        // inherited-rights response, whatever status it had.
                        errorMessage = $"Status Code: {responseRights.StatusCode}, Tartalom: {await responseRights.Content.ReadAsStringAsync()}";
                    }


                    // Set even when loading failed. Only the two Edit rights count here, not the
                    // whole editable range checked above.
                    Right_Editable = editableRights.Contains((int)RightsEnum.Orga_User_BrowseRead_Role_BrowseRead_Edit) || editableRights.Contains((int)RightsEnum.Orga_UserGroup_Role_BrowseRead_Edit);
                }
                else
                {
                    PopupMessageBox.ShowErrorMessageDialog("Hiba Jogosultság kapcsolat", $"A felhasználónak nincs jogosultsága jogosultság kapcsolat szerkesztési és/vagy olvasási joguk. Id: {DetailDataInfo.MainObjectInfo.Access}", null, null, true, false);
                }
            }
        }
#endif
    }
}
