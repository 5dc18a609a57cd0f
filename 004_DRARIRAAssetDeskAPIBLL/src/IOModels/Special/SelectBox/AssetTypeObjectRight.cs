/*
 * Pairs a DeviceTypeID with a nullable ObjectRight value, shaped like AssetGroupObjectRight.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class AssetTypeObjectRight
{
    public int DeviceTypeID { get; set; }
    public int? ObjectRight { get; set; }
}
