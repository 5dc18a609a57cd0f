/*
 * Code-behind for a Blazor component that takes form detail data from its parent through one
 * parameter.
 */
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Net.Http.Json;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using static System.Net.Mime.MediaTypeNames;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Controllers;

namespace DRARIRA.AssetDesk.MasterData.Detail.Tab;

public partial class Employee_SoftwareCatalogToObject: ComponentBase
{
    /// <summary>
    /// The parent component sets this through Blazor parameter binding; if the parent omits it, it
    /// stays null.
    /// </summary>
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
}
