namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "MSLanguageCode" 
    /// </summary>
    public class MSLanguageCodeIOModel
    {
        public int MSLanguageCodeID { get; set; } = 0;
        public string LanguageName { get; set; } = string.Empty;
        /// <summary>
        /// The language code is numeric and defaults to 0.
        /// </summary>
        public int LanguageCode { get; set; } = 0;
        public DateTime LastUpdate { get; set; }
    }
}
