/*
 * Service type entry for a selection list; DeviceTypeID is nullable, so a service type need not
 * name a device type.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class ServiceTypeSelectListItem
{
    public int ServiceTypeID { get; set; }
    public int? DeviceTypeID { get; set; }
    public string? ServiceTypeName { get; set; }
    public string? Description { get; set; }
}
