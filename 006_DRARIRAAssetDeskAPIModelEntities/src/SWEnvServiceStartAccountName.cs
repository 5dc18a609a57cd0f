/*
 * Lookup row holding one start account name under a long key, with the SWEnvironmentService rows
 * that reference it through SWEnvServiceStartAccountNameID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWEnvServiceStartAccountName : IEntity
    {
        public SWEnvServiceStartAccountName()
        {
            // Empty on creation; the set compares services by object reference, so two distinct
            // objects with the same id both stay in it.
            this.SWEnvironmentServices = new HashSet<SWEnvironmentService>();
        }
        [Key]
        public long SWEnvServiceStartAccountNameID { get; set; }
        public string StartAccountName { get; set; }
    
        public virtual ICollection<SWEnvironmentService> SWEnvironmentServices { get; set; }
    }
}
