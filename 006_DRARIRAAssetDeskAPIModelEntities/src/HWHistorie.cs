/*
 * Holds one change entry for a device's hardware: which item and property changed, the new and
 * previous values as text, a status code and an optional check date.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWHistorie : IEntity    
    {
        public HWHistorie()
        {
    
        }

        [Key]
        public int HWHistorieID { get; set; }
        public int DeviceID { get; set; }
        public string HWName { get; set; }
        public string HWProperty { get; set; }
        public string ValueNew { get; set; }
        public string ValueBefore { get; set; }
        /// <summary>
        /// An int code given no meaning in this class; unset, it is 0.
        /// </summary>
        public int HistorieStatus { get; set; }
        public Nullable<System.DateTime> Checkdate { get; set; }

        public virtual Device Device { get; set; }
    }
}
