/*
 * Blazor component code-behind that receives form detail data from its parent and keeps the sensor
 * node most recently passed to OnNodeSelected.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Sensor
{
    public partial class Mobile_Sensor
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Starts as an empty model rather than null, so it holds a value before any node is
        /// selected.
        /// </summary>
        HWMobileSensorIOModel NodeInfo { get; set; } = new HWMobileSensorIOModel();

        public void OnNodeSelected(HWMobileSensorIOModel nodeDetail)
        {
            NodeInfo = nodeDetail;
        }
    }
}
