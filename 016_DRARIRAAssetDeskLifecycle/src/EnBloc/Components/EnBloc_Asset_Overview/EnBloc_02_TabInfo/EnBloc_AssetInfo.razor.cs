/*
 * Hosts the two detail panels of the asset info tab, one for the virtual system and one for the
 * responsible person, and shows at most one of them at a time based on a node key. Save and cancel
 * requests from the owner are passed to whichever child panels exist, and the results of saving
 * are merged into one result. A change of responsible employee is passed upward through the
 * OnResponsibleChange callback.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_02_TabInfo.Detail;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_04_TabLocalization;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.CommonFunct;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_02_TabInfo
{
    public partial class EnBloc_AssetInfo : ComponentBase
    {

        #region Inject

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        #endregion Inject

        #region Parameter
        [Parameter] public NodeDetailData NodeDetailInfo { get; set; }

        [CascadingParameter] public int ResponsibleId { get; set; }

        /// <summary>
        /// Raised by OnChangeResponsibleID with the newly chosen employee ID.
        /// </summary>
        [Parameter] public EventCallback<int> OnResponsibleChange { get; set; }
        #endregion Parameter

        #region Property


        #endregion Property


        #region Initialize Data

        private bool visibleVirtualSystem = false;
        private bool visibleResponsible = false;

        /// <summary>
        /// Both flags are cleared first, so at most one panel is visible. Any key other than "vs"
        /// or "rs", such as "root" or null, hides both panels. These are the same keys the info
        /// tree uses for its child nodes.
        /// </summary>
        public void OnNodeSelected(string targetNodeType)
        {
            visibleVirtualSystem = visibleResponsible = false;
            switch (targetNodeType)
            {
                case "vs":
                    visibleVirtualSystem = true;
                    break;
                case "rs":
                    visibleResponsible = true;
                    break;
            }
        }

        #endregion Initialize Data

        private EnBloc_AssetLocalization assetLocalization { get; set; }

        /// <summary>
        /// به صورت جداگانه برگه سیستم مجازی و متصدی را ذخیره می کند
        /// </summary>
        /// <returns>نتیجه کلی ذخیره زیر برگه ها</returns>
        public async Task<TypeOfStoreResult> Store()
        {
            // Both existing children are always stored. The first result that is not NoNeedStore
            // is kept. For example, if the virtual system returns a real result and the
            // responsible panel returns another, the virtual system's result is returned. If the
            // virtual system returns NoNeedStore, the responsible panel's result is returned.
            TypeOfStoreResult result = TypeOfStoreResult.NoNeedStore;

            // A child reference that is null is skipped, so its panel takes no part in the save.
            if (virtualSystem != null)
            {
                TypeOfStoreResult resultAssetType_AssetGroup = await virtualSystem.Store();
                if (result == TypeOfStoreResult.NoNeedStore)
                    result = resultAssetType_AssetGroup;
            }
            if (responsible != null)
            {
                TypeOfStoreResult resultResponsible = await responsible.Store();
                if (result == TypeOfStoreResult.NoNeedStore)
                    result = resultResponsible;
            }

            return result;
        }

        /// <summary>
        /// Forwards cancel to each child panel that is present, the same way Store does.
        /// </summary>
        public void Cancel_Click()
        {
            if (virtualSystem != null)
                virtualSystem.Cancel_Click();
            if (responsible != null)
                responsible.Cancel_Click();
        }
        public void OnChangeResponsibleID(int responsibleEmployeeID)
        {
            // The returned task is not awaited, so this method returns before the parent's handler
            // completes.
            OnResponsibleChange.InvokeAsync(responsibleEmployeeID);
        }

        #region Child Property
        /// <summary>
        /// References to the child panels, used only by Store and Cancel_Click; either one may be
        /// null.
        /// </summary>
        private EnBloc_VirtualSystem_Detail virtualSystem { get; set; }
        private EnBloc_Responsible_Detail responsible { get; set; }
        #endregion Child Property
    }
}
