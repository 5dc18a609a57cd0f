/*
 * Builds a read-only detail panel for one operating-system product record by writing the render
 * tree by hand. BuildRenderTree puts an empty model in place when the parameter is null, then
 * calls AddReadOnlyTextBox for fourteen string fields and adds a date picker and a checkbox
 * inline. Each field sits in its own region, so the fixed sequence numbers used in AddLabel and in
 * each control block can repeat from field to field without clashing. Every control gets a value,
 * a change callback that writes back into the model, and an expression for the same property, and
 * is marked ReadOnly.
 */
#pragma warning disable 1591

namespace AssetManagerUI.Shared.Components.Details.Asset.Software
{
    #region Using Directives

    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel.DataAnnotations;
    using System.Linq.Expressions;
    using System.Net.Http;
    using System.Net.Http.Json;

    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Routing;

    using Microsoft.JSInterop;
    using Blazored.LocalStorage;
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
    using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
    using DRARIRA.Controls.Controls.Common;
    using DRARIRA.AssetDesk.Controls.Controllers;
    using AssetManagerUI.Shared.Components.Details.Resources;
    #endregion

    /// <summary>
    /// A read-only panel built by hand in BuildRenderTree. Each field is a label plus a DRARIRA
    /// control, and the order of the calls sets the on-screen order.
    /// </summary>
    public class SW_OS_Detail_Data_Classic : ComponentBase
    {

        #region Parameters, Injects

        /// <summary>
        /// May arrive null; BuildRenderTree then assigns an empty model, and that assignment is
        /// repeated whenever a parent render passes null again.
        /// </summary>
        [Parameter]
        public SWProductOSIOModel SWProductOSInfo { get; set; }

        [Inject]
        private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }

