/*
 * Defines a root set for a ProjectType with a RootID, a caption, two detail field names and
 * IsDefault and IsActive flags, and collects the KomXworkProjectSetting rows related to it.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class KomXworkRootSet : IEntity
    {
        public KomXworkRootSet()
        {
            // Initialized empty so settings can be added before any are loaded.
            this.KomXworkProjectSettings = new HashSet<KomXworkProjectSetting>();
        }

        [Key]
        public long KomXworkRootSetID { get; set; }
        public int ProjectType { get; set; }
        public int RootID { get; set; }
        public string Caption { get; set; }
        public string DetailFieldNameProject { get; set; }
        public string DetailFieldNameDocument { get; set; }
        /// <summary>
        /// Both flags read false until set; nothing here limits IsDefault to one set per
        /// ProjectType.
        /// </summary>
        public bool IsDefault { get; set; }
        public bool IsActive { get; set; }
    
        public virtual ICollection<KomXworkProjectSetting> KomXworkProjectSettings { get; set; }
    }
}
