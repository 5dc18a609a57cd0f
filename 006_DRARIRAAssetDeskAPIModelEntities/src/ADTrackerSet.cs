/*
 * Stores one named setting as a text value under an int ID; nothing here makes SettingName unique.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADTrackerSet : IEntity
    {
        public ADTrackerSet()
        {
        }

        [Key]
        public int ADTrackerSetID { get; set; }

        public string SettingName { get; set; }

        public string SettingValue { get; set; }
    }
}
