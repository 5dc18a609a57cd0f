/*
 * Lookup of monitor manufacturers, each with an ID string and a description, holding the HWMonitor
 * rows related to it.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWMonManufact : IEntity   
    {
        public HWMonManufact()
        {
            // Starts the collection empty so callers can add or enumerate monitors without a null
            // check.
            this.HWMonitors = new HashSet<HWMonitor>();
        }

        [Key]
        public int HWMonManufactID { get; set; }
        public string ManufacturerID { get; set; }
        public string Description { get; set; }

        public virtual ICollection<HWMonitor> HWMonitors { get; set; }
    }
}
