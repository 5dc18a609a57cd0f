/*
 * A Blazor popup that shows a change-history grid for one referenced item. ShowPopup resets the
 * popup state, builds the grid's filter settings, opens the popup and then waits on a
 * TaskCompletionSource that PopupClosed completes with null, so the caller's await ends only when
 * the popup closes. While it is open, the checkboxes change the filter state, and the search
 * button writes that state into the filter and reloads the grid. The grid calls back into
 * CreateColumnSetting and AddLocalizationInJsonList to get its columns and display texts.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Localization;
using System.Globalization;
using System.Resources;
using DRARIRA.AssetDesk.API.BLL.Public;

namespace DRARIRA.AssetDesk.Controls.ReportsHistory;

public partial class Report_History_PopUp
{
    [Inject]
    private DictionaryHelper DBDictionary { get; set; }

    [Inject]
    LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    [Inject]
    private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }


    private string Title { get; set; }

    private DevExpress.Blazor.DxPopup HistoryPopup { get; set; }



    GridSetting gridSetting;

    private long? RefID { get; set; }
    private string RefName { get; set; }


    private DateTime? DateFromDefault { get; set; }
    private DateTime? DateFrom { get; set; }
    private DateTime DateToDefault { get; set; } = DateTime.Now;
    private DateTime DateTo { get; set; } = DateTime.Now;
    private bool ShowAllEntries_NoDateFilter = false;

    private string captionShowAllEntries_All = ADControlsRESX.HistoryPopup_AllAssets;
    private bool ShowAllEntries_All = false;



    /// <summary>
    /// ShowPopup replaces this on each call, because a completed task stays completed and a second
    /// opening would otherwise return at once.
    /// </summary>
    private TaskCompletionSource<string> _taskCompletionSource = new();




    /// <summary>
    /// Wraps the writer's single history type in a one-element list and forwards its RefID and
    /// RefName.
    /// </summary>
    public async Task<string> ShowPopup(UserChangeHistoryWriter userChangeHistoryWriter)
    {
        return await ShowPopup(userChangeHistoryWriter.RefID,
            new() { userChangeHistoryWriter.UserChangeHistoryType },
            userChangeHistoryWriter.RefName);
    }

    /// <summary>
    /// Call of Popup Report History. 
    /// As parameter need Asset ID or Contract ID and list of reports as well
    /// </summary>
    /// <param name="refId"></param>
    /// <param name="lstUserChangeHistoryType"></param>
    public async Task<string> ShowPopup(long? refId,
        List<TypeOfUserChangeHistory> lstUserChangeHistoryType,
        string refName = null)
    {
        RefID = refId;
        RefName = refName;
        // Both checkboxes are cleared on every opening, so a previous session's state does not
        // carry over.
        ShowAllEntries_NoDateFilter = false;
        ShowAllEntries_All = false;
        // The caption switches to the contracts text only when the requested types include
        // All_Contracts.
        if (lstUserChangeHistoryType.Contains(TypeOfUserChangeHistory.All_Contracts))
        {
            captionShowAllEntries_All = ADControlsRESX.HistoryPopup_AllContracts;
        }
        SetTitle();
        StateHasChanged();

        // This sets a one-month window ending now. For example, opening on 31 March gives a start
        // on the last day of February, because AddMonths clamps to the month's length.
        DateFromDefault = DateTime.Now.AddMonths(-1);
        DateToDefault = DateTime.Now;
        DateFrom = DateTime.Now.AddMonths(-1);
        DateTo = DateTime.Now;
        _taskCompletionSource = new();


        // The settings are rebuilt on each opening. Each filter value is paired with its TypeCode,
        // and the history types are cast from enum to int to long before FilterIDListHelper turns
        // them into one string.
        gridSetting = new GridSetting()
        {
            Name = "HistoryReport",
            GridUISettingID = 504,
            RequestUri = "UserChangeHistory/GetByFilter",
            RequestParametersForFilter = new Dictionary<string, KeyValuePair<TypeCode, object>>
            {
                { "RefID", new KeyValuePair<TypeCode, object>(TypeCode.Int64, refId)},
                { "DateFrom", new KeyValuePair<TypeCode, object>(TypeCode.DateTime, STRFunctCommonFunct.BuildShortDate(DateFrom, false)) },
                { "DateTo", new KeyValuePair<TypeCode, object>(TypeCode.DateTime, STRFunctCommonFunct.BuildShortDate(DateTo, true)) },
                { "UserChangeHistoryTypes", new KeyValuePair<TypeCode, object>(TypeCode.String,
                    FilterIDListHelper.GetFilterStringByList(lstUserChangeHistoryType.Select(x => (long)(int)x).ToList()))}
            },
            OnCreateColumnSetting = CreateColumnSetting,
            OpenTreeBtn = false,
            SetHeaderInControl = false,
            OnAddLocalizationInJsonList = AddLocalizationInJsonList,
        };

        // ShowAsync only opens the popup, and the real result comes from awaiting the task that
        // PopupClosed completes.
        await HistoryPopup.ShowAsync();
        return await _taskCompletionSource.Task;
    }

   
    private async Task ButtonCloseClick()
        {
            // Only closes the popup. The awaited result of ShowPopup is set in PopupClosed, not
            // here.
            await HistoryPopup.CloseAsync();
        }

    private void PopupClosed(PopupClosedEventArgs arg)
    {
        // TrySetResult does not throw if the task is already completed, so a repeated close event
        // is harmless.
        _taskCompletionSource.TrySetResult(null);
    }



    /// <summary>
    /// On Click Search Button for synchronize data in Grid
    /// With new Start and End datetime
    /// </summary>
    /// <returns></returns>
    private async Task OnClick_SearchButton()
        {
            // Nothing happens until ShowPopup has built gridSetting.
            if (gridSetting?.RequestParametersForFilter != null)
            {
                gridSetting.RequestParametersForFilter["DateFrom"] = new KeyValuePair<TypeCode, object>(TypeCode.DateTime, STRFunctCommonFunct.BuildShortDate(DateFrom, false));
                gridSetting.RequestParametersForFilter["DateTo"] = new KeyValuePair<TypeCode, object>(TypeCode.DateTime, STRFunctCommonFunct.BuildShortDate(DateTo, true));
                // With the "all" checkbox set, RefID is sent as null so the query is not limited
                // to one item. The types filter stays as it was set on opening.
                gridSetting.RequestParametersForFilter["RefID"] = new KeyValuePair<TypeCode, object>(TypeCode.Int64, ShowAllEntries_All ? null : RefID); 
                // The title is refreshed because the "all" checkbox may have changed since the
                // popup opened.
                SetTitle();

                if (DRARIRADxReportGridExpando != null)
                {
                    // Reloads the rows with the new filter: not a first load, and the column
                    // settings stay as they are.
                    await DRARIRADxReportGridExpando.LoadDataFromAPI(
                        false, false);
                }
            }
        }

        /// <summary>
        /// Checking saves the current range and sets an open start with an end of today 23:59:59.
        /// Unchecking restores the saved range. For example, 1 Feb to 1 Mar becomes null to today
        /// 23:59:59 and then back again. The grid is reloaded only by the search button.
        /// </summary>
        private void OnCheckChanged_WithoutDateFilter(bool value)
        {
            ShowAllEntries_NoDateFilter = value;
            if (ShowAllEntries_NoDateFilter)
            {
                DateFromDefault = DateFrom;
                DateToDefault = DateTo;

                DateFrom = null;
                DateTo = new DateTime(
                    DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
            }
            else
            {
                DateFrom = DateFromDefault;
                DateTo = DateToDefault;
            }
        }

        private void SetTitle()
        {
            // The title drops the item name when all entries are shown. A null RefName gives the
            // History text followed by empty brackets.
            Title = ShowAllEntries_All ? ADControlsRESX.History :
                     ADControlsRESX.History + " (" + RefName +")";
        }

        #region Create GridColumnSetting List

        /// <summary>
        /// This stays null until the grid has rendered, which is why the search handler checks it.
        /// </summary>
        private DRARIRADxReportGridExpando DRARIRADxReportGridExpando;
        /// <summary>
        /// create Column setting if settings from backend is null
        /// </summary>
        /// <param name="lstgridData"></param>
        /// <returns></returns>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
            Dictionary<string, System.TypeCode> dicColumnTypeCode = null,
            object lstUserDefInfosSettingIOModel = null)
        {
            // The columns are added in a fixed order. Name and Status use literal captions, the
            // others use resource strings, and LastUpdate uses the "g" (short date and time)
            // format.
            var ColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            ColumnSettingList.Add("Name", "Name", true);
            ColumnSettingList.Add("EventTypeName", "Status", true);
            ColumnSettingList.Add("LastUpdate", ADControlsRESX.Date, true, format: "g");
            ColumnSettingList.Add("LastUpdateUser", ADControlsRESX.User, true, format: null);
            ColumnSettingList.Add("IDValueName", ADControlsRESX.Property, true);
            ColumnSettingList.Add("OldValue", ADControlsRESX.OldVal, true);
            ColumnSettingList.Add("NewValue", ADControlsRESX.NewVal, true);

            return ColumnSettingList.LstGridColumnSetting;
        }

        /// <summary>
        /// Add column display text, when is have display text but string without text.
        /// For example DictionaryCodeQTList. Data comes from the dictionary table.
        /// </summary>
        /// <param name="lstDataJson"></param>
        private async Task AddLocalizationInJsonList(List<Dictionary<string, object>> lstDataJson)
        {
            if (lstDataJson != null)
            {
                // The resource set for the current UI culture is created if needed and falls back
                // to parent cultures.
                ResourceSet IOModelAttributeResources = IOModelAttributeRESX.ResourceManager.GetResourceSet(
                    CultureInfo.CurrentUICulture, true, true);
                // The dictionary is loaded before the loop so the fallback lookup below has data.
                await DBDictionary.ReadFromDBAsync();

                lstDataJson.ForEach(x =>
                {
                    // Rows that already carry IDValueName are left unchanged. The resource text is
                    // tried first, and the dictionary is used when the resource set has no entry
                    // or is null. A null IDValue stores a null name.
                    if (x.ContainsKey("IDValue") && !x.ContainsKey("IDValueName"))
                    {
                        var IDValue = x["IDValue"]?.ToString();

                        if (IDValue != null)
                            IDValue = IOModelAttributeResources?.GetString(IDValue) ?? DBDictionary.GetDicValueByCol(IDValue);

                        x.Add("IDValueName", IDValue);
                    }

                    if (x.ContainsKey("EventType") && !x.ContainsKey("EventTypeName"))
                    {
                        // The EventType value is turned into display text through the
                        // "UserChangeHistoryEventType" entry list, again only when no name is
                        // present.
                        x.Add("EventTypeName", ColumnEntryDic.Current.CorrectDisplayText("UserChangeHistoryEventType", x["EventType"]));
                    }
                });
            }
        }

        #endregion

}
