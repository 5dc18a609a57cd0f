/*
 * Keeps a stored mail: sender, recipients, CC and subject as text, content and signature as raw
 * bytes, audit fields, and its attachment rows, whose set the constructor starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SavedEmail : IEntity
{
    public SavedEmail()
    {
        SavedEmailAttachments = new HashSet<SavedEmailAttachment>();
    }

    [System.ComponentModel.DataAnnotations.Key]
    public int SavedEmailID { get; set; }

    public string EmailFrom { get; set; }

    public string EmailTo { get; set; }

    public string EmailCC { get; set; }

    public string EmailSubject { get; set; }

    public byte[] EmailContent { get; set; }

    public byte[] EmailSignature { get; set; }

    /// <summary>
    /// Nullable here, unlike the non-null LastUpdate on Room or SWCatalog.
    /// </summary>
    public DateTime? LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual ICollection<SavedEmailAttachment> SavedEmailAttachments { get; set; }
}