        /// <summary>
        /// Navigation Manager
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; }
        /// <summary>
        /// e.g. JsRuntime.InvokeVoidAsync("alert", "This is JS in a string.");
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Api http client factory
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        /// <summary>
        /// Local Storage
        /// </summary>
        [Inject]
        private ILocalStorageService LocalStorage { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion

        #region Rendering

        /// <summary>
        /// The top-level sequence numbers here are the region numbers 0 to 15, one per field, and
        /// each must stay unique among these siblings for diffing to match fields between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Every binding below dereferences the model, so without this guard a missing
            // parameter would throw during rendering.
            if (SWProductOSInfo == null)
            {
                SWProductOSInfo = new SWProductOSIOModel();
            }

            // For example, region 0 renders a label whose for attribute is "os_name" and a text
            // box with Id "os_name", so the label points at its control. The setter and expression
            // lambdas read SWProductOSInfo when they run, so they follow whatever instance the
            // property holds at that time.
            AddReadOnlyTextBox(builder, 0, "os_name", LocalizationDetailRESX.Name,
                SWProductOSInfo.SWProductCatalog_ProductName,
                value => SWProductOSInfo.SWProductCatalog_ProductName = value,
                () => SWProductOSInfo.SWProductCatalog_ProductName);

            AddReadOnlyTextBox(builder, 1, "os_version", LocalizationDetailRESX.Version,
                SWProductOSInfo.SWProductCatalog_ProductVersion,
                value => SWProductOSInfo.SWProductCatalog_ProductVersion = value,
                () => SWProductOSInfo.SWProductCatalog_ProductVersion);

            AddReadOnlyTextBox(builder, 2, "os_Release", LocalizationDetailRESX.Release,
                SWProductOSInfo.OSReleaseID,
                value => SWProductOSInfo.OSReleaseID = value,
                () => SWProductOSInfo.OSReleaseID);

            AddReadOnlyTextBox(builder, 3, "os_BuildNumber", LocalizationDetailRESX.BuildNumber,
                SWProductOSInfo.BuildNo,
                value => SWProductOSInfo.BuildNo = value,
                () => SWProductOSInfo.BuildNo);

            AddReadOnlyTextBox(builder, 4, "os_ServicePack", LocalizationDetailRESX.ServicePack,
                SWProductOSInfo.SWProductCatalog_DescrAsServicePack,
                value => SWProductOSInfo.SWProductCatalog_DescrAsServicePack = value,
                () => SWProductOSInfo.SWProductCatalog_DescrAsServicePack);

            AddReadOnlyTextBox(builder, 5, "os_OSArchitecture", LocalizationDetailRESX.OSArchitecture,
                SWProductOSInfo.OSArchitecture,
                value => SWProductOSInfo.OSArchitecture = value,
                () => SWProductOSInfo.OSArchitecture);

            AddReadOnlyTextBox(builder, 6, "os_SerialNumber", LocalizationDetailRESX.SerialNumber,
                SWProductOSInfo.SerialNo,
                value => SWProductOSInfo.SerialNo = value,
                () => SWProductOSInfo.SerialNo);

            AddReadOnlyTextBox(builder, 7, "os_ProductKey", LocalizationDetailRESX.ProductKey,
                SWProductOSInfo.ProductKey,
                value => SWProductOSInfo.ProductKey = value,
                () => SWProductOSInfo.ProductKey);

            AddReadOnlyTextBox(builder, 8, "os_Distributor", LocalizationDetailRESX.Provider,
                SWProductOSInfo.SWProductCatalog_ProductVendor,
                value => SWProductOSInfo.SWProductCatalog_ProductVendor = value,
                () => SWProductOSInfo.SWProductCatalog_ProductVendor);

            AddReadOnlyTextBox(builder, 9, "os_BaseDir", LocalizationDetailRESX.BaseDir,
                SWProductOSInfo.InstDir,
                value => SWProductOSInfo.InstDir = value,
                () => SWProductOSInfo.InstDir);

            AddReadOnlyTextBox(builder, 10, "os_Country", LocalizationDetailRESX.Country,
                SWProductOSInfo.CountryName,
                value => SWProductOSInfo.CountryName = value,
                () => SWProductOSInfo.CountryName);

            AddReadOnlyTextBox(builder, 11, "os_Language", LocalizationDetailRESX.Language,
                SWProductOSInfo.SWProductCatalog_ProductLanguage,
                value => SWProductOSInfo.SWProductCatalog_ProductLanguage = value,
                () => SWProductOSInfo.SWProductCatalog_ProductLanguage);

            AddReadOnlyTextBox(builder, 12, "os_TimeZone", LocalizationDetailRESX.TimeZone,
                SWProductOSInfo.TimeZone,
                value => SWProductOSInfo.TimeZone = value,
                () => SWProductOSInfo.TimeZone);

            AddReadOnlyTextBox(builder, 13, "os_CodeSet", LocalizationDetailRESX.CodeSet,
                SWProductOSInfo.CodeSet,
                value => SWProductOSInfo.CodeSet = value,
                () => SWProductOSInfo.CodeSet);

            // Region 14 follows the fourteen text-box regions and repeats the layout of
            // AddReadOnlyTextBox (label 0 to 5, control 10 to 15, markup 20), typed for a nullable
            // DateTime.
            builder.OpenRegion(14);
            AddLabel(builder, "os_InstallDate", LocalizationDetailRESX.InstallDate);
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(10);
            builder.AddComponentParameter(11, "Id", "os_InstallDate");
            builder.AddComponentParameter(12, "ReadOnly", true);
            builder.AddComponentParameter(13, "Value", SWProductOSInfo.InstDate);
            builder.AddComponentParameter(14, "ValueChanged",
                EventCallback.Factory.Create<DateTime?>(this, value => SWProductOSInfo.InstDate = value));
            // The cast is required because AddComponentParameter takes an object, and a lambda
            // cannot convert to object without a target type; the cast makes the compiler build an
            // expression tree.
            builder.AddComponentParameter(15, "ValueExpression",
                (Expression<Func<DateTime?>>)(() => SWProductOSInfo.InstDate));
            builder.CloseComponent();
            builder.AddMarkupContent(20, "\r\n\r\n");
            builder.CloseRegion();

            // Same layout as the date-picker region, but with no trailing markup because this is
            // the last field. The id uses hyphens, so the label and control must share that exact
            // spelling.
            builder.OpenRegion(15);
            AddLabel(builder, "os-OSDataExecutionProtection", LocalizationDetailRESX.DataExecutionProtection);
            builder.OpenComponent<DRARIRACheckBox<bool?>>(10);
            builder.AddComponentParameter(11, "Id", "os-OSDataExecutionProtection");
            builder.AddComponentParameter(12, "ReadOnly", true);
            builder.AddComponentParameter(13, "Value", SWProductOSInfo.OSDataExecutionProtection);
            builder.AddComponentParameter(14, "ValueChanged",
                EventCallback.Factory.Create<bool?>(this, value => SWProductOSInfo.OSDataExecutionProtection = value));
            builder.AddComponentParameter(15, "ValueExpression",
                (Expression<Func<bool?>>)(() => SWProductOSInfo.OSDataExecutionProtection));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Writes a label element, its text and a separate ":" text node, then a line break.
        /// Sequence numbers 0 to 5 are only unique within the caller's open region, so this should
        /// be called just after OpenRegion, and callers keep their own frames at 10 and above to
        /// avoid overlap.
        /// </summary>
        private void AddLabel(RenderTreeBuilder builder, string forId, string text)
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", forId);
            builder.AddContent(3, text);
            builder.AddContent(4, ":");
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n");
        }

        /// <summary>
        /// The region argument becomes this field's top-level sequence number; value is passed
        /// already read from the model, while setValue and valueExpression act on the model
        /// property when invoked.
        /// </summary>
        private void AddReadOnlyTextBox(RenderTreeBuilder builder, int region, string id, string label,
            string value, Action<string> setValue, Expression<Func<string>> valueExpression)
        {
            builder.OpenRegion(region);
            AddLabel(builder, id, label);
            // Starts at 10 so the control's frames stay clear of the 0 to 5 used by AddLabel in
            // the same region.
            builder.OpenComponent<DRARIRATextBox>(10);
            builder.AddComponentParameter(11, "Id", id);
            builder.AddComponentParameter(12, "ReadOnly", true);
            builder.AddComponentParameter(13, "Text", value);
            // Creating the callback with this as receiver means invoking it runs setValue and then
            // re-renders this component; Text, TextChanged and TextExpression follow the naming
            // pattern Blazor uses for a bound value, its change callback and its expression.
            builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
            builder.AddComponentParameter(15, "TextExpression", valueExpression);
            builder.CloseComponent();
            // Adds whitespace after the control so the next field's label starts on a new line in
            // the markup.
            builder.AddMarkupContent(20, "\r\n\r\n");
            builder.CloseRegion();
        }

        #endregion
    }
}
