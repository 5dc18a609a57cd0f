/*
 * Stores one named setting as text, with an optional byte-array value.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADManagerSet : IEntity
    {
        public ADManagerSet()
        {
        }

        [Key]
        public int ADManagerSetID { get; set; }

        /// <summary>
        /// Nothing here makes SettingName unique.
        /// </summary>
        public string SettingName { get; set; }

        public string SettingValue { get; set; }

        public byte[] SettingValueImage { get; set; }
    }
}
