/*
 * Defines a form type with a type number, text and optional culture, and collects its form
 * directories and form files, both started empty.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class FormType : IEntity
    {
        public FormType()
        {
            FormDirs = new HashSet<FormDir>();
            FormFiles = new HashSet<FormFile>();
        }

        [Key]
        public int FormTypeID { get; set; }
        public int FormTypeType { get; set; }
        public string? FormTypeText { get; set; }
        public int? CultureCodeID { get; set; }
        /// <summary>
        /// Only a LastUpdate stamp here, without the user fields the other entities carry.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        public virtual CultureCode? CultureCode { get; set; }
        public virtual ICollection<FormDir> FormDirs { get; set; }
        public virtual ICollection<FormFile> FormFiles { get; set; }
    }
}
