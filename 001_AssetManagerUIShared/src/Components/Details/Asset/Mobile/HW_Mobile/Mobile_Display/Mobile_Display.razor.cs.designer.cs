#pragma warning disable 1591

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Display
{
    using System;
    using Microsoft.AspNetCore.Components;
    using System.Net.Http;
    using System.Net.Http.Json;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Web.Virtualization;
    using Microsoft.JSInterop;
    using System.Text.Json.Serialization;
    using Microsoft.Extensions.Primitives;
    using Blazored.LocalStorage;
    using DevExpress.Blazor;
    using DevExpress.Blazor.PdfViewer;
    using DevExpress.Blazor.Reporting;
    using DevExpress.Blazor.Reporting.Models;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Web;
    using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

    public partial class Mobile_Display : Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (MobileDisplay == null)
            {
                MobileDisplay = new HWMobileDisplayIOModel() ;
            }
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "grid h-indexDetailInner  content-start p-8");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            __builder.AddAttribute(4, "style", "overflow:auto");
            __builder.OpenElement(5, "label");
            __builder.AddAttribute(6, "class", "font-medium my-auto");
            __builder.AddAttribute(7, "for", "display_ScreenSize");
            __builder.AddContent(8, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Size);
            __builder.AddContent(9, ":");
            __builder.CloseElement();
            __builder.AddMarkupContent(10, "\r\n        ");
            __builder.OpenComponent<global::DRARIRA.Controls.Controls.Common.DRARIRATextBox>(11);
            __builder.AddAttribute(12, "Id", "display_ScreenSize");
            __builder.AddAttribute(13, "ReadOnly", (bool)(true));
            __builder.AddAttribute(14, "Text", (string)(MobileDisplay.ScreenSize));
            __builder.AddAttribute(15, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => MobileDisplay.ScreenSize = __value, MobileDisplay.ScreenSize)));
            __builder.AddAttribute(16, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => MobileDisplay.ScreenSize));
            __builder.CloseComponent();
            __builder.AddMarkupContent(17, "\r\n\r\n        ");
            __builder.OpenElement(18, "label");
            __builder.AddAttribute(19, "class", "font-medium my-auto");
            __builder.AddAttribute(20, "for", "display_Resolution");
            __builder.AddContent(21, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Resolution);
            __builder.AddContent(22, ":");
            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\r\n        ");
            __builder.OpenComponent<global::DRARIRA.Controls.Controls.Common.DRARIRATextBox>(24);
            __builder.AddAttribute(25, "Id", "display_Resolution");
            __builder.AddAttribute(26, "ReadOnly", (bool)(true));
            __builder.AddAttribute(27, "Text", (string)(MobileDisplay.Resolution));
            __builder.AddAttribute(28, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => MobileDisplay.Resolution = __value, MobileDisplay.Resolution)));
            __builder.AddAttribute(29, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => MobileDisplay.Resolution));
            __builder.CloseComponent();
            __builder.AddMarkupContent(30, "\r\n\r\n        ");
            __builder.AddMarkupContent(31, "<label class=\"font-medium my-auto\" for=\"display_DesityDPI\">Density DPI:</label>\r\n        ");
            __builder.OpenComponent<global::DRARIRA.Controls.Controls.Common.DRARIRATextBox>(32);
            __builder.AddAttribute(33, "Id", "display_DesityDPI");
            __builder.AddAttribute(34, "ReadOnly", (bool)(true));
            __builder.AddAttribute(35, "Text", (string)(MobileDisplay.DesityDPI));
            __builder.AddAttribute(36, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => MobileDisplay.DesityDPI = __value, MobileDisplay.DesityDPI)));
            __builder.AddAttribute(37, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => MobileDisplay.DesityDPI));
            __builder.CloseComponent();
            __builder.AddMarkupContent(38, "\r\n        \r\n        ");
            __builder.AddMarkupContent(39, "<label class=\"font-medium my-auto\" for=\"display_LogicalDensity\">Logical Density:</label>\r\n        ");
            __builder.OpenComponent<global::DRARIRA.Controls.Controls.Common.DRARIRATextBox>(40);
            __builder.AddAttribute(41, "Id", "display_LogicalDensity");
            __builder.AddAttribute(42, "ReadOnly", (bool)(true));
            __builder.AddAttribute(43, "Text", (string)(MobileDisplay.LogicalDensity));
            __builder.AddAttribute(44, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => MobileDisplay.LogicalDensity = __value, MobileDisplay.LogicalDensity)));
            __builder.AddAttribute(45, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => MobileDisplay.LogicalDensity));
            __builder.CloseComponent();
            __builder.AddMarkupContent(46, "\r\n\r\n        ");
            __builder.AddMarkupContent(47, "<label class=\"font-medium my-auto\" for=\"display_FontScalingFactor\">Font Scaling Factor:</label>\r\n        ");
            __builder.OpenComponent<global::DRARIRA.Controls.Controls.Common.DRARIRATextBox>(48);
            __builder.AddAttribute(49, "Id", "display_FontScalingFactor");
            __builder.AddAttribute(50, "ReadOnly", (bool)(true));
            __builder.AddAttribute(51, "Text", (string)(MobileDisplay.FontScalingFactor));
            __builder.AddAttribute(52, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => MobileDisplay.FontScalingFactor = __value, MobileDisplay.FontScalingFactor)));
            __builder.AddAttribute(53, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => MobileDisplay.FontScalingFactor));
            __builder.CloseComponent();
            __builder.AddMarkupContent(54, "\r\n\r\n        ");
            __builder.AddMarkupContent(55, "<label class=\"font-medium my-auto\" for=\"display_PixelPerInchX\">Pixel per Inch X:</label>\r\n        ");
            global::__Blazor.AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Display.Mobile_Display.TypeInference.CreateDRARIRANumeric_0(__builder, 56, 57, "display_PixelPerInchX", 58, true, 59, MobileDisplay.PixelPerInchX, 60, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => MobileDisplay.PixelPerInchX = __value, MobileDisplay.PixelPerInchX)), 61, () => MobileDisplay.PixelPerInchX);
            __builder.AddMarkupContent(62, "\r\n\r\n        ");
            __builder.AddMarkupContent(63, "<label class=\"font-medium my-auto\" for=\"display_PixelPerInchY\">Pixel per inch Y:</label>\r\n        ");
            global::__Blazor.AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Display.Mobile_Display.TypeInference.CreateDRARIRANumeric_1(__builder, 64, 65, "display_PixelPerInchY", 66, true, 67, MobileDisplay.PixelPerInchY, 68, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => MobileDisplay.PixelPerInchY = __value, MobileDisplay.PixelPerInchY)), 69, () => MobileDisplay.PixelPerInchY);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    }
}
namespace __Blazor.AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Display.Mobile_Display
{
    internal static class TypeInference
    {
        public static void CreateDRARIRANumeric_0<TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, TValue __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg4)
        {
        __builder.OpenComponent<global::DRARIRA.Controls.Controls.Common.DRARIRANumeric<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Id", __arg0);
        __builder.AddAttribute(__seq1, "ReadOnly", __arg1);
        __builder.AddAttribute(__seq2, "Value", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        __builder.AddAttribute(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        public static void CreateDRARIRANumeric_1<TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, TValue __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg4)
        {
        __builder.OpenComponent<global::DRARIRA.Controls.Controls.Common.DRARIRANumeric<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Id", __arg0);
        __builder.AddAttribute(__seq1, "ReadOnly", __arg1);
        __builder.AddAttribute(__seq2, "Value", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        __builder.AddAttribute(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
