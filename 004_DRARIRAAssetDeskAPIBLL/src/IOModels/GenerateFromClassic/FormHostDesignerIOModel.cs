/*
 * Places one control for a TableName and ColumnName pair under a device group and optional device
 * type, using integer row, column, height and width factors and a required flag.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class FormHostDesignerIOModel
    {
        public int FormHostDesignerID { get; set; }
        public int DeviceGroupID { get; set; }
        public int? DeviceTypeID { get; set; }
        public string TableName { get; set; } = string.Empty;
        public string ColumnName { get; set; } = string.Empty;
        /// <summary>
        /// Starts false; null appears only when assigned.
        /// </summary>
        public bool? IsSystemControl { get; set; } = false;
        public int ControlEditingType { get; set; }
        public int PosFactorRow { get; set; }
        public int PosFactorColumn { get; set; }
        public int VerticalHeightFactor { get; set; }
        public int HorizontalWidthFactor { get; set; }
        /// <summary>
        /// DisplayColor and FontStyle are nullable ints, so null differs from 0, while the four
        /// factors above start at 0.
        /// </summary>
        public int? DisplayColor { get; set; }
        public int? FontStyle { get; set; }
        /// <summary>
        /// A plain bool starting false.
        /// </summary>
        public bool IsRequired { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
