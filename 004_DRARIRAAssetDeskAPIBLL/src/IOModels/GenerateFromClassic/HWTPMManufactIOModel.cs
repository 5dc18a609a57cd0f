namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_TPMManufact" 
    /// </summary>
    public class HWTPMManufactIOModel
    {
        /// <summary>
        /// Both the key and the manufacturer id are 64 bit and default to 0.
        /// </summary>
        public Int64 HWTPMManufactID { get; set; } = 0;
        public Int64 ManufacturerID { get; set; } = 0;
        public string Description { get; set; } = string.Empty;
    }
}
