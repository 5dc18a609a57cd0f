/*
 * Detail form for a device type that hands saving and cancelling to its overview tab and shows a
 * success toast after a successful save. The shared LstNotReload list in DetailDataInfo holds this
 * component's type name as a once-only marker. OnInitializedAsync clears the marker, and
 * OnParametersSetAsync sets it before calling CheckRights. CheckRights sets nothing here.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Orga.Detail.Tab;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Orga.Detail
{
    public partial class DetailDeviceType : ComponentBase, IFormDetail
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        #region NavigationStuff

        [CascadingParameter]
        List<int> IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }

        bool IFormDetail.Right_Editable { get; set; }

        #endregion NavigationStuff


        #region Tabs
        DeviceType_Overview deviceType_Overview { get; set; }

        #endregion Tabs

        /// <summary>
        /// Removing the type name lets a newly created instance run the setup again, even if an
        /// earlier instance left its marker in the shared list.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
                if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                    DetailDataInfo.LstNotReload.Remove(GetType().Name);
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
                return;

            // Returning before the marker is added means a later parameter update that brings the
            // rights list still runs the setup.
            if (((IFormDetail)this).RightsList == null)
                return;

            // Once the marker is present, repeated parameter updates skip CheckRights until a new
            // initialisation removes it.
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                return;
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            await CheckRights();
        }


        [CascadingParameter]
        EventCallback<DRARIRA.Controls.Controls.Common.DRARIRAToastNotificationArguments>
            ShowToastNotification
        { get; set; }

        public async Task<TypeOfStoreResult> Store()
        {
            // Before the tab reference is assigned there is nothing to save, so the result is
            // noData.
            if (deviceType_Overview == null)
                return TypeOfStoreResult.noData;

            TypeOfStoreResult result = await deviceType_Overview.Store();

            // Only success raises the toast; every other result goes back to the caller unchanged.
            if (result == TypeOfStoreResult.success)
                await ShowToastNotification.InvokeAsync(new()
                {
                    ShowSavedDataSuccess = true
                });

            return result;
        }


        [CascadingParameter]
        DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

        public async Task<TypeOfCancelResult> Cancel()
        {
            // noData stays the result when the overview tab reference is missing.
            TypeOfCancelResult types = TypeOfCancelResult.noData;

            if (deviceType_Overview != null)
                types = await deviceType_Overview.Cancel();

            return types;
        }

        /// <summary>
        /// Completes at once without touching Right_Readable or Right_Editable.
        /// </summary>
        public Task CheckRights()
        {
            return Task.CompletedTask;
        }
    }
}
