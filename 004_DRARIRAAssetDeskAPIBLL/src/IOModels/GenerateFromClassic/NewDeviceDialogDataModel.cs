/*
 * Holds the values for creating a new device as plain settable properties, with no logic of its
 * own.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{


    /// <summary>
    /// Domain has no initializer and starts as null, while ObjectName and InventoryNo start empty.
    /// ParentLogGroupID is a plain int, so an unset value reads as 0, whereas the nullable IDs stay
    /// null until assigned. NameByNumberGenerator defaults to false.
    /// </summary>
    public class NewDeviceDialogDataModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ObjectName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InventoryNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceTypeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceGroupID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool NameByNumberGenerator { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int ParentLogGroupID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? CostCenterID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? CompanyCodeID { get; set; }

        #endregion

    }
}
