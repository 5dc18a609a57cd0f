/*
 * Pairs a device type ID with a TypeOfFormType value.
 */
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Lifecycle.ObjectHandover
{
    public class ProtocolDeviceTypeReponseModel
    {
        public int DeviceTypeID { get; set; }
        public TypeOfFormType FormType { get; set; }
    }
}
