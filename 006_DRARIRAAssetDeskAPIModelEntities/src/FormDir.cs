/*
 * Stores one directory string for a form type, through FormTypeID and the required FormType
 * navigation, with last-update stamps.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class FormDir : IEntity
    {
        public FormDir()
        {
        }

        [Key]
        public int FormDirID { get; set; }
        public int FormTypeID { get; set; }
        public string? Directory { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        /// <summary>
        /// Null on a new instance despite the initializer, which only silences the nullable
        /// warning.
        /// </summary>
        public virtual FormType FormType { get; set; } = null!;
    }
}
