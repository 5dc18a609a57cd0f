/*
 * Lookup of inspection methods, each with text and an optional Deadline, holding a collection of
 * related Devices.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class InspectionMethod : IEntity   
    {
        public InspectionMethod()
        {
            // Starts Devices as an empty set so it can be added to or enumerated without a null
            // check.
            this.Devices = new HashSet<Device>();
        }

        [Key]
        public int InspectionMethodID { get; set; }
        public string InspectionMethodText { get; set; }
        public Nullable<int> Deadline { get; set; }
    
        public virtual ICollection<Device> Devices { get; set; }
    }
}
