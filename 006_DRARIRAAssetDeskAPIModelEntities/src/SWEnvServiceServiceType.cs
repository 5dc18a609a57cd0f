/*
 * Lookup row holding one service type text under a long key, with the SWEnvironmentService rows
 * that reference it through SWEnvServiceServiceTypeID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWEnvServiceServiceType : IEntity
    {
        public SWEnvServiceServiceType()
        {
            // Created empty, so counting referencing services on a new row gives 0 instead of
            // failing.
            this.SWEnvironmentServices = new HashSet<SWEnvironmentService>();
        }
        [Key]
        public long SWEnvServiceServiceTypeID { get; set; }
        public string ServiceType { get; set; }
    
        public virtual ICollection<SWEnvironmentService> SWEnvironmentServices { get; set; }
    }
}
