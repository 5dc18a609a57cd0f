/*
 * Pairs a DeviceGroupID with a nullable ObjectRight value.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class AssetGroupObjectRight
{
    public int DeviceGroupID { get; set; }
    public int? ObjectRight { get; set; }
}
