/*
 * Lookup row holding one service caption text under a long key, with the SWEnvironmentService rows
 * that reference it through SWEnvServiceCaptionID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWEnvServiceCaption : IEntity
    {
        public SWEnvServiceCaption()
        {
            // Empty on creation, so this back-reference set is not null on a new row.
            this.SWEnvironmentServices = new HashSet<SWEnvironmentService>();
        }
        [Key]
        public long SWEnvServiceCaptionID { get; set; }
        public string Caption { get; set; }
    
        public virtual ICollection<SWEnvironmentService> SWEnvironmentServices { get; set; }
    }
}
