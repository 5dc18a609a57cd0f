/*
 * Sets up the user role list grid. It loads rows from "UserRole/GetFullInfoList", shows four
 * columns and uses DetailUserRole as the edit form with the popup CSS class "userRolePopup".
 * Deleting sends a request to "UserRole" keyed by UserRoleID. Roles flagged as system roles cannot
 * be deleted.
 */
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.Orga.List
{
    public partial class ListUserRole
    {
        private GridSetting gridSetting;
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // Exceptions thrown while building the setting are logged and swallowed, so
                // initialization still completes.
                await Task.Run(() =>
                 {
                     // As in the user list, NewButtonRight = { 13 } adds to the existing list.
                     // Creating and deleting both use right 13.
                     gridSetting = new()
                     {
                         Name = "ListUserRole",
                         Caption = Resources.ADOrgaRESX.Roles,
                         GridUISettingID = 604,
                         RequestUri = $"UserRole/GetFullInfoList",
                         OnCreateColumnSetting = CreateColumnSetting,
                         FormDetailSet = CreateFormTemplateSetting(),
                         OpenTreeBtn = false,
                         NewButtonRight = { 13 },
                         DeleteButtonRight = 13,
                         PopupEditFormCssClass="userRolePopup",

                     };
                     //Ab hier können weitere Einstellungen gemacht werden - 
                     //z.B welche Spalten standardmäßig angezeigt werden etc. welche TreeView angezeigt wird
                 });
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // Runs when the grid calls back through OnCreateColumnSetting. It receives the loaded
            // rows and their type codes and adds the name, description, company code and tree node
            // group columns.
            GridColumnSettingList gridColumnSettings = new(lstgridData, dicColumnTypeCode);

            gridColumnSettings.Add("UserRoleName", Resources.ADOrgaRESX.Name, true, null, "150px");
            gridColumnSettings.Add("Description", Resources.ADOrgaRESX.Description, true, null, "150px");
            gridColumnSettings.Add("AvailableCompanyCodeCodes", Resources.ADOrgaRESX.AvailableCompanyCodeCodes, true, null, "150px");
            gridColumnSettings.Add("AvailableTreeNodeGroupNames", Resources.ADOrgaRESX.AvailableTreeNodeGroupNames, true, null, "150px");

            return gridColumnSettings.LstGridColumnSetting;
        }

        private FormDetailSetting CreateFormTemplateSetting()
        {
            // IsDeletedAllowed decides, row by row, whether delete is offered.
            FormDetailSetting form = new()
            {
                RequestDeleteUri = $"UserRole",
                PKName = "UserRoleID",
                FormDetailType = typeof(Detail.DetailUserRole),
                FormDetailCaptionNew = Resources.ADOrgaRESX.New_UserRole,
                FormDetailCaptionEdit = Resources.ADOrgaRESX.Edit_UserRole,
                IsDeletedAllowed = this.IsDeleteAllowed,
            };

            return form;
        }

        private bool IsDeleteAllowed(object dataitem)
        {
            // Anything other than a string-keyed dictionary, or a row without "IsSystem", is
            // treated as deletable.
            if(dataitem is System.Collections.Generic.IDictionary<string,object> obj)
            {
                if (obj != null && obj.ContainsKey("IsSystem"))
                {
                    var value = obj["IsSystem"];
                    // Convert.ToBoolean accepts bool, numbers and "True"/"False" strings. For
                    // example, IsSystem = 1 blocks deletion and 0 allows it, while a string such
                    // as "yes" makes Convert.ToBoolean throw a FormatException.
                    if (value != null && Convert.ToBoolean(value))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
