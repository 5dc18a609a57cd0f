/*
 * Blazor component code-behind whose one piece of state is the sensor record its parent supplies
 * through NodeData.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Components;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Sensor
{
    public partial class Mobile_Sensor_Detail
    {
        [Parameter]
        public HWMobileSensorIOModel NodeData { get; set; }
    }
}
