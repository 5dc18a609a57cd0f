/*
 * Shows a contract group as two tabs, an overview and a user-role rights tab, and passes cancel
 * and store requests on to the components inside them. The shared DetailDataInfo holds
 * LstNotReload, a list of component type names that marks which components have already loaded.
 * OnInitializedAsync removes this component's name from that list, and OnParametersSetAsync adds
 * it back and then derives the read and edit flags from the cascaded RightsList. Both child
 * components are reached through references that are captured while rendering, so Cancel and Store
 * can only work with children that have already rendered. Store saves the overview first and the
 * rights tab second, and it raises a toast only when the combined result is Success.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Contract.Resources;
using DevExpress.Blazor;
using System.Linq;
using DRARIRA.AssetDesk.Orga.Detail.Tab;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;


namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail
{
    /// <summary>
    /// The IFormDetail rights members are implemented explicitly, so this class reaches them only
    /// through a cast to IFormDetail.
    /// </summary>
    public class DetailContractGroup : ComponentBase, IFormDetail
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        #region Inject

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private SaleTaxHelper SaleTaxClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        #endregion Inject

        #region IFormDetail


        /// <summary>
        /// While this cascaded list is null, OnParametersSetAsync returns early and CheckRights
        /// leaves both flags unchanged, which is false by default.
        /// </summary>
        [CascadingParameter]
        List<int> IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }

        bool IFormDetail.Right_Editable { get; set; }

        #endregion IFormDetail

        #region Child Components


        /// <summary>
        /// This is set by the reference capture in BuildRenderTree and stays null until the first
        /// render, so Store returns Fail and Cancel returns Init if they are called before then.
        /// </summary>
        ContractGroup_Overview contractGroup_Overview { get; set; }

        AbstractRight_UserRole abstractRight_UserRole { get; set; }

        #endregion Child Components

        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
            {
                // The name is removed when a new instance starts so that its first
                // OnParametersSetAsync runs CheckRights, even if an earlier instance left the name
                // in the shared list.
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
                }
            }


            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
                return;

            if (((IFormDetail)this).RightsList == null)
                return;

            // Once the name is in the list, later parameter updates skip CheckRights until the
            // name is removed again.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;

            // The name is added before the await, so a parameter update that arrives during
            // CheckRights finds it and returns.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);



            await CheckRights();




        }


        #region Public Methods interface


        /// <summary>
        /// The result starts at Init and is replaced by the overview's result. The rights tab is
        /// asked only when the overview returned Save, and its result then replaces that Save. For
        /// example, if the overview answers Save and the rights tab answers something else, the
        /// rights tab's answer is returned.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {

            #region init

            TypeOfCancelResult typcancel = TypeOfCancelResult.Init;


            #endregion init

            #region cancel internal components

            if (contractGroup_Overview != null)
            {
                TypeOfCancelResult typ = await contractGroup_Overview.Cancel();

                typcancel = typ;
            }

            #endregion cancel internal components

            #region cancel external components

            if (typcancel == TypeOfCancelResult.Save)
            {
                if (abstractRight_UserRole != null)
                {
                    TypeOfCancelResult typ = await abstractRight_UserRole.Cancel();

                    typcancel = typ;
                }
            }

            #endregion cancel external components

            return typcancel;
        }















        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        public async Task<TypeOfStoreResult> Store()
        {
            // Without the overview nothing is stored, not even the rights tab.
            if (contractGroup_Overview == null)
            {
                return TypeOfStoreResult.Fail;
            }


            TypeOfStoreResult resultTot = await contractGroup_Overview.Store();

            // If the overview fails, the rights tab is not stored and Fail is returned.
            if (resultTot != TypeOfStoreResult.Fail)
            {

                #region external abstract controls
                if (abstractRight_UserRole != null)
                {
                    TypeOfStoreResult resultRight = await abstractRight_UserRole.Store();

                    // The overview result wins unless it is NoChanges or the rights tab fails. For example, Success from
                    // the overview and NoChanges from the rights tab still gives Success, while
                    // NoChanges from the overview and Success from the rights tab gives Success
                    // from the rights tab.
                    if (resultTot == TypeOfStoreResult.NoChanges || resultRight == TypeOfStoreResult.Fail)
                    {
                        resultTot = resultRight;
                    }

                }
                #endregion external abstract controls

            }

            // NoChanges and Fail return without a toast.
            if (resultTot == TypeOfStoreResult.Success)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                    {
                        ShowSavedDataSuccess = true
                    });
            }

            return resultTot;
        }






        /// <summary>
        /// Each flag is true only if the list contains that right's enum value cast to int. For
        /// example, a list that holds only ContractGroupDetail gives Readable true and Editable
        /// false.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;




            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains((int)TypeOfRight.ContractGroupEdit);

            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains((int)TypeOfRight.ContractGroupDetail);



            return Task.CompletedTask;
        }
        #endregion Public Methods interface

        #region Layout

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers are fixed constants from 0 to 29, so Blazor's diffing can match
            // each element and attribute between renders.
            builder.OpenComponent<DxTabs>(0);
            builder.AddComponentParameter(1, "SizeMode", (SizeMode?)SizeMode.Large);
            // AllTabs asks the tab control to render every page, not just the active one, which
            // lets both reference captures be set without the user opening the rights tab.
            builder.AddComponentParameter(2, "RenderMode", TabsRenderMode.AllTabs);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                tabsBuilder.OpenComponent<DxTabPage>(4);
                tabsBuilder.AddComponentParameter(5, "Text", ADContractRESX.ContractGroup);
                tabsBuilder.AddComponentParameter(6, "TabIconUrl", "./Images/Icons/DetailTabs/Overview.png");
                tabsBuilder.AddComponentParameter(7, "CssClass", "tabPage");
                tabsBuilder.AddComponentParameter(8, "TabIconCssClass", "tabPageIcon");
                tabsBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(pageBuilder =>
                {
                    pageBuilder.OpenElement(10, "div");
                    pageBuilder.AddAttribute(11, "class", "my-2");
                    pageBuilder.OpenComponent<ContractGroup_Overview>(12);
                    pageBuilder.AddComponentParameter(13, "DetailDataInfo", DetailDataInfo);
                    // Cancel and Store use this captured reference to reach the overview.
                    pageBuilder.AddComponentReferenceCapture(14, value => contractGroup_Overview = (ContractGroup_Overview)value);
                    pageBuilder.CloseComponent();
                    pageBuilder.CloseElement();
                }));
                tabsBuilder.CloseComponent();
                tabsBuilder.AddMarkupContent(15, "\r\n    ");
                tabsBuilder.OpenComponent<DxTabPage>(16);
                tabsBuilder.AddComponentParameter(17, "Text", ADContractRESX.Right);
                tabsBuilder.AddComponentParameter(18, "TabIconUrl", "./Images/Icons/DetailTabs/UserRole.png");
                tabsBuilder.AddComponentParameter(19, "CssClass", "tabPage");
                tabsBuilder.AddComponentParameter(20, "TabIconCssClass", "tabPageIcon");
                tabsBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(pageBuilder =>
                {
                    pageBuilder.OpenElement(22, "div");
                    pageBuilder.AddAttribute(23, "class", "my-2");
                    pageBuilder.OpenComponent<AbstractRight_UserRole>(24);
                    pageBuilder.AddComponentParameter(25, "DetailDataInfo", DetailDataInfo);
                    // The cast to a nullable enum matches the parameter type. ContractGroup tells
                    // the rights component which kind of object these user roles belong to.
                    pageBuilder.AddComponentParameter(26, "AbstractRefType", (TypeOfUserRoleToAbstract?)TypeOfUserRoleToAbstract.ContractGroup);
                    // Store and Cancel use this captured reference to reach the rights tab.
                    pageBuilder.AddComponentReferenceCapture(27, value => abstractRight_UserRole = (AbstractRight_UserRole)value);
                    pageBuilder.CloseComponent();
                    pageBuilder.CloseElement();
                }));
                tabsBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(28, "\r\n\r\n");
            // The style block forces display: inherit with !important on every element with the
            // dxbl-row class on the page while this component is shown.
            builder.AddMarkupContent(29, "<style>\r\n    .dxbl-row {\r\n        display: inherit !important;\r\n    }\r\n</style>");
        }

        #endregion Layout
    }
}
