namespace DRARIRA.AssetDesk.Controls.Controllers
{
    /// <summary>
    /// Represents a class for the application settings
    /// </summary>
    public class ApplicationSettings
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value for the Api Url
        /// </summary>
        public string ApiUrl { get; set; }

        /// <summary>
        /// Gets or sets a value for the reportservice Url
        /// </summary>
        public string ReportService { get; set; }

        /// <summary>
        /// Gets or sets a value for Demo Mode
        /// </summary>
        public bool? DemoMode { get; set; } = false;
        
        #endregion
    }
}
