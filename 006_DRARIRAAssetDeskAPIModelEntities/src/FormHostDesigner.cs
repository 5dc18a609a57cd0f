/*
 * Places one table column as a control for a device group and an optional device type. It holds
 * row and column position factors, height and width factors, an editing type, an optional color
 * and font style, and required and system flags.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class FormHostDesigner : IEntity
    {
        public FormHostDesigner()
        {
        }

        [Key]
        public int FormHostDesignerID { get; set; }
        public int DeviceGroupID { get; set; }
        public int? DeviceTypeID { get; set; }
        public string? TableName { get; set; }
        public string? ColumnName { get; set; }
        public int ControlEditingType { get; set; }
        public int PosFactorRow { get; set; }
        public int PosFactorColumn { get; set; }
        public int VerticalHeightFactor { get; set; }
        public int HorizontalWidthFactor { get; set; }
        /// <summary>
        /// Nullable int, so "no color" is distinct from a color value of 0; the position and size
        /// factors above are non-nullable and start at 0.
        /// </summary>
        public int? DisplayColor { get; set; }
        public int? FontStyle { get; set; }
        public bool? IsSystemControl { get; set; }
        public bool IsRequired { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual DeviceGroup DeviceGroup { get; set; } = null!;
        public virtual DeviceType? DeviceType { get; set; }
    }
}
