/*
 * Renders one warning popup and keeps a reference to it; CheckForDataChangedAsync compares two
 * items and, only when they differ, awaits the popup's answer and maps it to a TypeOfCancelResult.
 * The reference exists only after this component has rendered.
 */
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Controls.Controls
{
    public class DRARIRAEditFormWarningDataChanged : ComponentBase
    {
        [Inject] DictionaryHelper DBDictionary { get; set; }
        [Inject] LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject] NavigationManager Navigation { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it stays null until the first
        /// render.
        /// </summary>
        private DRARIRAWarningDataChangedPopup? _popup;

        public async Task<TypeOfCancelResult> CheckForDataChangedAsync(Object itemCurrent, Object itemBefore)
        {
            if (!DataIsChangedHelper.HasPropItemChanged(itemCurrent, itemBefore)) return TypeOfCancelResult.NotShow;
            if (_popup != null)
            {
                var result = await _popup.ShowPopup();
                // The nullable answer maps as true to Canceled, false to Cancel, and null to
                // SaveAndContinueEdit.
                if (result == true) return TypeOfCancelResult.Canceled;
                else if (result == false) return TypeOfCancelResult.Cancel;

                return TypeOfCancelResult.SaveAndContinueEdit;
            }
            // Changed data with no rendered popup yet falls back to Cancel.
            return TypeOfCancelResult.Cancel;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DRARIRAWarningDataChangedPopup>(0);
            builder.AddComponentReferenceCapture(1, value => _popup = (DRARIRAWarningDataChangedPopup)value);
            builder.CloseComponent();
        }
    }
}
