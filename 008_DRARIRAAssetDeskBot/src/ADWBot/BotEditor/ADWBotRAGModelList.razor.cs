/*
 * Blazor component that lists RAG model records in a grid. On initialization it builds one
 * GridSetting holding the caption, endpoint name, button rights, a column-building callback and
 * the create/edit form settings. The render method outputs the grid component only once that
 * setting exists. The grid is typed on ADW_BotRAGModelIOModel, and ADWBotRAGModelDetail is named
 * as the form for new and edited rows.
 */
namespace DRARIRA.AssetDesk.Bot.ADWBot.BotEditor
{
    using DRARIRA.AssetDesk.Bot.Keys;
    using DRARIRA.AssetDesk.Bot.Logging;
    using DRARIRA.AssetDesk.Controls;
    using DRARIRA.AssetDesk.Controls.Controllers;
    using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
    using DRARIRA.AssetDesk.API.BLL.IOModels;
    using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
    using DRARIRA.AssetDesk.Controls.Services;
    using DRARIRA.Controls.Classes;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.JSInterop;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    public class ADWBotRAGModelList : ComponentBase
    {
        /// <summary>
        /// Stays null until initialization finishes, and stays null for good if building it throws,
        /// so nothing is rendered in either case.
        /// </summary>
        private GridSetting _gridSetting;

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                // The setting is assigned inside the awaited task, so it is complete before the
                // first render that follows initialization.
                await Task.Run(() =>
                {
                    // The same endpoint name serves both loading rows and deletes, and
                    // NewButtonRight uses a collection initializer, so 40 is added to the
                    // collection the object already holds.
                    _gridSetting = new GridSetting()
                    {
                        Name = "BotRAGModelList",
                        Caption = Bot.Resources.ADBotRESX.Title_RAGModelList,
                        GridUISettingID = (int)BotEditorRenderStyle.RAGModelEditor,
                        RequestUri = "ADW_BotRAGModel",
                        OnCreateColumnSetting = this.CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = false,
                        NewButtonRight = { 40 },
                        DeleteButtonRight = 41,
                    };
                });
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, leaving the page empty instead of
                // failing.
                LogToFileAssetDeskBot.LOGFILE._LogToFile(ex);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (_gridSetting != null)
            {
                // Blazor's diff relies on the fixed sequence numbers 0 and 1 staying the same on
                // every render.
                builder.OpenComponent<DRARIRADxReportGridTValue<ADW_BotRAGModelIOModel>>(0);
                builder.AddComponentParameter(1, "GridSet", _gridSetting);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// The grid data and type map are passed straight to the list helper, and columns are added
        /// in display order.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList gridColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            // Định nghĩa các cột và đưa vào list
            gridColumnSettingList.Add("VersionName", "Version");
            // The blob and parameter columns are defined at 150px but hidden by default.
            gridColumnSettingList.Add("ModelBlob", "Model Blob", width: "150px", isVisible: false);
            gridColumnSettingList.Add("SchemaBlob", "Schema Blob", width: "150px", isVisible: false);
            gridColumnSettingList.Add("ModelParameters", "Parameter", width: "150px", isVisible: false);
            gridColumnSettingList.Add("DateCreated", "Date created");
            gridColumnSettingList.Add("IsActive", "Active");

            return gridColumnSettingList.LstGridColumnSetting;
        }

        /// <summary>
        /// The primary-key name is what links a selected grid row to the detail form and to the
        /// delete request.
        /// </summary>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Khởi tạo đối tượng FormDetailSetting

            FormDetailSetting newFormDetailSetting = new FormDetailSetting()
            {
                RequestDeleteUri = "ADW_BotRAGModel",
                PKName = "ADW_BotRAGModelID",

                // Điền các trường tùy chỉnh vào đây
                FormDetailType = typeof(ADWBotRAGModelDetail),

                // Nếu muốn tự custom Caption thì điền
                FormDetailCaptionNew = Bot.Resources.ADBotRESX.New_Response,
                FormDetailCaptionEdit = Bot.Resources.ADBotRESX.Edit_Response,
            };
            return newFormDetailSetting;
        }
    }
}
