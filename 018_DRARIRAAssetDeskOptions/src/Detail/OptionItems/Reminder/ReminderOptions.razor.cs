/*
 * Lets a user view and switch the reminder email option, and lists the reminder email settings for
 * each type in a configurable grid. On each parameter set, the flag "IsReminderEmailActive" is
 * read through ADManagerSetClassic, copied into a snapshot, and the grid setting is rebuilt so
 * that its edit button follows the flag. Edit, Cancel and Save change IsReadOnly; Save calls Store
 * only when the flag differs from the snapshot. Store writes the flag, persists it through
 * StoreToDBAsync and turns that call's result into both the read-only state and the returned
 * TypeOfStoreResult. Grid rows get default subject and content text when theirs are empty.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Options.Logging;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.Options.Resources;
using DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder.Resources;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder
{
    public partial class ReminderOptions : ComponentBase
    {
        [Parameter]
        public FormDetailBaseData DetailBaseData { get; set; } = null!;

        [Inject]
        private NavigationManager Navigation { get; set; } = null!;
        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = null!;

        [Inject]
        private HttpClient httpClient { get; set; } = null!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Current state of the toggle; SetGridSetting reads it for the edit button and Store
        /// writes it.
        /// </summary>
        private bool _enableEmailTransmission;
        /// <summary>
        /// Snapshot taken at load and after a successful save; Save_Click and Store compare against
        /// it to decide whether anything needs writing.
        /// </summary>
        private bool _enableEmailTransmission_originalVal;
        private GridSetting gridSetting = null!;

        /// <summary>
        /// Starts locked. Edit_Click unlocks it, Cancel_Click locks it again, and Store sets it
        /// from the result of StoreToDBAsync, so a failed store leaves the form editable.
        /// </summary>
        private bool IsReadOnly = true;

        /// <summary>
        /// Also runs from Cancel_Click. It reloads the flag, resets the snapshot to it and rebuilds
        /// the grid, so a toggle that was not stored is discarded.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            this._enableEmailTransmission = await this.ADManagerSetClassic.GetValueBool("IsReminderEmailActive", false);
            this._enableEmailTransmission_originalVal = this._enableEmailTransmission;
            await this.SetGridSetting();
        }

        /// <summary>
        /// Replaces gridSetting with a new instance on each call rather than changing it, so
        /// EditButtonVisible takes the current flag. For example, after the user switches the flag
        /// off, the grid loses its edit button before anything is saved.
        /// </summary>
        protected async Task SetGridSetting()
        {
            await Task.Run(() => {
                this.gridSetting = new GridSetting()
                {
                    Name = "ListApplicationEmailRemindSetting",
                    Caption = ADReminderRESX.TypeOfReminder,
                    GridUISettingID = 902,
                    RequestUri = "ADMRemindEmailSettings",
                    OnCreateColumnSetting = CreateColumnSetting,
                    OnAddLocalizationInTypedList = AddLocalizationInTypedList,
                    FormDetailSet = CreateFormTemplateSetting(),
                    OpenTreeBtn = false,
                    NewButtonVisible = false,
                    EditButtonVisible = this._enableEmailTransmission,
                    DeleteButtonVisible = false,
                    DxGridDivClass = "justify-start",
                    FilterMenuButtonDisplayModeGrid = DevExpress.Blazor.GridFilterMenuButtonDisplayMode.Always,
                    ShowGroupPanel = false,
                    ShowSearchBox = false,
                    PageSizeSelectorVisible = false,
                    AllowPrintAndExport = false
                };
            });
        }

        /// <summary>
        /// Builds the grid's column list from the loaded rows and their type codes. The reminder
        /// type and subtype names are both sorted ascending, and the subtype column is the only one
        /// given groupIndex 1; all others get 0.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null!, object lstUserDefInfosSettingIOModel = null!)
        {
            var gridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            gridColumnSetting.Add(nameof(ADMRemindEmailSettingsIOModel.IsActive), ADReminderRESX.IsActive,
                true, width: "250", groupIndex: 0);
            gridColumnSetting.Add(nameof(ADMRemindEmailSettingsIOModel.ReminderTypeName), ADReminderRESX.ReminderType,
                true, width: "150", sortOrder: DevExpress.Blazor.GridColumnSortOrder.Ascending, groupIndex: 0);
            gridColumnSetting.Add(nameof(ADMRemindEmailSettingsIOModel.ReminderSubTypeName), ADReminderRESX.ReminderSubType,
                true, width: "150", sortOrder: DevExpress.Blazor.GridColumnSortOrder.Ascending, groupIndex: 1);
            gridColumnSetting.Add(nameof(ADMRemindEmailSettingsIOModel.EmailAddress), ADReminderRESX.EmailAddress,
                true, width: "250", groupIndex: 0);
            gridColumnSetting.Add(nameof(ADMRemindEmailSettingsIOModel.EmailSubject), ADReminderRESX.EmailSubject,
                true, width: "250", groupIndex: 0);
            gridColumnSetting.Add(nameof(ADMRemindEmailSettingsIOModel.EmailContent), ADReminderRESX.EmailContent,
                true, width: "250", groupIndex: 0);

            return gridColumnSetting.LstGridColumnSetting;
        }

        /// <summary>
        /// Describes the edit form for each row: rows are keyed by ADMRemindEmailSettingsID and
        /// opened in ReminderOptionDetail. The delete URI matches the grid's request URI, although
        /// the grid hides its delete button.
        /// </summary>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            FormDetailSetting formDetailSetting = new FormDetailSetting()
            {
                RequestDeleteUri = "ADMRemindEmailSettings",
                PKName = nameof(ADMRemindEmailSettingsIOModel.ADMRemindEmailSettingsID),
                FormDetailType = typeof(ReminderOptionDetail),
                FormDetailCaptionEdit = ADReminderRESX.EditEmailSettings
            };

            return formDetailSetting;
        }

        /// <summary>
        /// Called by the grid with the loaded rows. A null list does nothing, and items that are
        /// not ADMRemindEmailSettingsIOModel are skipped. A row whose subject or content is null or
        /// empty gets the default text for its reminder type and subtype, with a missing subtype
        /// treated as 0. Rows are changed in place, so existing non-empty text is kept. Any
        /// exception is logged to file and not rethrown.
        /// </summary>
        private async Task AddLocalizationInTypedList(IList<object> lstData)
        {
            try
            {
                await Task.Run(() =>
                {
                    List<ADMRemindEmailSettingsIOModel>? lstADMRemindEmailSettingsIOModel = lstData?.OfType<ADMRemindEmailSettingsIOModel>().ToList();

                    if (lstADMRemindEmailSettingsIOModel != null)
                    {
                        foreach (ADMRemindEmailSettingsIOModel aDRemindEmailSettingsIOModel in lstADMRemindEmailSettingsIOModel)
                        {
                            if (string.IsNullOrEmpty(aDRemindEmailSettingsIOModel.EmailSubject))
                            {
                                aDRemindEmailSettingsIOModel.EmailSubject = ReminderEmailDefaultTextHelper.GetDefaultEmailSubject(aDRemindEmailSettingsIOModel.ReminderType, aDRemindEmailSettingsIOModel.ReminderSubType ?? 0);
                            }

                            if (string.IsNullOrEmpty(aDRemindEmailSettingsIOModel.EmailContent)) 
                            {
                                aDRemindEmailSettingsIOModel.EmailContent = ReminderEmailDefaultTextHelper.GetDefaultEmailContent(aDRemindEmailSettingsIOModel.ReminderType, aDRemindEmailSettingsIOModel.ReminderSubType ?? 0);
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOptions.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Only changes the local state and rebuilds the grid; nothing is written until Save.
        /// </summary>
        private async Task OnCheckChanged_EnableEmail(bool value)
        {
            this._enableEmailTransmission = value;
            await this.SetGridSetting();
        }

        /// <summary>
        /// Clears the changed values held by ADManagerSetClassic before unlocking the form.
        /// </summary>
        private void Edit_Click()
        {
            this.ADManagerSetClassic.ResetChangedValues();
            this.IsReadOnly = false;
        }

        /// <summary>
        /// Relocks the form and reloads the stored flag, which discards the toggle and rebuilds the
        /// grid.
        /// </summary>
        private async Task Cancel_Click()
        {
            this.IsReadOnly = true;
            await this.OnParametersSetAsync();
        }

        /// <summary>
        /// When nothing differs from the snapshot, Save only relocks the form. When the flag has
        /// changed, Store sets IsReadOnly itself: true on success and false on failure. After a
        /// failure the snapshot keeps its old value, so a retry writes the flag again.
        /// </summary>
        private async Task Save_Click()
        {
            if (this._enableEmailTransmission_originalVal != this._enableEmailTransmission)
            {
                var dbStoreResult = await this.Store();

                if (TypeOfStoreResult.OK == dbStoreResult)
                {
                    // Store has already shown the saved toast. After a successful store the
                    // snapshot matches the current value, so a second Save without a new toggle
                    // writes nothing.
                    this._enableEmailTransmission_originalVal = this._enableEmailTransmission;
                }
            }
            else
            {
                this.IsReadOnly = true; 
            }
        }

        /// <summary>
        /// Writes the flag to ADManagerSetClassic only when it differs from the snapshot, but
        /// always calls StoreToDBAsync. The boolean result doubles as the read-only state: true
        /// locks the form, shows the saved toast and returns OK, while false keeps the form
        /// editable and returns None. The snapshot is not updated here; Save_Click updates it on
        /// OK.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (this._enableEmailTransmission != this._enableEmailTransmission_originalVal)
            {
                this.ADManagerSetClassic.SetValue("IsReminderEmailActive", this._enableEmailTransmission);
            }

            this.IsReadOnly = await this.ADManagerSetClassic.StoreToDBAsync();

            if (this.IsReadOnly)
            {
                await this.ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                {
                    ShowSavedDataSuccess = true
                });
            }

            return this.IsReadOnly ? TypeOfStoreResult.OK : TypeOfStoreResult.None;
        }
    }
}
