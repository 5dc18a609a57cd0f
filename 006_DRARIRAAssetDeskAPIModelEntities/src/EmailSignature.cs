/*
 * Stores a named signature as raw bytes, with active and default flags and create and update
 * stamps. It also lists the email templates that reference it through their nullable
 * EmailSignatureID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class EmailSignature : IEntity
    {
        public EmailSignature()
        {
            // Starts empty, so callers can add templates to a new signature without a null check.
            EmailTemplates = new HashSet<EmailTemplate>();
        }

        [Key]
        public long EmailSignatureID { get; set; }
        public string? SignatureName { get; set; }
        public string? Description { get; set; }
        public byte[]? Signature { get; set; }
        public bool IsDefault { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual ICollection<EmailTemplate> EmailTemplates { get; set; }
    }
}
