/*
 * Tracks one inspection for a device: last and optional next inspection dates, method text,
 * deadline, notice, inspector, an active flag and last-update audit fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class InspectionLabel : IEntity   
    {
        public InspectionLabel()
        {

        }

        [Key]
        public int InspectionLabelID { get; set; }
        public int DeviceID { get; set; }
        public System.DateTime LastInspection { get; set; }
        /// <summary>
        /// NextInspection is nullable while LastInspection is not, so a label may have no scheduled
        /// next date; nothing here computes it from Deadline.
        /// </summary>
        public Nullable<System.DateTime> NextInspection { get; set; }
        public string InspectionMethod { get; set; }
        public int Deadline { get; set; }
        public string Notice { get; set; }
        public string InspectedBy { get; set; }
        public bool IsActive { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
