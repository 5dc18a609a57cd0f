/*
 * Lookup of HWTPM manufacturers keyed by a long, holding a numeric ManufacturerID, a description
 * and the related HWTPM rows.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWTPMManufact : IEntity    
    {
        public HWTPMManufact()
        {
            // Initialized empty so the collection is never null right after construction.
            this.HWTPMs = new HashSet<HWTPM>();
        }

        [Key]
        public long HWTPMManufactID { get; set; }
        public long ManufacturerID { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<HWTPM> HWTPMs { get; set; }
    }
}
