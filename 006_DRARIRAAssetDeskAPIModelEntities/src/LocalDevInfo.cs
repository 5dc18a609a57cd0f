/*
 * Holds person, organization and location details attached to a device, along with contact data,
 * inventory number, cost center and info text. It also records who last updated it and when.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class LocalDevInfo : IEntity    
    {
        public LocalDevInfo()
        {
    
        }

        [Key]
        public int LocalDevInfoID { get; set; }
        /// <summary>
        /// Non-nullable DeviceID, so each row belongs to one device; unset, it is 0.
        /// </summary>
        public int DeviceID { get; set; }
        public string Employee { get; set; }
        public string PreName { get; set; }
        public string Company { get; set; }
        public string Office { get; set; }
        public string Department { get; set; }
        public string Room { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Info { get; set; }
        public string InventarNo { get; set; }
        public string CostCenter { get; set; }
        public string LastUpdateUser { get; set; }
        /// <summary>
        /// LastUpdate is a DateTime that stays DateTime.MinValue until it is set.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }

        public virtual Device Device { get; set; }
    }
}
