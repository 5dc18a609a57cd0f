using BlazorComponentBroker;
using BlazorComponentBus;
using DRARIRA.ActiveDirectory;
using DRARIRA.AssetDesk.API.BLL.AD;
using DRARIRA.AssetDesk.API.BLL.Custom;
using DRARIRA.AssetDesk.API.Core.Exceptions.FunctionServices;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Business;
using DRARIRA.AssetDesk.Controls.Classes;
using DRARIRA.AssetDesk.Controls.ClassFunction.Security;
using DRARIRA.AssetDesk.Controls.ClassFunction.Utilidad;
using DRARIRA.AssetDesk.Controls.Components.Controls.BaseControls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.DataAccessLayer.Business;
using DRARIRA.AssetDesk.Controls.DataAccessLayer.Business.GoToBusiness;
using DRARIRA.AssetDesk.Controls.DataAccessLayer.Repositoty;
using DRARIRA.AssetDesk.Controls.DataAccessLayer.Structure;
using DRARIRA.AssetDesk.Controls.FunctionServices;
using DRARIRA.AssetDesk.Controls.Qualification;
using DRARIRA.AssetDesk.Controls.Views.Menu;
using DRARIRA.AssetDesk.Controls.Views.PopUp;
using DRARIRA.AssetDesk.Controls.Views.Toast;
using DRARIRA.AssetDesk.Dtos;
using DRARIRA.AssetDesk.Dtos.Base;
using DRARIRA.AssetDesk.Dtos.Catalog.Filters;
using DRARIRA.AssetDesk.Dtos.Catalog;
using DRARIRA.AssetDesk.Dtos.Menu;
using DRARIRA.AssetDesk.Dtos.Options;
using DRARIRA.AssetDesk.Dtos.Parameters;
using DRARIRA.AssetDesk.Dtos.PopUp;
using DRARIRA.AssetDesk.Dtos.Qualification;
using DRARIRA.AssetDesk.Dtos.QualifyAssist;
using DRARIRA.AssetDesk.Dtos.Security.Common;
using DRARIRA.AssetDesk.Dtos.Toast;
using DRARIRA.AssetDesk.Localization;
using DRARIRA.Controls.Classes.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.JSInterop;
using Blazored.LocalStorage;
using DevExpress.Blazor.RichEdit.Internal;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls.ADClassesConfiguration.AD;
using DRARIRA.AssetDesk.Controls.ADClassesConfiguration;
using DRARIRA.AssetDesk.Controls.DataAccessLayer.Catalog;
using Microsoft.AspNetCore.Http;
using DRARIRA.AssetDesk.Controls.Views.Home;
using DRARIRA.AssetDesk.Controls.DataAccessLayer.Structure.Form;
using DevExpress.Blazor.RichEdit.Model;
using DRARIRA.AssetDesk.Dtos.Catalog.Entities;
using QuestPDF.Infrastructure;
using DRARIRA.AssetDesk.Dtos.ActiveDirectory;
using static DRARIRA.ActiveDirectory.Constant.Constant;
using static System.Net.WebRequestMethods;
using _Imports = DRARIRA.AssetDesk.Options._Imports;
using DRARIRA.AssetDesk.Dtos.QualifyAssist.Entities;
using DRARIRA.AssetDesk.Dtos.Security;
using DRARIRA.AssetDesk.API.Core;
using System.Text.Json;
using DRARIRA.AssetDesk.Controls.Report;
using DRARIRA.AssetDesk.Controls.DataAccessLayer.Repositoty.Report;
using DRARIRA.AssetDesk.Controls.Views.Home.Base;
using DevExpress.Blazor.RichEdit;
using DRARIRA.CommonFunct;
using System.Net.Http;

namespace DRARIRA.AssetDesk.Options
{
    /// <summary>
    /// Holds the injected services that the settings pages share: navigation, browser script calls,
    /// web-service clients and the directory-service connection helper. The alias at the top maps
    /// _Imports to this type, so the bare name resolves here and not to a generated imports class.
    /// </summary>
    public class _Imports
    {
        /// <summary>
        /// This method is empty, so calling it has no effect.
        /// </summary>
        protected void Execute()
        {
        }

        /// <summary>
        /// Each service is private, so pages cannot reach it through this type. Each page that
        /// needs one has to inject its own copy.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private NavigationManager Navigation { get; set; } = null!;
        /// <summary>
        /// Blazor's [Inject] is applied only to components that the renderer creates. Because this
        /// class is not a component, these properties get values only if something assigns them.
        /// The null! initializer suppresses nullable warnings; it does not supply a value.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private HttpClient httpClient { get; set; } = null!;
        /// <summary>
        /// This factory is kept separate from the plain HttpClient above. Application web-service
        /// calls go through it, while plain requests use the injected client.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
    }
}
