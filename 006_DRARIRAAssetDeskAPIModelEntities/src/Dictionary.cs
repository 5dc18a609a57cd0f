/*
 * Holds one translation entry for a table and column name, with text in four languages and a
 * nullable CanOverwrite flag. Its key is a long, not an int.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Dictionary : IEntity
    {
        public Dictionary()
        {
        }

        [Key]
        public long DictionaryID { get; set; }
        public string? Tablename { get; set; }
        public string? Columnname { get; set; }
        public string? TranslationGerman { get; set; }
        public string? TranslationEnglish { get; set; }
        public string? TranslationFrench { get; set; }
        public string? TranslationPolish { get; set; }
        public bool? CanOverwrite { get; set; }
    }
}
