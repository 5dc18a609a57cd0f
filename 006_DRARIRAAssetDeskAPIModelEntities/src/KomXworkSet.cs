/*
 * Stores one named setting as a SettingName and SettingValue string pair under a long key, with no
 * relations.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class KomXworkSet : IEntity    
    {
        public KomXworkSet()
        {
            
        }

        [Key]
        public long KomXworkSetID { get; set; }
        /// <summary>
        /// Both name and value are strings, so any typed value has to be parsed by the caller.
        /// </summary>
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
    }
}
