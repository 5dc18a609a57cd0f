using DRARIRA.AssetDesk.Orga.Logging;
using DevExpress.Blazor;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;

namespace DRARIRA.AssetDesk.Orga.Detail
{
    public partial class DetailChattelType : ComponentBase, IFormDetail
    {
        #region Parameter
        //Das ist der einzige Parameter (Type FormDetailBaseData). Alle anderen müssen sowohl von außen befüllt werden als auch als FormDetailBaseData zurück übergeben werden. z.B  MasterVeranstaltungID = DetailDataInfo.MasterVeranstaltungID;
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }
        #endregion
        #region Interface 
        [CascadingParameter]
        List<int> IFormDetail.RightsList { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }
        #endregion
        #region Tab
        //Vergabe von Namen für die entspechenden Tabs
        Tab.ChattelType_Overview chattelType_Overview { get; set; }
        #endregion

        #region Initialisierung
        /// <summary>
        /// LstNotReload is shared with the other controls through DetailDataInfo and keyed by type
        /// name. A fresh instance must clear its own entry, or its first OnParametersSetAsync would
        /// be skipped.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            //Beim ersten Laden wir der Name aus der Liste entfernt, so wird das erste Reagieren der Tabs auf OnParametersSetAsync hinterher auch nicht unterdrückt.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

            return base.OnInitializedAsync();
        }

        #endregion
        #region ReInitialisierung
        protected override async Task OnParametersSetAsync()
        {
            // These early returns do not add the name to LstNotReload. A later parameter update
            // that brings both values will still run the setup.
            if (DetailDataInfo == null)
            {
                return;
            }
            // The cast is needed because RightsList is an explicit interface member. It is a
            // cascading parameter and may still be null on the first pass.
            if (((IFormDetail)this).RightsList == null)
            {
                return;
            }

            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                //Hier kommen wir rein, wenn wir das Formular wieder geöffnet haben nach
                //dem wir auf canceln geklickt hatten
                //LstNotReload enthält alle Namen von Controls
                //Wenn diese beim cancel wieder angezeigt/wieder benutzt werden, dann start OnParametersSetAsync
                //Die Namen-Liste wird aber immer noch kompett mit übergeben.
                //Dese Zeile blockiert so doppelten Aufruf
                return;
            }

            // The name is added before awaiting CheckRights, so a re-entrant OnParametersSetAsync
            // during the await returns early.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            await CheckRights();

        }
        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        //Funktion Speichern: Tab-Controller speichern aufrufen
        public async Task<TypeOfStoreResult> Store()
        {
            // The tab reference exists only after the tabs rendered. Before that nothing is stored
            // and no toast is shown.
            if (chattelType_Overview == null)
            {
                return TypeOfStoreResult.None;
            }

            TypeOfStoreResult resultResult = await this.chattelType_Overview.Store();

            // The saved toast appears only on Success. Any other result is passed on silently.
            if (resultResult == TypeOfStoreResult.Success)
            {
                await this.ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                {
                    ShowSavedDataSuccess = true,
                });
            }

            return resultResult;
        }
        [CascadingParameter] private Controls.Controls.DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
        //Funktion Abbrechen: Tab-Controller abbrechen aufrufen
        public async Task<TypeOfCancelResult> Cancel()
        {
            // Default is returned when the overview tab has not rendered yet.
            var result = TypeOfCancelResult.Default;

            if (chattelType_Overview != null)
            {
                result = await this.chattelType_Overview.Cancel();
            }

            return result;
        }
        #endregion

        public Task CheckRights()
        {

            return Task.CompletedTask;
        }
    }
}
