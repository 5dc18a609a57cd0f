/*
 * Renders a tabbed detail view for one asset node and coordinates saving and cancelling across
 * whichever child editors were rendered. BuildRenderTree opens a DevExpress tab strip, and
 * BuildTabPages chooses the tabs from the node's asset group ID, the active license modules and
 * the user's rights list. Each child editor is captured into a field through a component reference
 * capture. Store, Cancel_Click and OnChangeResponsibleID then reach only editors that have been
 * rendered, and skip fields that are still null. Store saves the group-specific overview first and
 * then the info, commercial and localization tabs, and raises a toast when the combined result is
 * Saved.
 */
#region Using
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_01_TabOverviewByAssetGroup;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_02_TabInfo;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_03_TabCommercial;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_04_TabLocalization;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.CommonFunct;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Resources;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Net.Http.Json;
using DRARIRA.Controls.Controls.Common;
#endregion 

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview;

public class EnBloc_AssetOverview : ComponentBase
{
    #region Inject

    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    #endregion

    #region Parameter
    [Parameter]
    public NodeDetailData NodeDetailInfo { get; set; }
    #endregion

    #region CascadingParameter
    [CascadingParameter]
    public List<int> RightsList { get; set; }

    [CascadingParameter]
    public LicenseDataManagerAssetDesk LicenseData { get; set; }

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    #endregion

    #region Components
    /// <summary>
    /// Component references filled by the capture callbacks in AddDetailComponent and
    /// BuildAssetInfo; each stays null until its tab content has been rendered, which is why every
    /// use below is null-checked.
    /// </summary>
    private EnBloc_Asset_01_PCAndServer pcAndServer { get; set; }
    private EnBloc_Asset_02_SNMP snmp { get; set; }
    private EnBloc_Asset_03_Unmanaged unmanaged { get; set; }
    private EnBloc_Asset_04_Managed managed { get; set; }
    private EnBloc_Asset_05_Mobile mobile { get; set; }
    private EnBloc_Asset_10_Chattel chattel { get; set; }
    private EnBloc_Asset_20_Abstract abstractAssets { get; set; }
    private EnBloc_AssetInfo assetInfo { get; set; }
    private EnBloc_AssetCommercialData assetCommercialData { get; set; }
    private EnBloc_AssetLocalization assetLocalization { get; set; }
    #endregion

    #region Methods

    /// <summary>
    /// Combines the child results into one value and raises the saved toast at most once, rather
    /// than once per child.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        TypeOfStoreResult finalResult = TypeOfStoreResult.Nothing;

        // Only the first non-null group-specific editor in this chain is stored, so the order of
        // the checks decides which one wins if more than one reference has been captured.
        if (pcAndServer != null) finalResult = await pcAndServer.Store();
        else if (snmp != null) finalResult = await snmp.Store();
        else if (unmanaged != null) finalResult = await unmanaged.Store();
        else if (managed != null) finalResult = await managed.Store();
        else if (mobile != null) finalResult = await mobile.Store();
        else if (chattel != null) finalResult = await chattel.Store();
        else if (abstractAssets != null) finalResult = await abstractAssets.Store();

        // The info, commercial and localization tabs are always stored when present, but their
        // result only replaces Nothing. For example, overview Nothing then info Saved gives Saved,
        // while overview Saved keeps Saved whatever the later tabs return.
        if (assetInfo != null) { TypeOfStoreResult result = await assetInfo.Store(); if (finalResult == TypeOfStoreResult.Nothing) finalResult = result; }
        if (assetCommercialData != null) { TypeOfStoreResult result = await assetCommercialData.Store(); if (finalResult == TypeOfStoreResult.Nothing) finalResult = result; }
        if (assetLocalization != null) { TypeOfStoreResult result = await assetLocalization.Store(); if (finalResult == TypeOfStoreResult.Nothing) finalResult = result; }
        
