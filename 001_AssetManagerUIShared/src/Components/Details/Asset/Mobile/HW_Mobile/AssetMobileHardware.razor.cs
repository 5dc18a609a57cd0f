/*
 * Shows a large DevExpress tab strip with seven hardware tabs for a mobile asset: CPU board,
 * display, memory, phone, battery, peripherals and sensors. Each tab's body is a separate child
 * component, and each one receives the same DetailDataInfo this component was given. All tab pages
 * come from one helper that sets a localized caption, an icon path and shared CSS classes, so the
 * tabs look and behave the same way.
 */
using DevExpress.Blazor;
using AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_CPU_Board;
using AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Display;
using AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Phone;
using AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Peripherie;
using AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Sensor;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Asset;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Net.Http;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile
{
    public class AssetMobileHardware : ComponentBase
    {
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        #region Inject
        [Inject] LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] DictionaryHelper DBDictionary { get; set; }
        [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        #endregion

        /// <summary>
        /// The whole tree is a single DxTabs component, and its ChildContent fragment writes one
        /// page per call to AddTabPage.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTabs>(0);
            builder.AddComponentParameter(1, "SizeMode", (SizeMode?)SizeMode.Large);
            // Tabs appear in the order of these calls. The sequence numbers 3 to 9 only need to be
            // distinct and stable between renders, so a new tab can take the next free number.
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPage<Mobile_CPU_Board.Mobile_CPU_Board>(tabs, 3, LocalizationRESX.TabHardwareCPUBoard, "./Images/Icons/DetailTabs/Board.png");
                AddTabPage<Mobile_Display.Mobile_Display>(tabs, 4, LocalizationRESX.TabHardwareDisplay, "./Images/Icons/DetailTabs/Monitor.png");
                AddTabPage<Mobile_Memory.Mobile_Memory>(tabs, 5, LocalizationRESX.TabHardwareMemory, "./Images/Icons/DetailTabs/Memory.png");
                AddTabPage<Mobile_Phone.Mobile_Phone>(tabs, 6, LocalizationRESX.TabHardwarePhone, "./Images/Icons/DetailTabs/Smartphone.png");
                AddTabPage<Mobile_Battery.Mobile_Battery>(tabs, 7, LocalizationRESX.TabHardwareBattery, "./Images/Icons/DetailTabs/Battery.png");
                AddTabPage<Mobile_Peripherie.Mobile_Peripherie>(tabs, 8, LocalizationRESX.TabHardwarePeripherie, "./Images/Icons/DetailTabs/Camera.png");
                AddTabPage<Mobile_Sensor.Mobile_Sensor>(tabs, 9, LocalizationRESX.TabHardwareSensor, "./Images/Icons/DetailTabs/Sensor.png");
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Writes one DxTabPage whose content is an instance of TComponent with DetailDataInfo
        /// bound to it. TComponent must implement IComponent, because OpenComponent can only render
        /// such a type.
        /// </summary>
        private void AddTabPage<TComponent>(RenderTreeBuilder builder, int sequence, string text, string iconUrl) where TComponent : IComponent
        {
            // Wrapping the page in a region lets every call reuse the inner sequence numbers 0 to
            // 7 without clashing. Only the outer number has to differ from call to call, for
            // example 3 for the CPU board and 9 for the sensor tab.
            builder.OpenRegion(sequence);
            builder.OpenComponent<DxTabPage>(0);
            builder.AddComponentParameter(1, "Text", text);
            builder.AddComponentParameter(2, "TabIconUrl", iconUrl);
            builder.AddComponentParameter(3, "CssClass", "tabPage");
            builder.AddComponentParameter(4, "TabIconCssClass", "tabPageIcon");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<TComponent>(6);
                // DetailDataInfo is read when the content fragment renders, so each child gets the
                // current parameter value on every render.
                content.AddComponentParameter(7, "DetailDataInfo", DetailDataInfo);
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
