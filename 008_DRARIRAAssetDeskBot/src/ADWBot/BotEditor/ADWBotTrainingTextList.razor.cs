/*
 * Sets up an editable grid of bot training texts and a way to start training from it. At
 * initialization a GridSetting is built for the "ADW_BotTextAndVector" endpoint, with column
 * definitions from a callback, a detail form for creating and editing rows, and one toolbar
 * button. That button runs StartTraining, which loads merged texts through BotRAG, trains on them
 * with the cascaded popup box, and shows a success toast only when training reports success. Both
 * PopupMessageBox and the toast callback are cascading parameters supplied by an enclosing
 * component.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Bot.Helper;
using DRARIRA.AssetDesk.Bot.Keys;
using DRARIRA.AssetDesk.Bot.Logging;
using DRARIRA.AssetDesk.Bot.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Bot.ADWBot.BotEditor
{
    /// <summary>
    /// Zeigt das Text-Lern-Editor im Grid
    /// </summary>
    public partial class ADWBotTrainingTextList
    {
        //------------------------------------------------------------FIELDS--------------------------------------------------------------
        #region private Felder

        private GridSetting _gridSetting;

        /// <summary>
        /// Cascaded from an enclosing component and passed unchanged to TrainAndTransformAsync in
        /// StartTraining.
        /// </summary>
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        #endregion private Felder

        //------------------------------------------------------------Initialization--------------------------------------------------------------
        #region private Initialization

        /// <inheritdoc/>
        protected override async Task OnInitializedAsync()
        {
            // Any exception while building the settings is logged to file and swallowed, so
            // _gridSetting can stay unset, or be set without its toolbar if the failure comes
            // after the assignment below.
            try
            {
                // The setup runs on a thread-pool task; awaiting it rethrows any exception inside
                // the lambda, so the catch below still sees it.
                await Task.Run(() =>
                {
                    GridSetting gc = new GridSetting
                    {
                        Name = "BotTrainingTextList",
                        Caption = ADBotRESX.Title_TrainingTextList,
                        GridUISettingID = (int)BotEditorRenderStyle.TrainigTextsEditor,
                        RequestUri = "ADW_BotTextAndVector",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = false,
                        DeleteButtonRight = 41
                    };
                    gc.NewButtonRight.Add(40);
                    // Assigned before the toolbar is attached, so ToolbarSet is written onto the
                    // same object the component keeps.
                    _gridSetting = gc;

                    // Button im Toolbar, der nach dem Training die Fertigmeldung anzeigt
                    _gridSetting.ToolbarSet = new ToolbarSetting
                    {
                        Items = new List<ToolbarItemSetting>
                        {
                            new ToolbarItemSetting
                            {
                                Text = "Bot mit aktiven Texten trainieren",
                                AutoEnableBySelectionChanged = false,
                                BeginGroup = true,
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async (ToolbarItemClickEventArgs e) =>
                                {
                                    // StartTraining has no try/catch of its own, so any exception
                                    // it throws passes to the button's click handling rather than
                                    // to the logger above.
                                    await StartTraining();
                                })
                            }
                        }
                    };
                });
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskBot.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// The grid calls this with its loaded row data and optional column type codes; the third
        /// parameter is never read. Each column gets a field name, a caption, a flag, null and a
        /// 150px width, and only the ID and DateAdded columns pass false for the flag.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstGridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);


            lstGridColumnSetting.Add("ADW_BotTextAndVectorID", "ID", false, null, "150px");
            lstGridColumnSetting.Add("Purpose", "Zweck / Intent", true, null, "150px");
            lstGridColumnSetting.Add("TextContent", "Lerntext", true, null, "150px");
            lstGridColumnSetting.Add("DateAdded", "Hinzugefügt am", false, null, "150px");
            lstGridColumnSetting.Add("IsActive", "Aktiv", true, null, "150px");
            return lstGridColumnSetting.LstGridColumnSetting;
        }

        /// <summary>
        /// Deletes go to the same endpoint as the grid's requests, and rows are identified by the
        /// same ID field as the first grid column.
        /// </summary>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            var fs = new FormDetailSetting
            {
                RequestDeleteUri = "ADW_BotTextAndVector",
                PKName = "ADW_BotTextAndVectorID",
                FormDetailType = typeof(ADWBotTrainingTextDetail),
                FormDetailCaptionNew = ADBotRESX.New_Response,
                FormDetailCaptionEdit = ADBotRESX.Edit_Response
            };

            return fs;
        }
        #endregion private Initialization

        /// <summary>
        /// Callback for showing toast notifications, supplied by an enclosing component.
        /// </summary>
        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> _showToastNotification { get; set; }

        /// <summary>
        /// Texts are loaded before training because the merged list is the training input; a false
        /// result ends the method silently, with no toast.
        /// </summary>
        private async Task StartTraining()
        {
            // Training: Text+Vector mit PopupMessageBox
            var botRAG = new BotRAG(apiHttpClient);
            var mergedTexts = await botRAG.LoadMergedTextsFromDBAsync();
            bool success = 
                await botRAG.TrainAndTransformAsync(PopupMessageBox, mergedTexts, true);
            if (success)
            {
                await _showToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                {
                    RenderStyle = ToastRenderStyle.Success,
                    Text = "Training erfolgreich, neue Modellversion aktiv. "             
                });
            }
        }
    }
}
