/*
 * Holds German, English, French and Polish text for one Tablename and Columnname pair.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DictionaryIOModel
    {
        public long DictionaryID { get; set; }
        public string Tablename { get; set; } = string.Empty;
        public string Columnname { get; set; } = string.Empty;
        public string TranslationGerman { get; set; } = string.Empty;
        public string TranslationEnglish { get; set; } = string.Empty;
        public string TranslationFrench { get; set; } = string.Empty;
        public string TranslationPolish { get; set; } = string.Empty;
        /// <summary>
        /// Starts as false, so a new row is not overwritable; null appears only when it is
        /// assigned.
        /// </summary>
        public bool? CanOverwrite { get; set; } = false;

        
    }
}
