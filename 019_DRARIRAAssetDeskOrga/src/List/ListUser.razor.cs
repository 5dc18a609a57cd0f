/*
 * Sets up the user list grid. It loads rows from "UserAdmin/GetFullInfoList", builds the columns
 * through a callback, and uses DetailUser as the edit form, with delete keyed on UserAdminID. A
 * toolbar button opens the Active Directory popup and then reloads the grid. All settings are
 * built once in OnInitializedAsync and stored in gridSetting. A per-row check stops the
 * "Administrator" user from being deleted.
 */
using DRARIRA.AssetDesk.Orga.Logging;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.Orga.List
{
    public partial class ListUser
    {
        /// <summary>
        /// Stays null until OnInitializedAsync has run. It is also left null if building the
        /// settings throws before the assignment.
        /// </summary>
        private GridSetting gridSetting;
        /// <summary>
        /// Reference to the Active Directory popup. While it is null,
        /// OpenDetailUserFromActiveDirectory does nothing.
        /// </summary>
        private Detail.DetailUserFromActiveDirectory detailUserFromActiveDirectory_PopUp;
        /// <summary>
        /// Grid whose data is reloaded after the popup. The reload is skipped while this is null.
        /// </summary>
        DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // Any exception here is only logged and not rethrown, so the component still
                // initializes. Depending on where the exception happens, the setting may be
                // missing or may have no toolbar.
                await Task.Run(() =>
                 {
                     // NewButtonRight = { 13 } is a collection initializer: it adds 13 to the list
                     // the property already holds rather than replacing that list.
                     gridSetting = new()
                     {
                         Name = "ListUser",
                         Caption = Resources.ADOrgaRESX.Title_ListUser,
                         GridUISettingID = 605,
                         RequestUri = $"UserAdmin/GetFullInfoList",
                         OnCreateColumnSetting = CreateColumnSetting,
                         FormDetailSet = CreateFormTemplateSetting(),
                         OpenTreeBtn = false,
                         NewButtonRight = { 13 },
                         DeleteButtonRight = 13,
                     };

                     //Ab hier können weitere Einstellungen gemacht werden  
                     gridSetting.ToolbarSet = new()
                     {
                         Items = new()
                         {
                            new()
                            {
                                Text = Resources.ADOrgaRESX.CaptionFromActiveDirectory,
                                BeginGroup = true,
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async (e) => {
                                    await this.OpenDetailUserFromActiveDirectory();
                                }),
                            }
                         }
                     };

                 }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // Called back by the grid through OnCreateColumnSetting with the loaded rows and their
            // column type codes. Each Add gives a data field name, a caption and a width of 150px.
            GridColumnSettingList gridColumnSettings = new(lstgridData, dicColumnTypeCode);

            gridColumnSettings.Add("UserName", Resources.ADOrgaRESX.Name, true, null, "150px");
            gridColumnSettings.Add("IsConnectedToAD", "AD", true, null, "150px");
            gridColumnSettings.Add("Employee", Resources.ADOrgaRESX.Employee, true, null, "150px");
            gridColumnSettings.Add("UserFullName", Resources.ADOrgaRESX.CompleteName, true, null, "150px");
            gridColumnSettings.Add("ADUser", Resources.ADOrgaRESX.ADUser, true, null, "150px");
            gridColumnSettings.Add("AvailableUserRoleRoleNames", Resources.ADOrgaRESX.Roles, true, null, "150px");
            gridColumnSettings.Add("Description", Resources.ADOrgaRESX.Description, true, null, "150px");
            gridColumnSettings.Add("AvailableCompanyCodeCodes", Resources.ADOrgaRESX.AvailableCompanyCodeCodes, true, null, "150px");

            return gridColumnSettings.LstGridColumnSetting;
        }

        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Every row's delete check goes through the IsDeletedAllowed delegate. Deleting sends
            // a request to "UserAdmin" using the row's UserAdminID.
            FormDetailSetting form = new()
            {
                RequestDeleteUri = $"UserAdmin",
                PKName = "UserAdminID",
                FormDetailType = typeof(Detail.DetailUser),
                FormDetailCaptionNew = Resources.ADOrgaRESX.New_User,
                FormDetailCaptionEdit = Resources.ADOrgaRESX.Edit_User,
                IsDeletedAllowed = this.IsDeleteAllowed,
            };

            return form;
        }
        /// <summary>
        /// A row can be deleted unless it is a string-keyed dictionary whose "UserName" value is
        /// exactly "Administrator". The comparison is case-sensitive, so "Administrator" gives
        /// false, while "administrator", a missing key or a null value gives true.
        /// </summary>
        private bool IsDeleteAllowed(object dataitem)
        {
            if (dataitem is System.Collections.Generic.IDictionary<string, object> obj)
            {
                if (obj != null && obj.ContainsKey("UserName"))
                {
                    var value = obj["UserName"];
                    if (value?.ToString() == "Administrator")
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private async Task OpenDetailUserFromActiveDirectory()
        {
            // The popup is awaited before the reload, so the grid is refreshed only after
            // ShowPopup has completed.
            if (detailUserFromActiveDirectory_PopUp != null)
            {
                await this.detailUserFromActiveDirectory_PopUp.ShowPopup();

                if (DRARIRAReportGrid != null)
                {
                    // Nach dem Schließen des Popups laden wir die Daten neu
                    await DRARIRAReportGrid.LoadDataFromAPI(false, false);
                }
            }
        }
    }
}