        // The toast depends on the combined result, so it also appears when only one of the later
        // tabs reported Saved.
        if (finalResult == TypeOfStoreResult.Saved)
        {
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
            {
                ShowSavedDataSuccess = true
            });
        }

        return finalResult;
    }

    /// <summary>
    /// Unlike Store, every captured editor is cancelled here, including all group-specific ones
    /// that are non-null.
    /// </summary>
    public void Cancel_Click()
    {
        if (pcAndServer != null) pcAndServer.Cancel_Click();
        if (snmp != null) snmp.Cancel_Click();
        if (unmanaged != null) unmanaged.Cancel_Click();

        if (managed != null) managed.Cancel_Click();
        if (mobile != null) mobile.Cancel_Click();
        if (chattel != null) chattel.Cancel_Click();
        if (abstractAssets != null) abstractAssets.Cancel_Click();

        if (assetInfo != null) assetInfo.Cancel_Click();
        if (assetCommercialData != null) assetCommercialData.Cancel_Click();
        if (assetLocalization != null) assetLocalization.Cancel_Click();
    }

    /// <summary>
    /// Receives the responsible employee chosen on the info tab through the callback wired in
    /// BuildAssetInfo and passes it on to the localization tab; it does nothing if that tab was
    /// never rendered.
    /// </summary>
    public void OnChangeResponsibleID(int responsibleEmployeeID)
    {
        if (assetLocalization != null)
            assetLocalization.SetResponsibleID(responsibleEmployeeID);
    }
    #endregion

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxTabs>(0);
        builder.AddComponentParameter(1, "SizeMode", (SizeMode?)SizeMode.Large);
        // AllTabs makes the tab strip render the content of every tab, not only the active one, so
        // the references used by Store and Cancel_Click are captured without the user opening each
        // tab.
        builder.AddComponentParameter(2, "RenderMode", TabsRenderMode.AllTabs);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildTabPages);
        builder.CloseComponent();
    }

    private void BuildTabPages(RenderTreeBuilder builder)
    {
        // This is null when NodeDetailInfo is null; null is neither 0 nor 20, so such a node gets
        // the overview tab, which then renders an empty div.
        int? assetGroupID = NodeDetailInfo?.AssetType_AssetGroupID;

        // Group 0 gets no overview tab and shows localization first. Every other group gets the
        // overview tab and shows localization last, which is why localization appears in two
        // places with different sequence numbers.
        if (assetGroupID == 0)
        {
            if (IsModuleActive(TypeOfLicenseModuleAssetDesk.LifecycleLocalization) && HasRight(201))
                AddTabPage(builder, 4, ADLifecycleRESX.TabAssetLocalization, "Localization.png", BuildAssetLocalization(10));
        }
        else
        {
            AddTabPage(builder, 13, ADLifecycleRESX.TabOverview, "Overview.png", BuildOverviewByAssetGroup);
        }

        // Group 20 gets neither the info tab nor the commercial tab.
        if (assetGroupID != 20)
        {
            if (HasRight(197))
                AddTabPage(builder, 41, ADLifecycleRESX.TabAssetInfo, "Info.png", BuildAssetInfo);

            if (IsModuleActive(TypeOfLicenseModuleAssetDesk.LifecycleCommercial) && HasRight(87))
                AddTabPage(builder, 51, ADLifecycleRESX.TabAssetCommercial, "Commercial.png",
                    content => AddDetailComponent<EnBloc_AssetCommercialData>(content, 57, value => assetCommercialData = value));
        }

        if (assetGroupID != 0)
        {
            if (IsModuleActive(TypeOfLicenseModuleAssetDesk.LifecycleLocalization) && HasRight(201))
                AddTabPage(builder, 60, ADLifecycleRESX.TabAssetLocalization, "Localization.png", BuildAssetLocalization(66));
        }
    }

    /// <summary>
    /// Uses the sequence numbers from sequence to sequence + 5, so callers keep their start values
    /// at least six apart (for example 4, 13, 41, 51, 60) to keep render-tree sequences unique.
    /// </summary>
    private static void AddTabPage(RenderTreeBuilder builder, int sequence, string text, string iconFileName, RenderFragment content)
    {
        builder.OpenComponent<DxTabPage>(sequence);
        builder.AddComponentParameter(sequence + 1, "Text", text);
        builder.AddComponentParameter(sequence + 2, "TabIconUrl", "./Images/Icons/DetailTabs/" + iconFileName);
        builder.AddComponentParameter(sequence + 3, "CssClass", "tabPage");
        builder.AddComponentParameter(sequence + 4, "TabIconCssClass", "tabPageIcon");
        builder.AddAttribute(sequence + 5, "ChildContent", content);
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses sequence to sequence + 2. NodeDetailInfo is cast to FormDetailBaseData for the
    /// DetailBaseData parameter, and the untyped reference handed to the capture callback is cast
    /// back to TComponent.
    /// </summary>
    private void AddDetailComponent<TComponent>(RenderTreeBuilder builder, int sequence, Action<TComponent> capture) where TComponent : IComponent
    {
        builder.OpenComponent<TComponent>(sequence);
        builder.AddComponentParameter(sequence + 1, "DetailBaseData", (FormDetailBaseData)NodeDetailInfo);
        builder.AddComponentReferenceCapture(sequence + 2, value => capture((TComponent)value));
        builder.CloseComponent();
    }

    /// <summary>
    /// Returns a fragment rather than building directly, so the same localization content can be
    /// placed at either tab position with its own sequence base.
    /// </summary>
    private RenderFragment BuildAssetLocalization(int sequence)
    {
        return builder => AddDetailComponent<EnBloc_AssetLocalization>(builder, sequence, value => assetLocalization = value);
    }

    private void BuildOverviewByAssetGroup(RenderTreeBuilder builder)
    {
        // Each asset group maps to exactly one editor. Their sequence bases are spaced three
        // apart, because AddDetailComponent uses three sequence numbers.
        switch (NodeDetailInfo?.AssetType_AssetGroupID)
        {
            case 1:
                AddDetailComponent<EnBloc_Asset_01_PCAndServer>(builder, 19, value => pcAndServer = value);
                return;
            case 2:
                AddDetailComponent<EnBloc_Asset_02_SNMP>(builder, 22, value => snmp = value);
                return;
            case 3:
                AddDetailComponent<EnBloc_Asset_03_Unmanaged>(builder, 25, value => unmanaged = value);
                return;
            case 4:
                AddDetailComponent<EnBloc_Asset_04_Managed>(builder, 28, value => managed = value);
                return;
            case 5:
                AddDetailComponent<EnBloc_Asset_05_Mobile>(builder, 31, value => mobile = value);
                return;
            case 10:
                AddDetailComponent<EnBloc_Asset_10_Chattel>(builder, 34, value => chattel = value);
                return;
            case 20:
                AddDetailComponent<EnBloc_Asset_20_Abstract>(builder, 37, value => abstractAssets = value);
                return;
        }

        // Reached for any group ID not matched above, including null, so the overview tab still
        // has content.
        builder.AddMarkupContent(40, "<div></div>");
    }

    private void BuildAssetInfo(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EnBloc_AssetInfo>(47);
        // Passes OnChangeResponsibleID as the callback, with this component as the receiver,
        // linking the info tab to the localization tab.
        builder.AddComponentParameter(48, "OnResponsibleChange", EventCallback.Factory.Create<int>(this, OnChangeResponsibleID));
        builder.AddComponentParameter(49, "NodeDetailInfo", NodeDetailInfo);
        builder.AddComponentReferenceCapture(50, value => assetInfo = (EnBloc_AssetInfo)value);
        builder.CloseComponent();
    }

    private bool IsModuleActive(TypeOfLicenseModuleAssetDesk module)
    {
        // Yields false when LicenseData is null, when no module data comes back, or when the
        // module is inactive.
        return LicenseData?.GetModuleData(module)?.IsActive == true;
    }

    private bool HasRight(int right)
    {
        // A null rights list denies every right instead of throwing.
        return RightsList != null && RightsList.Contains(right);
    }
    #endregion

}
