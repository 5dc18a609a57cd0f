namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "LocalizationTables" 
    /// </summary>
    public class LocalizationTableIOModel
    {
        /// <summary>
        /// Has no initializer on LastUpdate, which stays DateTime.MinValue until set.
        /// </summary>
        public int LocalizationTableID { get; set; } = 0;
        public string TableName { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
    }
}
