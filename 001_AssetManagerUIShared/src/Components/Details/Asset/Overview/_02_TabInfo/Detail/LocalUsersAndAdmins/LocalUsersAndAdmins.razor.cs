/*
 * Lists the members of an asset's local administrator group, each shown with an icon for its kind
 * of member. It uses the same LstNotReload once-only gate as its sibling components. The first
 * parameter pass fetches the members through an authenticated client and turns each one into a
 * private TableData row with a title and an icon path. A 401 response clears the stored access
 * token and forces a reload to the login route, and other failures go to the cascaded popup.
 * Rendering shows a DevExpress grid with one column whose cell template draws the icon beside the
 * title. The header is hidden through a CSS class defined in an inline style block.
 */
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Json;


namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail.LocalUsersAndAdmins
{
    public class LocalAdmins : ComponentBase
    {

        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        DictionaryHelper DBDictionary { get; set; }

        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }

        [Inject]
        IJSRuntime JsRuntime { get; set; }

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter]
        DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        private ILocalStorageService LocalStorage { get; set; }
        /// <summary>
        /// Holds the member list from the last successful response; it is only read inside
        /// OnParametersSetAsync.
        /// </summary>
        List<SWOSAdminGroupMemberIOModel> data = null;

        [Inject]
        HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Starts empty and is only appended to. The LstNotReload gate limits loading to once per
        /// instance, so the same members are not appended again on later parameter updates.
        /// </summary>
        List<TableData> tableData { get; set; } = new List<TableData>();

        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
            {
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
                }
            }
            return base.OnInitializedAsync();
        }

        protected async override Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
            {
                return;
            }

            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            else
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            }

            var client =
               await apiHttpClient.GetAuthenticatedClient()

                ;
            // The request task is not awaited here; it is passed as is to
            // apiHttpClient.GetFromJsonAsync, which returns the deserialized JsonResponse wrapper.
            var response =
                    client.GetAsync($"SWOSAdminGroupMember/GetByAssetId/{DetailDataInfo.PKID}");

            JsonResponse<List<SWOSAdminGroupMemberIOModel>> responseData = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<SWOSAdminGroupMemberIOModel>>>(response);
            // A null response also falls into the else branch, and the null-conditional operators
            // keep it from throwing there.
            if (responseData?.IsSuccess == true)
            {
                data = responseData.Data;
                if (data != null)
                {
                    foreach (var item in data)
                    {
                        // Füge das TableData-Objekt zur Liste hinzu
                        TableData tdata = new TableData();
                        // Splits the member name at backslashes, for example "PC01\Administrator"
                        // into "PC01" and "Administrator". Members with a null MemberName give a
                        // null array and add no row.
                        var name = item?.MemberName?.Split('\\');
                        if (name != null)
                        {

                            tdata.Title = item?.MemberName;


                            // A prefix equal to AssetName marks a local account. Its title keeps
                            // only the part after the first backslash, and it gets icon 2.
                            // Otherwise the full MemberName stays as the title.
                            if (name.Length > 1 && name[0] == item?.AssetName)
                            {
                                tdata.Title = name[1];
                                tdata.IconName = "/images/icons/admin/2.png";
                            }
                            else
                            {
                                // Matches the English and German spellings with case-sensitive
                                // Contains. With asset "PC01", "CORP\Domain Admins" gets icon 3,
                                // while "CORP\Domänen-Admins" contains "-Admin" and gets icon 5.
                                // Short-circuiting means name[1] is only read when a backslash
                                // exists, and names without one get icon 3.
                                if (name.Length > 1 && (name[1].Contains("Domain") || name[1].Contains("Domänen")))
                                {
                                    if (name[1].Contains("-Admin"))
                                    {
                                        tdata.IconName = "/images/icons/admin/5.png";
                                    }
                                    else
                                    {
                                        tdata.IconName = "/images/icons/admin/3.png";
                                    }
                                }
                                else
                                {
                                    tdata.IconName = "/images/icons/admin/3.png";
                                }
                            }
                            tableData?.Add(tdata);
                        }

                    }

                }
            }
            else
            {
                // A 401 removes "accessToken" from browser localStorage via JS. Passing true
                // forces a full page load of the login redirect instead of client-side routing.
                if (responseData?.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Any other failure, including a null response, is reported through the
                    // cascaded popup with the request task and the server message.
                    await PopupMessageBox.ShowError(response, responseData?.Message);
                }
            }
        }

        /// <summary>
        /// Called for each grid element. Header cells get hiddenHeader, a class defined in the
        /// style block at the end of BuildRenderTree, so only the rows are shown.
        /// </summary>
        void OnCustomizeElement(GridCustomizeElementEventArgs args)
        {
            if (args.ElementType == GridElementType.HeaderCell)
            {
                args.CssClass = "hiddenHeader";
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "border border-solid border-borderColor rounded-xl p-8");
            builder.AddAttribute(2, "style", "overflow:auto");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "bg-[#83888c] font-bold p-3 rounded-lg mb-4 text-xl");
            builder.AddContent(5, AssetManagerUI.Resources.LocalizationRESX.InfoLocalAdministrators);
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "p-2");
            builder.OpenComponent<DxGrid>(8);
            builder.AddComponentParameter(9, "Data", tableData);
            builder.AddComponentParameter(10, "CssClass", "grid-class");
            builder.AddComponentParameter(11, "EditorRenderMode", GridEditorRenderMode.Integrated);
            builder.AddComponentParameter(12, "ShowFilterRow", false);
            builder.AddComponentParameter(13, "HighlightRowOnHover", true);
            builder.AddComponentParameter(14, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
            builder.AddComponentParameter(15, "CustomizeElement", new Action<GridCustomizeElementEventArgs>(OnCustomizeElement));
            builder.AddComponentParameter(16, "SizeMode", (SizeMode?)SizeMode.Large);
            // The column definitions are supplied as a RenderFragment built by BuildColumns.
            builder.AddComponentParameter(17, "Columns", (RenderFragment)BuildColumns);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "py-4");
            builder.AddContent(20, "(");
            // A localized note in parentheses is shown below the grid.
            builder.AddContent(21, Details.Resources.LocalizationDetailRESX.InfoOnlyWithScanningAgentWindows);
            builder.AddContent(22, ")");
            builder.CloseElement();

            builder.CloseElement();

            // The imageTemplate rule splits each cell into a 7% icon track and a 93% text track.
            builder.AddMarkupContent(23, @"<style>
    .hiddenHeader {
        display: none;
    }

    .imageTemplate {
        grid-template-columns: 7% 93%;
    }

    .imageTemplateText {
        align-self: center;
    }

    .imageTemplateImage {
        margin-bottom: 3px;
        justify-self: center;
    }
</style>");
        }

        /// <summary>
        /// Defines the single, read-only Title column and delegates its cell drawing to
        /// BuildTitleCell.
        /// </summary>
        private void BuildColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxGridDataColumn>(0);
            builder.AddComponentParameter(1, "FieldName", "Title");
            builder.AddComponentParameter(2, "ReadOnly", true);
            builder.AddComponentParameter(3, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)BuildTitleCell);
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the fragment for one cell. If DataItem is not a TableData, only an empty wrapper
        /// div is rendered.
        /// </summary>
        private RenderFragment BuildTitleCell(GridDataColumnCellDisplayTemplateContext context) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid imageTemplate");
            if (context.DataItem is TableData item)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "imageTemplateImage");
                builder.OpenElement(4, "img");
                builder.AddAttribute(5, "src", item.IconName);
                builder.AddAttribute(6, "class", "w-8 justify-center self-center");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "imageTemplateText");
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "inline-block justify-center self-center ml-8");
                builder.AddContent(11, item.Title);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        };

        /// <summary>
        /// The row model for the grid: IconName is an image path under /images/icons/admin/, and
        /// Title is the displayed text.
        /// </summary>
        private class TableData
        {
            public string IconName { get; set; }
            public string Title { get; set; }
        }
    }
}
