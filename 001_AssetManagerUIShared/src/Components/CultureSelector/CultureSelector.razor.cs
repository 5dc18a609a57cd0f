using DRARIRA.AssetDesk.Controls.Classes;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.CommonFunct;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;

namespace AssetManagerUI.Shared.Components.CultureSelector
{
    public partial class CultureSelector
    {

    }
}
