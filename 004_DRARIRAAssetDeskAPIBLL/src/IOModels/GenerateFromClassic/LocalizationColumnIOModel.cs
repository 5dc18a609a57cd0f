namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "LocalizationColumns" 
    /// </summary>
    public class LocalizationColumnIOModel
    {
        public int LocalizationColumnID { get; set; } = 0;
        /// <summary>
        /// Links the column to its table row; 0 until assigned.
        /// </summary>
        public int LocalizationTableID { get; set; } = 0;
        public string ColumnName { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
    }
}
