/*
 * Groups SWLicenses entries under a type name and description, with a SystemEntry flag and
 * last-update audit fields.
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
    public partial class LicenseGroup : IEntity    
    {
        public LicenseGroup()
        {
            // Starts the SWLicensess set empty so licenses can be added without a null check.
            this.SWLicensess = new HashSet<SWLicenses>();
        }

        [Key]
        public int LicenseGroupID { get; set; }
        public string TypeName { get; set; }
        public string Descr { get; set; }
        /// <summary>
        /// Nullable, so an entry can leave its system-entry state unrecorded.
        /// </summary>
        public Nullable<bool> SystemEntry { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual ICollection<SWLicenses> SWLicensess { get; set; }

    }
}
