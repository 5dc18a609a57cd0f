/*
 * Exposes three client-side data switches as Blazor component parameters. Each parameter reads and
 * writes straight through to the ClientSideModelSettings held in the component's Model, so the
 * values live in that settings object.
 */
using DevExpress.Blazor.Reporting.Base;
using DevExpress.XtraReports.Web.ClientControls;
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor.Reporting {
    public class ClientSideModelSettingsModelBase : SettingsModel {
        /// <summary>
        /// Created with the model so the setters below never dereference a null ModelSettings.
        /// </summary>
        public ClientSideModelSettings ModelSettings { get; set; } = new ClientSideModelSettings();
    }

    public class ClientSideModelSettingsBase : SettingsComponent<ClientSideModelSettingsModelBase> {
        [Parameter]
        public bool IncludeLocalization {
            get => Model.ModelSettings.IncludeLocalization;
            set => Model.ModelSettings.IncludeLocalization = value;
        }

        [Parameter]
        public bool IncludeCldrData {
            get => Model.ModelSettings.IncludeCldrData;
            set => Model.ModelSettings.IncludeCldrData = value;
        }

        [Parameter]
        public bool IncludeCldrSupplemental {
            get => Model.ModelSettings.IncludeCldrSupplemental;
            set => Model.ModelSettings.IncludeCldrSupplemental = value;
        }
    }
}
