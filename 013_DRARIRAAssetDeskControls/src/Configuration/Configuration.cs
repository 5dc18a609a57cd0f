namespace DRARIRA.AssetDesk.Controls.Configuration
{
    /// <summary>
    /// Represents the Configuration class that is needed to configure the system settings
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// The currency code (ISO of country)
        /// </summary>
        public const string CurrencyCode = "EUR";
    }
}
