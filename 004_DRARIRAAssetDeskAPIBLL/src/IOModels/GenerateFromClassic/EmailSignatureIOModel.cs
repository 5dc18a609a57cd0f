/*
 * Stores one named e-mail signature as a byte array, with default and active flags and create and
 * change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class EmailSignatureIOModel
    {
        public long EmailSignatureID { get; set; }
        public string SignatureName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public byte[]? Signature { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// IsActive starts true while IsDefault starts false, so a new instance is active but not
        /// default.
        /// </summary>
        public bool IsActive { get; set; } = true;
        public DateTime CreateDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
