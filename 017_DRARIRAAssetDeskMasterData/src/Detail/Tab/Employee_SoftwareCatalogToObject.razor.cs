using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Net.Http.Json;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Classes.Contract;
using DRARIRA.AssetDesk.API.Core.Classes;
using DRARIRA.AssetDesk.API.Core.Classes.ReqResClasses;
using DRARIRA.AssetDesk.API.Core.Classes.DTO.CommunicationClasses;
using DRARIRA.AssetDesk.API.Core.Handlers;
using DRARIRA.AssetDesk.API.Core.Models.Database;
using DRARIRA.AssetDesk.Contract.Classes;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Classes;
using DRARIRA.AssetDesk.MasterData.Detail.DetailDataDefinitions;
using DRARIRA.AssetDesk.MasterData.UserControls;
using DRARIRA.AssetDesk.Protocol.Functions;
using DRARIRA.AssetDesk.Protocol.Handlers;
using DRARIRA.AssetDesk.Protocol.Models.ReferenceObject.GetReferenceContainer;
using DRARIRA.AssetDesk.Protocol.Models.ReferenceObject.GetReferenceProperty;
using DRARIRA.AssetDesk.Protocol.Module.ModuleFunctions;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using static System.Net.Mime.MediaTypeNames;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Controllers;

namespace DRARIRA.AssetDesk.MasterData.Detail.Tab;

public partial class Employee_SoftwareCatalogToObject: ComponentBase
{
    /// <summary>
    /// Set by the detail page that hosts this tab and passed unchanged to the tree list as its
    /// DetailDataInfo, which the tree list reads together with NodeType Employee to pick the linked
    /// catalog entries. This class never checks it for null.
    /// </summary>
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
}
