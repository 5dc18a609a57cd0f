/*
 * Records one directory node stored for a profile: its GUID, its parent's GUID, its domain, a
 * group node type and a check state.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADLoaderTreeObject : IEntity
    {
        public ADLoaderTreeObject()
        {
        }

        [Key]
        public int ADLoaderTreeObjectID { get; set; }

        public int? ADLoaderSettingsProfileID { get; set; }

        public string ADguid { get; set; }

        public int? TypeOfGroupNode { get; set; }

        public int? CheckState { get; set; }

        /// <summary>
        /// The parent is referenced by GUID text, not by a key or navigation, so linking to a
        /// parent means matching ParentADGuid against another row's ADguid.
        /// </summary>
        public string ParentADGuid { get; set; }

        public string Domain { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual ADLoaderSettingsProfile ADLoaderSettingsProfile { get; set; }
    }
}
