/*
 * Lookup row holding one service path name under a long key, with the SWEnvironmentService rows
 * that reference it through SWEnvServicePathNameID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWEnvServicePathName : IEntity
    {
        public SWEnvServicePathName()
        {
            // Starts empty so the referencing services can be added without a null check.
            this.SWEnvironmentServices = new HashSet<SWEnvironmentService>();
        }
        [Key]
        public long SWEnvServicePathNameID { get; set; }
        public string PathName { get; set; }
    
        public virtual ICollection<SWEnvironmentService> SWEnvironmentServices { get; set; }
    }
}
