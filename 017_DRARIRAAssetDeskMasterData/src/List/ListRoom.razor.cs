/*
 * Sets up a grid page that lists rooms. On initialization it builds a GridSetting that points the
 * grid at the room full-info endpoint. The setting also carries callbacks for columns, summaries
 * and localization, and a detail-form setting for new, edit and delete. Each callback receives the
 * loaded rows as a list of string-keyed dictionaries, and the localization callback fills room
 * type names from the RoomType table. Exceptions during setup and localization are caught and
 * logged to file, so none reach the page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.MasterData.Logging;


namespace DRARIRA.AssetDesk.MasterData.List
{
    public partial class ListRoom : ComponentBase
    {
        /// <summary>
        /// Stays null until the Task.Run delegate in OnInitializedAsync finishes, and stays null if
        /// building the setting throws, because the exception is only logged.
        /// </summary>
        private GridSetting gridSetting;
        protected async override Task OnInitializedAsync()
        {
            try
            {
                await Task.Run(() =>
                {
                    // The same CreateTotalSummarySetting callback serves both group and total
                    // summaries, so group rows and the footer show the same Space sum.
                    // NewButtonRight uses collection-initializer syntax, so 48 is added to the
                    // collection the property already holds rather than replacing it.
                    // CreateFormTemplateSetting runs right here, not later.
                    gridSetting = new GridSetting()
                    {
                        Name = "ListRoom",
                        Caption = ADMasterDataRESX.Title_ListRoom,
                        GridUISettingID = 404,
                        RequestUri = @"Room/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OnCreateGroupSummarySetting = CreateTotalSummarySetting,
                        OnCreateTotalSummarySetting = CreateTotalSummarySetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtnCaption = ADMasterDataRESX.CaptionBranchToGroup,
                        NewButtonRight = { 48 },
                        DeleteButtonRight = 49,
                        OnAddLocalizationInJsonList = AddLocalizationInJsonList,
                    };
                });
            }
            catch (System.Exception ex)
            {
                LogToFileAssetDeskMasterData.LOGFILE._LogToFile(ex);
            }
        }
        /// <summary>
        /// Changes the rows in lstDataJson in place through DBLocalizationData. Unlike
        /// OnInitializedAsync, this method logs failures through the contract module's logger.
        /// </summary>
        private async Task AddLocalizationInJsonList(List<Dictionary<string, object>> lstDataJson)
        {
            try
            {
                // Rows are matched to RoomType records by RoomTypeID, and the row key
                // RoomType_Name is paired with the table property TypeName because the two names
                // differ.
                var localizationDataSetting = new LocalizationDataSetting()
                {
                    TableName = "RoomType",
                    PropNamePKID = "RoomTypeID",
                    LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>()
                    {
                        new KeyValuePair<string, string>("RoomType_Name", "TypeName"),
                    }
                };

                await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationDataSetting);
            }
            catch (System.Exception ex)
            {
                DRARIRA.AssetDesk.Contract.Logging.LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            var res = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            // Columns are added in this order, from location down to room details.
            res.Add("Location", ADMasterDataRESX.Location);
            res.Add("Building", ADMasterDataRESX.Building);
            res.Add("Floor", ADMasterDataRESX.Floor);
            res.Add("RoomType_Name", ADMasterDataRESX.RoomType);
            res.Add("RoomName", ADMasterDataRESX.Room);
            res.Add("Description", ADMasterDataRESX.Description);
            res.Add("Width", ADMasterDataRESX.Width);
            res.Add("Length", ADMasterDataRESX.Length);
            res.Add("Height", ADMasterDataRESX.Height);

            res.Add("NrOfPower", ADMasterDataRESX.NoOfPower);
            res.Add("NrOfNetwork", ADMasterDataRESX.NoOfNetwork);
            res.Add("NrOfTelephone", ADMasterDataRESX.NoOfTelephone);

            res.Add("Space", ADMasterDataRESX.Space, false);
            res.Add("LastUpdate", ADMasterDataRESX.UpdatedAt, false);

            // User-defined fields are appended after the fixed columns only when the argument is
            // that exact list type; any other object is ignored without error.
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)
            {
                res.AddUserDefInfoFields((List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel, false);
            }

            return res.LstGridColumnSetting;
        }

        private List<GridSummarySetting> CreateTotalSummarySetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null)
        {
            var res = new GridSummarySettingList(lstgridData, dicColumnTypeCode);


            // Space is the only summarized column, and it is summed.
            res.Add("Space", summaryType: DevExpress.Blazor.GridSummaryItemType.Sum, isLastSumary: true);


            return res.LstGridSummarySetting;
        }


        /// <summary>
        /// Always returns a new instance even though the return type is nullable. DetailRoom is the
        /// form type, RoomID is the key name, and Room is the delete request path.
        /// </summary>
        private FormDetailSetting? CreateFormTemplateSetting()
        {
            var res = new FormDetailSetting()
            {
                RequestDeleteUri = "Room",
                PKName = "RoomID",
                FormDetailType = typeof(DRARIRA.AssetDesk.MasterData.Detail.DetailRoom),
                FormDetailCaptionNew = ADMasterDataRESX.New_Room,
                FormDetailCaptionEdit = ADMasterDataRESX.Edit_Room
            };

            return res;
        }

    }
}
