/*
 * Edits a user role's per-object rights in a two-level tree, with one node per fixed device group
 * and that group's device types as its children. On each parameter set it loads the role's saved
 * group rows and type rows, then builds the tree from the device-type list, showing nodes that
 * have a saved row in bold. Changes in the tree's combos update both the saved-row lists and the
 * node's right and style. Store sends the changed lists back with PUT requests, comparing them
 * against snapshots taken at load. Cancel passes the tree and its snapshot to a cascading warning
 * component.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab;

public partial class UserRole_ObjectType : ComponentBase, IFormDetail
{
    #region Parameters and Injects

    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }

    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    [Parameter]
    public IEnumerable<UserRoleIOModel> UserRoles { get; set; }
    /// <summary>
    /// Last UserRoles reference seen by OnParametersSetAsync; a different reference forces a reload
    /// even while the view is marked as not to reload.
    /// </summary>
    private IEnumerable<UserRoleIOModel> UserRolesBefore { get; set; }

    #endregion

    #region Klassenweites

    protected string errorMessage;

    /// <summary>
    /// Saved device-type rows for the role, edited in place by OnDeviceTypeValueChanged; the
    /// Original copy comes from the same response and is what Store compares against.
    /// </summary>
    private List<UserRoleToDeviceTypeIOModel> exceptionRoleRightsToDeviceType = new List<UserRoleToDeviceTypeIOModel>();
    private List<UserRoleToDeviceTypeIOModel> exceptionRoleRightsToDeviceTypeOriginal = new List<UserRoleToDeviceTypeIOModel>();

    /// <summary>
    /// Saved device-group rows for the role, edited in place by OnDeviceGroupValueChanged; the
    /// Original copy is the baseline Store compares against.
    /// </summary>
    private List<UserRoleToDeviceGroupIOModel> exceptionRoleRightsToDeviceGroup = new List<UserRoleToDeviceGroupIOModel>();
    private List<UserRoleToDeviceGroupIOModel> exceptionRoleRightsToDeviceGroupOriginal = new List<UserRoleToDeviceGroupIOModel>();

    /// <summary>
    /// Device types from the last successful DeviceType request, replaced each time GenerateData
    /// runs.
    /// </summary>
    private List<DeviceTypeIOModel> treeDeviceTypes = new();

    private List<RightTypeCombo> DeviceGroupComboData = new();
    private List<RightTypeCombo> DeviceTypeComboData = new();

    public string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;

    /// <summary>
    /// Role whose rows are loaded; also written into rows that the change handlers add.
    /// </summary>
    private long userRoleID = new();

    /// <summary>
    /// Flat node list for the tree, linked by NodeID and ParentNodeID; the Original copy is what
    /// Cancel compares against.
    /// </summary>
    private List<DeviceTypeTreeData> TreeListData { get; set; }
    private List<DeviceTypeTreeData> TreeListDataOriginal { get; set; }
    #endregion

    [Parameter]
    public bool IsSystemRole { get; set; }

    #region Init/Set/Build/...

    /// <summary>
    /// Rights cascaded from the host; loading waits while it is null, and CheckRights reads it.
    /// </summary>
    [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
    bool IFormDetail.Right_Readable { get; set; } = false;
    bool IFormDetail.Right_Editable { get; set; } = false;

    /// <summary>
    /// Combo item pairing the stored right number with its localized text.
    /// </summary>
    record RightTypeCombo(int? value, string displayText);

    protected override async Task OnInitializedAsync()
    {
        // Clearing the flag lets the first parameter pass of a new instance load, even if an
        // earlier instance left its type name in the shared list.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(GetType().Name);
        }

        // The group combo offers 0 to 3; the type combo below adds 4, paired with the Inherited
        // label, which is also the default of a type node without a saved row.
        DeviceGroupComboData.Add(new RightTypeCombo(0, ADOrgaRESX.Hide));
        DeviceGroupComboData.Add(new RightTypeCombo(1, ADOrgaRESX.ShowInTree));
        DeviceGroupComboData.Add(new RightTypeCombo(2, ADOrgaRESX.Read));
        DeviceGroupComboData.Add(new RightTypeCombo(3, ADOrgaRESX.Write));

        DeviceTypeComboData.Add(new RightTypeCombo(0, ADOrgaRESX.Hide));
        DeviceTypeComboData.Add(new RightTypeCombo(1, ADOrgaRESX.ShowInTree));
        DeviceTypeComboData.Add(new RightTypeCombo(2, ADOrgaRESX.Read));
        DeviceTypeComboData.Add(new RightTypeCombo(3, ADOrgaRESX.Write));
        DeviceTypeComboData.Add(new RightTypeCombo(4, ADOrgaRESX.Inherited));

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        try
        {
            // Nothing loads until both the detail info and the cascaded rights list are present; a
            // later parameter set that supplies them triggers the load.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null)
            {
                //wenn sich das Objekt von außen änder, muss die Ansicht neu geladen werden
                //dann entweder ID holen (bei UserAdmin) oder PKID verwenden (bei anderen)
                if (UserRoles != UserRolesBefore)
                    UserRolesBefore = UserRoles;
                else if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                    return;

                // Marking the view makes later parameter sets with the same UserRoles reference
                // return early, so tree edits are not overwritten by a reload. Example: the parent
                // rerenders with the same list, UserRoles equals UserRolesBefore, the name is
                // already listed, and the method returns.
                if (!DetailDataInfo.LstNotReload.Contains(GetType().Name))
                    DetailDataInfo.LstNotReload.Add(GetType().Name);

                await CheckRights();

                var client = await apiHttpClient.GetAuthenticatedClient();

                Task<HttpResponseMessage>? response = null;

                if (DetailDataInfo.PKName == "UserAdminID")
                {
                    // Under the UserAdminID key the role comes from the first entry of UserRoles;
                    // a null or empty list gives 0.
                    userRoleID = UserRoles != null ? UserRoles.Select(x => x.UserRoleID).FirstOrDefault() : 0;
                }
                else
                {
                    userRoleID = DetailDataInfo.PKID ?? 0;
                }
                // The request task is handed unawaited to apiHttpClient.GetFromJsonAsync, whose
                // result is awaited; every request in this component follows that pattern.
                response = client.GetAsync($"UserRoleToDeviceType/GetByRole/{userRoleID}");

                var returnValue = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UserRoleToDeviceTypeIOModel>>>(response);
                if (returnValue?.IsSuccess == true && returnValue.Data != null)
                {
                    exceptionRoleRightsToDeviceType = returnValue.Data ?? new();
                    // A failed response leaves both the working list and its snapshot as they
                    // were.
                    exceptionRoleRightsToDeviceTypeOriginal = returnValue.Data?.DeepClone() ?? new();
                }
                else if (returnValue?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // An unauthorized answer drops the stored access token and forces a full page
                    // load of the login redirect.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(response, returnValue?.Message);
                }

                response = client.GetAsync($"UserRoleToDeviceGroup/GetByRole/{userRoleID}");

                var returnValueGroup = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UserRoleToDeviceGroupIOModel>>>(response);
                if (returnValueGroup?.IsSuccess == true && returnValueGroup.Data != null)
                {
                    exceptionRoleRightsToDeviceGroup = returnValueGroup.Data ?? new();
                    exceptionRoleRightsToDeviceGroupOriginal = returnValueGroup.Data?.DeepClone() ?? new();
                }
                else if (returnValueGroup?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(response, returnValueGroup?.Message);
                }

                //immer mit ausführen, da das Tree sonst leer ist
                TreeListData = await GenerateData() ?? new();

                // The snapshot is taken after GenerateData, so it holds the loaded rights and
                // styles that Cancel compares against.
                TreeListDataOriginal = TreeListData.DeepClone() ?? new();
            }
        }
        catch (Exception e)
        {
            // Any exception ends the load and is only logged; the tree keeps whatever it held
            // before the failing step.
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(e);
        }
    }

    /// <summary>
    /// Updates the group's saved row or adds one with ID 0, then sets the node's right and style.
    /// Rows are never removed, so choosing the default 3 again still leaves a row that Store sends.
    /// </summary>
    private void OnDeviceGroupValueChanged(int value, DeviceTypeTreeData info)
    {
        var test = exceptionRoleRightsToDeviceGroup.Where(x => x.DeviceGroupID == info?.DeviceGroupID).FirstOrDefault();
        if (test != null)
        {
            test.ObjectRight = value;
        }
        else
        {
            exceptionRoleRightsToDeviceGroup.Add(new UserRoleToDeviceGroupIOModel
            {
                ObjectRight = value,
                DeviceGroupID = info?.DeviceGroupID ?? 0,
                UserRoleID = (int)userRoleID,
                UserRoleToDeviceGroupID = 0
            });
        }

        if (info != null)
        {
            info.NodeRight = value;

            if (value != 3)
            {
                info.CssClass = "font-semibold";
            }
            else
            {
                // With the default 3 the group stays bold only while another node of the same
                // group has a right other than 4. Example: group 2 set back to 3 with one child
                // type at 2 stays font-semibold; with every child at 4 it turns font-medium.
                if (value == 3 && TreeListData != null && TreeListData.Where(x => x.DeviceGroupID == info.DeviceGroupID && x.NodeID != info.NodeID && x.NodeRight != 4).Any())
                {
                    info.CssClass = "font-semibold";
                }
                else
                {
                    info.CssClass = "font-medium";
                }
            }
        }
    }

    /// <summary>
    /// Same pattern for a type node, with 4 as the default, and it also restyles the node of the
    /// type's group.
    /// </summary>
    private void OnDeviceTypeValueChanged(int value, DeviceTypeTreeData info)
    {
        var exceptionRight = exceptionRoleRightsToDeviceType.Where(x => x.DeviceTypeID == info?.DeviceTypeID).FirstOrDefault();
        if (exceptionRight != null)
        {
            exceptionRight.ObjectRight = value;
        }
        else
        {
            exceptionRoleRightsToDeviceType.Add(new UserRoleToDeviceTypeIOModel
            {
                ObjectRight = value,
                DeviceTypeID = info?.DeviceTypeID ?? 0,
                UserRoleID = Convert.ToInt32(userRoleID),
                UserRoleToDeviceTypeID = 0
            });
        }

        if (info != null)
        {
            info.NodeRight = value;

            // Group nodes are added before their children, so the first node carrying this
            // DeviceGroupID is the group node itself.
            var groupNode = TreeListData?.Where(x => x.DeviceGroupID == info.DeviceGroupID).FirstOrDefault();

            if (value != 4)
            {
                info.CssClass = "font-semibold";

                if (groupNode != null)
                {
                    groupNode.CssClass = "font-semibold";
                }
            }
            else
            {
                info.CssClass = "font-medium";

                if (groupNode != null)
                {
                    // After a reset to 4 the group stays bold only if another type in it is not at
                    // 4; DeviceTypeID.HasValue keeps the group node itself, and so its own right,
                    // out of the check. Example: types A and B at 2, A reset leaves the group
                    // bold; B reset too turns it font-medium.
                    if (TreeListData != null && TreeListData.Where(x => x.DeviceGroupID == info.DeviceGroupID && x.NodeID != info.NodeID && x.DeviceTypeID.HasValue && x.NodeRight != 4).Any())
                    {
                        groupNode.CssClass = "font-semibold";
                    }
                    else
                    {
                        groupNode.CssClass = "font-medium";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads the saved-row lists, so it must run after both are fetched. On a failed response it
    /// returns an empty list after the redirect or error message; on an exception it logs and
    /// returns a new empty list.
    /// </summary>
    async Task<List<DeviceTypeTreeData>> GenerateData()
    {
        try
        {
            var client = await apiHttpClient.GetAuthenticatedClient();
            var response = client.GetAsync("DeviceType");

            var returnValue = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<DeviceTypeIOModel>>>(response);

            var data = new List<DeviceTypeTreeData>();

            if (returnValue?.IsSuccess == true && returnValue.Data != null)
            {
                treeDeviceTypes = returnValue.Data;

                // Fixed group numbers in display order; each becomes a top-level node captioned by
                // the switch below, and a number without a case gets a blank caption.
                var lstValues = new List<int>() { 1, 2, 3, 4, 5, 10, 20, 40 };

                foreach (var item in lstValues)
                {
                    var parent = item;
                    var y = parent switch
                    {
                        1 => ADOrgaRESX.ObjectGroup_PCAndServer,
                        2 => ADOrgaRESX.ObjectGroup_SNMP,
                        3 => ADOrgaRESX.ObjectGroup_Unmanaged,
                        4 => ADOrgaRESX.ObjectGroup_Managed,
                        10 => ADOrgaRESX.ObjectGroup_Chattels,
                        20 => ADOrgaRESX.ObjectGroup_Abstract,
                        40 => ADOrgaRESX.ObjectGroup_Cloud,
                        5 => ADOrgaRESX.ObjectGroup_Mobile,
                        _ => " "
                    };

                    var r = exceptionRoleRightsToDeviceGroup.Where(x => x.DeviceGroupID == parent).FirstOrDefault();

                    var cssClass = r != null ? "font-semibold" : "font-medium";

                    // Without a saved row the group shows 3 in medium weight, with one its saved
                    // right in bold; pID is the group's node index, used as parent of its types.
                    var pID = AddNodeTreeData(data, y, (r != null ? r.ObjectRight : 3), null, parent, null, cssClass);

                    var child = treeDeviceTypes.Where(x => x.DeviceGroupID == parent).ToList();

                    foreach (var childValue in child)
                    {
                        // Captions become the localized type name, with the stored name as
                        // fallback, before sorting, so the order follows the shown text.
                        childValue.TypeName = DBLocalizationData.GetValue("DeviceType", "TypeName", childValue.DeviceTypeID, childValue.TypeName);
                    }

                    var orderedChild = child.OrderBy(x => x.TypeName).ToList();

                    if (orderedChild != null && orderedChild.Count > 0)
                    {
                        foreach (var childValue in orderedChild)
                        {
                            var exceptionRight = exceptionRoleRightsToDeviceType.Where(x => x.DeviceTypeID == childValue.DeviceTypeID).FirstOrDefault();

                            var cssClassChild = exceptionRight != null ? "font-semibold" : "font-medium";

                            // A type without a saved row shows 4.
                            AddNodeTreeData(data, childValue?.TypeName ?? "", exceptionRight != null ? exceptionRight.ObjectRight : 4, childValue?.DeviceTypeID, parent, pID, cssClassChild);
                        }
                    }
                };
            }
            else if (returnValue?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, returnValue?.Message);
            }

            return data;
        }
        catch (Exception e)
        {
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(e);
            return new();
        }
    }

    /// <summary>
    /// Appends a node and returns its NodeID, the list count before the add, so IDs run 0, 1, 2 in
    /// insertion order. Example: group 1 with two types gives nodes 0, 1 and 2, the types with
    /// ParentNodeID 0, and group 2 then gets 3.
    /// </summary>
    int AddNodeTreeData(List<DeviceTypeTreeData> data, string caption, int right, int? deviceTypeID = null, int? deviceGroupID = null, int? parentNodeID = null, string cssClass = "font-medium")
    {
        var entry = new DeviceTypeTreeData()
        {
            NodeID = data.Count(),
            ParentNodeID = parentNodeID,
            NodeText = caption,
            DeviceTypeID = deviceTypeID,
            DeviceGroupID = deviceGroupID,
            NodeRight = right,
            CssClass = cssClass
        };
        data.Add(entry);
        return entry.NodeID;
    }

    #endregion

    #region Save-Cancel

    /// <summary>
    /// <para>gibt die Werte aus der Oberfläche an IOMODEL und prüft auf Änderungen</para>
    /// <para>speichert danach ab</para>
    /// </summary>
    /// <returns> im Fehlerfall IsFailed</returns>
    public async Task<TypeOfStoreResult> Store()
    {
        errorMessage = string.Empty;

        // Both lists are checked against their load snapshots, so opening the tab without edits
        // sends nothing and returns NoChanges.
        var deviceGroupHasChange = DataIsChangedHelper.HasPropItemChanged(exceptionRoleRightsToDeviceGroup, exceptionRoleRightsToDeviceGroupOriginal);
        var deviceTypeHasChange = DataIsChangedHelper.HasPropItemChanged(exceptionRoleRightsToDeviceType, exceptionRoleRightsToDeviceTypeOriginal);

        if (!deviceGroupHasChange && !deviceTypeHasChange)
            return TypeOfStoreResult.NoChanges;

        var client = await apiHttpClient.GetAuthenticatedClient();

        if (deviceGroupHasChange)
        {
            // Every row is stamped with the detail's PKID before sending, overwriting the
            // userRoleID the handlers set on new rows.
            foreach (var deviceGroupIOModel in exceptionRoleRightsToDeviceGroup)
                deviceGroupIOModel.UserRoleID = Convert.ToInt32(DetailDataInfo?.PKID);

            // The whole group list is sent, not only the changed rows.
            var response = client.PutAsJsonAsync("UserRoleToDeviceGroup", exceptionRoleRightsToDeviceGroup);
            var returnValue = await apiHttpClient.GetFromJsonAsync<JsonResponse?>(response);

            if (returnValue?.IsSuccess == true)
            {
                // Success returns at once only when no type rows changed; otherwise the type
                // request decides the result.
                if (!deviceTypeHasChange)
                    return TypeOfStoreResult.IsSaved;
            }
            else if (returnValue?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);

                return TypeOfStoreResult.IsFailed;
            }
            else
            {
                await PopupMessageBox.ShowError(response, returnValue?.Message);

                return TypeOfStoreResult.IsFailed;
            }
        }
        if (deviceTypeHasChange)
        {
            foreach (var deviceTypeIOModel in exceptionRoleRightsToDeviceType)
                deviceTypeIOModel.UserRoleID = Convert.ToInt32(DetailDataInfo?.PKID);

            // The whole type list is sent; its answer alone decides the returned result.
            var response = client.PutAsJsonAsync("UserRoleToDeviceType", exceptionRoleRightsToDeviceType);
            var returnValue = await apiHttpClient.GetFromJsonAsync<JsonResponse?>(response);

            if (returnValue?.IsSuccess == true)
            {
                return TypeOfStoreResult.IsSaved;
            }
            else if (returnValue?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);

                return TypeOfStoreResult.IsFailed;
            }
            else
            {
                await PopupMessageBox.ShowError(response, returnValue?.Message);

                return TypeOfStoreResult.IsFailed;
            }
        }

        return TypeOfStoreResult.IsFailed;
    }

    [CascadingParameter]
    private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    /// <summary>
    /// gibt zurück, ob die Form geschlossen werden darf
    /// </summary>
    public async Task<TypeOfCancelResult> Cancel()
    {
        // Since the handlers write NodeRight and CssClass into the tree nodes, right edits show up
        // here as differences from the snapshot; the cascading component decides whether the form
        // may close.
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(TreeListData, TreeListDataOriginal);
    }

    public Task CheckRights()
    {
        // Right 13 in the cascaded list grants both editing and reading; without a list both flags
        // keep their current values.
        if (((IFormDetail)this).RightsList == null)
            return Task.CompletedTask;

        ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(13);
        ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(13);

        return Task.CompletedTask;
    }
    #endregion
}
