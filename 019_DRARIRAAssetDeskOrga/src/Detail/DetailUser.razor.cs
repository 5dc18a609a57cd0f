/*
 * Detail form for a user. It runs its rights check once per marker cycle through the type name
 * kept in the shared LstNotReload list, clearing the marker on initialisation and setting it after
 * the guards in OnParametersSetAsync pass. Saving and cancelling go only through the overview tab,
 * and a successful save raises a toast through the cascading callback. CheckRights derives both
 * access flags from one right number. A role-change callback keeps the latest role selection.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Orga.Detail.Tab;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Orga.Detail
{
    public partial class DetailUser : ComponentBase, IFormDetail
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

        UserRole_Rights userRole_Rights { get; set; }

        UserRole_CompanyCode userRole_CompanyCode { get; set; }

        User_Overview user_Overview { get; set; }

        UserAdminIOModel UserInfo { get; set; }

        #endregion Tabs

        [CascadingParameter]
        public bool SPECIALCompanyCodeWithout
        { get; set; }

        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
                if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                    DetailDataInfo.LstNotReload.Remove(GetType().Name);

            // A fresh empty model is created on every initialisation, so UserInfo is not null
            // before any data is loaded.
            UserInfo = new();

            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
                return;

            // Without the cascading rights list there is nothing to check; the marker is not set,
            // so a later update with rights still runs CheckRights.
            if (((IFormDetail)this).RightsList == null)
                return;

            // The marker makes repeated parameter updates skip CheckRights until the component is
            // initialised again.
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
            // Only the overview tab takes part in saving; the role and company code tab references
            // are not consulted here.
            if (user_Overview == null)
                return TypeOfStoreResult.noData;

            TypeOfStoreResult result = await user_Overview.Store();

            // The toast is shown only for success; other results are passed back unchanged.
            if (result == TypeOfStoreResult.success)
                await ShowToastNotification.InvokeAsync(new()
                {
                    ShowSavedDataSuccess = true
                });

            return result;
        }

        public async Task<TypeOfCancelResult> Cancel()
        {
            TypeOfCancelResult types = TypeOfCancelResult.noData;

            // Without an overview tab the result stays noData.
            if (user_Overview != null)
                types = await user_Overview.Cancel();

            return types;
        }

        public Task CheckRights()
        {
            // Both flags come from right 13, so the list [5, 13] makes the form readable and
            // editable, while [5] leaves both false.
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(13);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(13);


            return Task.CompletedTask;
        }

        private IEnumerable<UserRoleIOModel> UserRoles { get; set; }

        /// <summary>
        /// Replaces the stored sequence reference with the one passed in; nothing else reads it
        /// here.
        /// </summary>
        private void OnUserRoleChanged(IEnumerable<UserRoleIOModel> lstUserRoles)
        {
            UserRoles = lstUserRoles;
        }
    }
}
