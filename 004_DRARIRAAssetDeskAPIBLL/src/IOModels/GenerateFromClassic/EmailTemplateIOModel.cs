/*
 * Describes one e-mail template: a type number, an optional signature link, content bytes with a
 * format number, sender, CC and subject text, flags, and create and change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class EmailTemplateIOModel
    {
        public long EmailTemplateID { get; set; }
        public int EmailTemplateTypeID { get; set; }
        public string TemplateName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        /// <summary>
        /// A long?, matching EmailSignatureIOModel.EmailSignatureID; null names no signature row.
        /// </summary>
        public long? EmailSignatureID { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// Starts true, while IsDefault and IsSystem start false.
        /// </summary>
        public bool IsActive { get; set; } = true;
        public byte[]? EmailContent { get; set; }
        public int EmailContentFormatType { get; set; }
        public string EmailSender { get; set; } = string.Empty;
        public string EmailCC { get; set; } = string.Empty;
        public string EmailSubject { get; set; } = string.Empty;
        public DateTime CreateDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public bool IsSystem { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
