/*
 * Renders one user-defined field of a detail card as a caption label followed by an editor chosen
 * from the field's settings. The render tree is built by hand, and edits are written straight back
 * into the bound UserDefInfosIOModel object, so its owner sees changes without a separate
 * notification. When the setting's display type is Simple, the editor is picked from the column's
 * TypeCode. Otherwise a combo box, a tag box or an SQL-report combo is shown. A style block
 * follows the editor. It is emitted whenever the model, its column type and its column setting are
 * all present, even if no editor was drawn.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Dynamic;
using System.Linq.Expressions;

namespace DRARIRA.AssetDesk.UserDefFields.DetailTab
{
    /// <summary>
    /// A Blazor component with no markup file that draws everything in BuildRenderTree, so the
    /// numeric sequence arguments below play the role of source positions for render diffing.
    /// </summary>
    public class UserDefinedField : ComponentBase
    {
        /// <summary>
        /// The field model this component both reads and mutates: every editor callback assigns
        /// into this object or its nested value containers, so the parent must pass the instance it
        /// later saves.
        /// </summary>
        [Parameter]
        public UserDefInfosIOModel? UserDefInfosInfo { get; set; }

        /// <summary>Параметр определяет открыта карточка формы на просмотр или на редактиирование</summary>
        [Parameter]
        public bool IsReadOnly { get; set; } = true;

        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        private HttpClient httpClient { get; set; } = default!;

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = default!;


        /// <summary>
        /// Сборка компонента ВЕБ-страницы
        /// </summary>
        /// <param name="__builder">Построитель дерева отображения</param>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Each of these three guards returns before anything is added to the builder, so a
            // missing model, type or setting renders nothing at all, not even the style block.
            if (UserDefInfosInfo == null)
            {
                return;
            }

            if (!UserDefInfosInfo.ColumnType.HasValue)
            {
                return;
            }

            if (UserDefInfosInfo?.ColumnSetting == null)
            {
                return;
            }

            // Falls back to the column name when the caption is null or empty; for example Caption
            // "" with ColumnName "Serial" gives the label "Serial:".
            var caption = UserDefInfosInfo.ColumnSetting.Caption != null
                && UserDefInfosInfo.ColumnSetting.Caption != string.Empty
                ? UserDefInfosInfo.ColumnSetting.Caption
                : UserDefInfosInfo.ColumnSetting.ColumnName;

            // When there is no converted value container, the label and editor are skipped but
            // execution continues to the style block at the end.
            if (UserDefInfosInfo?.ValueConvertedInfo != null)
            {
                // The sequence numbers passed to the builder must stay fixed literals that rise in
                // source order; computing them or reusing one across branches defeats the
                // renderer's diffing and can cause wrong element reuse.
                __builder.OpenComponent<DRARIRATooltip>(0);
                // The column description becomes the tooltip text shown over the caption label.
                __builder.AddComponentParameter(1, "Title", UserDefInfosInfo.ColumnSetting.Description);
                // The label is passed as the tooltip's ChildContent fragment, so it uses the inner
                // builder and continues the same sequence numbering.
                __builder.AddAttribute(2, "ChildContent", (RenderFragment)(__builder2 =>
                {
                    __builder2.OpenElement(3, "label");
                    __builder2.AddAttribute(4, "class", "font-medium my-auto");
                    __builder2.AddContent(5, caption);
                    __builder2.AddContent(6, ":");
                    __builder2.CloseElement();
                }));
                __builder.CloseComponent();

                // The card-level flag wins, and otherwise a right value below 3 forces read-only.
                // For example IsReadOnly false with AbstractRight 2 gives true. A null
                // AbstractRight makes the lifted comparison false, so only IsReadOnly decides.
                var isReadOnly = IsReadOnly || UserDefInfosInfo?.ColumnSetting?.AbstractRight < 3;
                // Simple display maps the column's TypeCode to a typed editor; every branch binds
                // value, change callback and expression against ValueConvertedInfo.
                if (UserDefInfosInfo?.ColumnSetting?.UserDefInfosDisplayType == TypeOfUserDefInfosDisplay.Simple)
                {
                    switch (UserDefInfosInfo.ColumnType)
                    {
                        case TypeCode.Decimal:
                            __builder.OpenElement(7, "div");
                            __builder.AddAttribute(8, "class", "grid grid-cols-[fr_6remfr_6rem]");
                            // The three parameters form a two-way binding: the value is read now,
                            // the callback writes the edited decimal back into the model, and the
                            // expression identifies the bound property for validation.
                            __builder.OpenComponent<DRARIRANumeric<decimal>>(9);
                            __builder.AddComponentParameter(10, "ReadOnly", isReadOnly);
                            __builder.AddComponentParameter(11, "ValueDecimal", UserDefInfosInfo.ValueConvertedInfo.ValueDecimal);
                            __builder.AddComponentParameter(12, "ValueDecimalChanged",
                                EventCallback.Factory.Create<decimal>(this, (decimal __value) => UserDefInfosInfo.ValueConvertedInfo.ValueDecimal = __value));
                            __builder.AddComponentParameter(13, "ValueDecimalExpression",
                                (Expression<Func<decimal>>)(() => UserDefInfosInfo.ValueConvertedInfo.ValueDecimal));
                            __builder.CloseComponent();
                            // Literal whitespace between the editor and the currency paragraph,
                            // kept as markup so spacing matches the grid layout.
                            __builder.AddMarkupContent(14, "\r\n                        ");
                            __builder.OpenElement(15, "p");
                            __builder.AddAttribute(16, "class", "col-start-2 col-end-4 pl-4 my-auto");
                            // The unit text is a fixed literal and does not depend on any field
                            // setting.
                            __builder.AddContent(17, "EUR");
                            __builder.CloseElement();
                            __builder.CloseElement();
                            break;
                        case TypeCode.Double:
                            // Double columns get their own editor bound to ValueDouble, without
                            // the currency wrapper or a format string.
                            __builder.OpenComponent<DRARIRANumeric<double>>(18);
                            __builder.AddComponentParameter(19, "ReadOnly", isReadOnly);
                            __builder.AddComponentParameter(20, "ValueDouble", UserDefInfosInfo.ValueConvertedInfo.ValueDouble);
                            __builder.AddComponentParameter(21, "ValueDoubleChanged",
                                EventCallback.Factory.Create<double>(this, (double __value) => UserDefInfosInfo.ValueConvertedInfo.ValueDouble = __value));
                            __builder.AddComponentParameter(22, "ValueDoubleExpression",
                                (Expression<Func<double>>)(() => UserDefInfosInfo.ValueConvertedInfo.ValueDouble));
                            __builder.CloseComponent();
                            break;
                        // Int32 and Int64 share one long-typed editor bound to ValueLong, so
                        // 32-bit values are edited in a 64-bit field.
                        case TypeCode.Int32:
                        case TypeCode.Int64:
                            __builder.OpenComponent<DRARIRANumeric<long>>(23);
                            __builder.AddComponentParameter(24, "ReadOnly", isReadOnly);
                            // Standard numeric format n0 shows no decimals with group separators;
                            // 1234567 displays as 1,234,567 under an en-US culture.
                            __builder.AddComponentParameter(25, "Format", "n0");
                            __builder.AddComponentParameter(26, "ValueLong", UserDefInfosInfo.ValueConvertedInfo.ValueLong);
                            __builder.AddComponentParameter(27, "ValueLongChanged",
                                EventCallback.Factory.Create<long>(this, (long __value) => UserDefInfosInfo.ValueConvertedInfo.ValueLong = __value));
                            __builder.AddComponentParameter(28, "ValueLongExpression",
                                (Expression<Func<long>>)(() => UserDefInfosInfo.ValueConvertedInfo.ValueLong));
                            __builder.CloseComponent();
                            break;
                        case TypeCode.Boolean:
                            // A nullable bool is bound, so the checkbox can hold null as well as
                            // true and false.
                            __builder.OpenComponent<DRARIRACheckBox<bool?>>(29);
                            __builder.AddComponentParameter(30, "ReadOnly", isReadOnly);
                            __builder.AddComponentParameter(31, "Checked", UserDefInfosInfo.ValueConvertedInfo.ValueBool);
                            __builder.AddComponentParameter(32, "CheckedChanged",
                                EventCallback.Factory.Create<bool?>(this, (bool? __value) => UserDefInfosInfo.ValueConvertedInfo.ValueBool = __value));
                            __builder.AddComponentParameter(33, "CheckedExpression",
                                (Expression<Func<bool?>>)(() => UserDefInfosInfo.ValueConvertedInfo.ValueBool));
                            __builder.CloseComponent();
                            break;
                        case TypeCode.DateTime:
                            // Dates are bound as nullable DateTime, so clearing the picker stores
                            // null in ValueDateTime.
                            __builder.OpenComponent<DRARIRADatePicker<DateTime?>>(34);
                            __builder.AddComponentParameter(35, "ReadOnly", isReadOnly);
                            __builder.AddComponentParameter(36, "Date", UserDefInfosInfo.ValueConvertedInfo.ValueDateTime);
                            __builder.AddComponentParameter(37, "DateChanged",
                                EventCallback.Factory.Create<DateTime?>(this, (DateTime? __value) => UserDefInfosInfo.ValueConvertedInfo.ValueDateTime = __value));
                            __builder.AddComponentParameter(38, "DateExpression",
                                (Expression<Func<DateTime?>>)(() => UserDefInfosInfo.ValueConvertedInfo.ValueDateTime));
                            __builder.CloseComponent();
                            break;
                        // Any other TypeCode, including strings, falls through to a text box bound
                        // to ValueString.
                        default:
                            __builder.OpenComponent<DRARIRATextBox>(39);
                            __builder.AddComponentParameter(40, "ReadOnly", isReadOnly);
                            // The length limit comes from FieldSize and defaults to 1000 when it
                            // is null.
                            __builder.AddComponentParameter(41, "maxlength", UserDefInfosInfo.FieldSize ?? 1000);
                            __builder.AddComponentParameter(42, "Text", UserDefInfosInfo.ValueConvertedInfo.ValueString);
                            __builder.AddComponentParameter(43, "TextChanged",
                                EventCallback.Factory.Create<string>(this, (string __value) => UserDefInfosInfo.ValueConvertedInfo.ValueString = __value));
                            __builder.AddComponentParameter(44, "TextExpression",
                                (Expression<Func<string>>)(() => UserDefInfosInfo.ValueConvertedInfo.ValueString));
                            __builder.CloseComponent();
                            break;
                    }
                }
                else
                {
                    // Non-Simple display types choose the editor from the display type alone and
                    // ignore ColumnType.
                    switch (UserDefInfosInfo?.ColumnSetting?.UserDefInfosDisplayType)
                    {
                        case TypeOfUserDefInfosDisplay.ComboList:


                            // Multiple selection uses a tag box whose value is a sequence stored
                            // in ComboValuesInfo, while single selection stores one object in the
                            // model's own Value property.
                            if (UserDefInfosInfo.ColumnSetting.ComboAllowMultipleSelection)
                            {
                                __builder.OpenComponent<DRARIRATagBox<object, object>>(45);
                                // Both combo variants draw their options from the same simple list
                                // in ComboValuesInfo.
                                __builder.AddComponentParameter(46, "Data", UserDefInfosInfo?.ComboValuesInfo?.UserDefInfosComboSimpleList);
                                __builder.AddComponentParameter(47, "ReadOnly", isReadOnly);
                                __builder.AddComponentParameter(48, "Value", UserDefInfosInfo.ComboValuesInfo.UserDefInfosComboValueMultipleSelection);
                                __builder.AddComponentParameter(49, "ValueChanged",
                                    EventCallback.Factory.Create<IEnumerable<object>>(this, (IEnumerable<object> __value) => UserDefInfosInfo.ComboValuesInfo.UserDefInfosComboValueMultipleSelection = __value));
                                __builder.AddComponentParameter(50, "ValueExpression",
                                    (Expression<Func<IEnumerable<object>>>)(() => UserDefInfosInfo.ComboValuesInfo.UserDefInfosComboValueMultipleSelection));
                                __builder.CloseComponent();
                            }
                            else
                            {
                                // Single-selection combo; its chosen item is written to
                                // UserDefInfosInfo.Value rather than into ValueConvertedInfo.
                                __builder.OpenComponent<DRARIRAComboBox<object, object>>(51);
                                __builder.AddComponentParameter(52, "Data", UserDefInfosInfo?.ComboValuesInfo?.UserDefInfosComboSimpleList);
                                __builder.AddComponentParameter(53, "ReadOnly", isReadOnly);
                                __builder.AddComponentParameter(54, "Value", UserDefInfosInfo.Value);
                                __builder.AddComponentParameter(55, "ValueChanged",
                                    EventCallback.Factory.Create<object>(this, (object __value) => UserDefInfosInfo.Value = __value));
                                __builder.AddComponentParameter(56, "ValueExpression",
                                    (Expression<Func<object>>)(() => UserDefInfosInfo.Value));
                                __builder.CloseComponent();
                            }
                            break;
                        // Report-based lists supply rows as ExpandoObject data. The column setting
                        // names which member is displayed and which member is stored as the value.
                        case TypeOfUserDefInfosDisplay.ReportSQL:
                            if (UserDefInfosInfo?.ColumnSetting?.UserDefInfosDisplayType == TypeOfUserDefInfosDisplay.ReportSQL)
                            {
                                __builder.OpenComponent<DRARIRAComboBox<ExpandoObject, object>>(57);
                                // Rows come from the report's expando data, and the separate
                                // expando list is passed alongside for the combo's own use.
                                __builder.AddComponentParameter(58, "Data", UserDefInfosInfo?.ComboValuesInfo?.UserDefInfosComboReportSQLExpandoData?.Data);
                                __builder.AddComponentParameter(59, "ExpandoDataList", UserDefInfosInfo?.ComboValuesInfo?.UserDefInfosComboExpandoDataList);
                                __builder.AddComponentParameter(60, "DisplayMemberValue", UserDefInfosInfo?.ColumnSetting?.SQLScriptDisplayMember);
                                __builder.AddComponentParameter(61, "ValueMemberValue", UserDefInfosInfo?.ColumnSetting?.SQLScriptValueMember);
                                __builder.AddComponentParameter(62, "ReadOnly", isReadOnly);
                                // As in the single combo, the selected value member is written
                                // back to UserDefInfosInfo.Value.
                                __builder.AddComponentParameter(63, "Value", UserDefInfosInfo.Value);
                                __builder.AddComponentParameter(64, "ValueChanged",
                                    EventCallback.Factory.Create<object>(this, (object __value) => UserDefInfosInfo.Value = __value));
                                __builder.AddComponentParameter(65, "ValueExpression",
                                    (Expression<Func<object>>)(() => UserDefInfosInfo.Value));
                                __builder.CloseComponent();
                            }
                            break;
                        // Any other display type leaves only the caption label rendered, with no
                        // editor.
                        default:
                            break;
                    }
                }
            }

            // Page-wide CSS emitted after the editor. It colours checked and indeterminate
            // checkboxes green in both read-only and editable states and centres their check
            // marks. It shrinks list-box item and tag text. It also defines grid row-span helper
            // classes for spans of 2 to 6 rows.
            __builder.AddMarkupContent(66, @"<style>
    .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio).dxbl-readonly.dxbl-checkbox-checked .dxbl-checkbox-check-element,
    .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio).dxbl-readonly.dxbl-checkbox-indeterminate .dxbl-checkbox-check-element {
        background-color: green !important;
        border: black !important;
        align-self: center !important;
    }

    .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio):not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly).dxbl-checkbox-checked
    .dxbl-checkbox-check-element, .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio):not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly).dxbl-checkbox-indeterminate
    .dxbl-checkbox-check-element {
        background-color: green !important;
        align-self: center !important;
    }

    .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio).dxbl-checkbox-unchecked .dxbl-checkbox-check-element {
        align-self: center !important;
    }

    .dxbl-list-box-render-container:not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly) > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > :not(.dxbl-list-box-empty-data-container) > li {
        font-size: small !important;
    }

    .dxbl-tag-box > .dxbl-tag > .dxbl-tag-text {
        font-size: small !important;
    }


    .row-span-rowcount2 {
        grid-row: span 2 / span 2 !important;
    }

    .row-span-rowcount3 {
        grid-row: span 3 / span 3 !important;
    }

    .row-span-rowcount4 {
        grid-row: span 4 / span 4 !important;
    }

    .row-span-rowcount5 {
        grid-row: span 5 / span 5 !important;
    }

    .row-span-rowcount6 {
        grid-row: span 6 / span 6 !important;
    }
</style>");
        }
    }
}
