/*
 * Holds an email template's sender, CC, subject and content bytes. It is typed by
 * EmailTemplateTypeID and can optionally be tied to one EmailSignature.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class EmailTemplate : IEntity
    {
        public EmailTemplate()
        {
        }

        [Key]
        public long EmailTemplateID { get; set; }
        public int EmailTemplateTypeID { get; set; }
        /// <summary>
        /// Nullable, matching the nullable EmailSignature navigation, so a template may have no
        /// signature at all.
        /// </summary>
        public long? EmailSignatureID { get; set; }
        public string? TemplateName { get; set; }
        public string? Description { get; set; }
        public bool IsDefault { get; set; }
        public bool IsActive { get; set; }
        public bool IsSystem { get; set; }
        public string? EmailSender { get; set; }
        public string? EmailCC { get; set; }
        public string? EmailSubject { get; set; }
        /// <summary>
        /// Stored as bytes; EmailContentFormatType is the separate int that marks the content
        /// format, and it is 0 when unset.
        /// </summary>
        public byte[]? EmailContent { get; set; }
        public int EmailContentFormatType { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual EmailSignature? EmailSignature { get; set; }
    }
}
