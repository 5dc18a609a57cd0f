namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "MSCountryCode" 
    /// </summary>
    public class MSCountryCodeIOModel
    {
        public int MSCountryCodeID { get; set; } = 0;
        public string CountryName { get; set; } = string.Empty;
        /// <summary>
        /// Held as a number, so any leading zero cannot be kept.
        /// </summary>
        public int TAPITelephoneCode { get; set; } = 0;
        public DateTime LastUpdate { get; set; }
    }
}
