/*
 * Sets up the vendor list grid. During initialization it fills one GridSetting that names the data
 * request URI and a column factory callback. That setting also carries the detail form setup,
 * which links grid rows to the DetailVendor form. The grid later passes its loaded rows and column
 * type map to CreateColumnSetting to get the column definitions. If building the setting throws,
 * the exception is logged and gridSetting stays null.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.MasterData.Detail;
using DRARIRA.AssetDesk.MasterData.Logging;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.API.Core.Models;
using Microsoft.AspNetCore.Components.Forms;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.MasterData.List
{

    public partial class ListVendor
    {
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Null until OnInitializedAsync has finished, and stays null if building the setting
        /// fails.
        /// </summary>
        private GridSetting? gridSetting;

        protected override async Task OnInitializedAsync()
        {
            try
            {
                // NewButtonRight = { 58 } is a collection initializer, so 58 is added to the
                // collection the property already holds rather than replacing it.
                // DeleteButtonRight takes a single value. CreateFormTemplateSetting runs here,
                // once, while the setting is built.
                await Task.Run(() =>
                {
                    // Define your Grid's data source controller and view properties.


                    gridSetting = new GridSetting
                    {
                        Name = "ListVendor",
                        Caption = Resources.ADMasterDataRESX.Title_ListVendor,
                        GridUISettingID = 409,// Grid UI Setting ID

                        RequestUri = "Vendor/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),

                        OpenTreeBtn = false,

                        NewButtonRight = { 58 },
                        DeleteButtonRight = 59

                    };
                });
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the component still renders with a
                // null gridSetting.
                e._LogToFile();
            }

        }

        /// <summary>
        /// Wraps the grid rows and column type map in a GridColumnSettingList and adds one entry
        /// per field with a localized caption. Columns keep the order of the Add calls.
        /// lstUserDefInfosSettingIOModel is not read here.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstGridColumnSettingData = new(lstgridData, dicColumnTypeCode);
            // These first five entries pass true, null and "250" to Add.
            lstGridColumnSettingData.Add("VendorNumber", Resources.ADMasterDataRESX.VendorNumber, true, null, "250");
            lstGridColumnSettingData.Add("VendorNameShort", Resources.ADMasterDataRESX.VendorNameShort, true, null, "250");
            lstGridColumnSettingData.Add("VendorName1", Resources.ADMasterDataRESX.VendorName1, true, null, "250");            
            lstGridColumnSettingData.Add("TermsOfPayment", Resources.ADMasterDataRESX.TermsOfPayment, true, null, "250");
            lstGridColumnSettingData.Add("LockInfo", Resources.ADMasterDataRESX.LockInfo, true, null, "250");

            // The ten entries from CountryKey through VendorCustomerNo use the default arguments
            // of Add, with only a field name and a caption.
            lstGridColumnSettingData.Add("CountryKey", Resources.ADMasterDataRESX.Country);
            lstGridColumnSettingData.Add("ZipCode", Resources.ADMasterDataRESX.ZipCode);
            lstGridColumnSettingData.Add("City", Resources.ADMasterDataRESX.City);
            lstGridColumnSettingData.Add("Street", Resources.ADMasterDataRESX.Street);
            lstGridColumnSettingData.Add("Postbox", Resources.ADMasterDataRESX.PostBox);            

            lstGridColumnSettingData.Add("Phone", Resources.ADMasterDataRESX.Phone);
            lstGridColumnSettingData.Add("Fax", Resources.ADMasterDataRESX.Fax);
            lstGridColumnSettingData.Add("Internet", Resources.ADMasterDataRESX.Internet);
            lstGridColumnSettingData.Add("Remark", Resources.ADMasterDataRESX.Remark);

            lstGridColumnSettingData.Add("VendorCustomerNo", Resources.ADMasterDataRESX.VendorCustomerNo);            
            // The last five entries pass false as the third argument, unlike the true passed for
            // the first five.
            lstGridColumnSettingData.Add("VendorName2", Resources.ADMasterDataRESX.VendorName2, false);
            lstGridColumnSettingData.Add("VendorName3", Resources.ADMasterDataRESX.VendorName3, false);

            
            lstGridColumnSettingData.Add("LastUpdate", Resources.ADMasterDataRESX.LastUpdate, false);
            lstGridColumnSettingData.Add("CompanyCodeFullName", Resources.ADMasterDataRESX.CompanyCodeName, false);

            lstGridColumnSettingData.Add("CompanyCodeDescription", Resources.ADMasterDataRESX.CompanyCodeDescription, false);


            // Returns the column list gathered by the wrapper, in the order the entries were
            // added.
            return lstGridColumnSettingData.LstGridColumnSetting;
        }

        /// <summary>
        /// Links the grid to the DetailVendor form type. It gives VendorID as the key field name
        /// and "Vendor" as the delete request URI, and sets the captions for new and edit forms
        /// from resources.
        /// </summary>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            return new FormDetailSetting
            {
                RequestDeleteUri = "Vendor",
                PKName = "VendorID",
                FormDetailType = typeof(DRARIRA.AssetDesk.MasterData.Detail.DetailVendor),
                FormDetailCaptionNew = Resources.ADMasterDataRESX.New_Distributor, // Provide caption for your page 
                FormDetailCaptionEdit = Resources.ADMasterDataRESX.Edit_Distributor // Provide caption for your page

            };

        }

    }
}
