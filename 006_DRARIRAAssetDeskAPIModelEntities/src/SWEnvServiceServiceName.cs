/*
 * Lookup row holding one service name under a long key, with the SWEnvironmentService rows that
 * reference it through SWEnvServiceServiceNameID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWEnvServiceServiceName : IEntity
    {
        public SWEnvServiceServiceName()
        {
            // A new lookup row starts with an empty, non-null set of referencing services.
            this.SWEnvironmentServices = new HashSet<SWEnvironmentService>();
        }
        [Key]
        public long SWEnvServiceServiceNameID { get; set; }
        public string ServiceName { get; set; }
    
        public virtual ICollection<SWEnvironmentService> SWEnvironmentServices { get; set; }
    }
}
