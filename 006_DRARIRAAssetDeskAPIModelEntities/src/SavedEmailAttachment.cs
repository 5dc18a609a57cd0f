/*
 * Holds one attachment of a saved mail as a byte array with its file name and path; the required
 * SavedEmailID ties it to its SavedEmail.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SavedEmailAttachment : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int SavedEmailAttachmentID { get; set; }

    public int SavedEmailID { get; set; }

    public byte[] JPEGFile { get; set; }

    public string FileName { get; set; }

    public string FilePathName { get; set; }

    public virtual SavedEmail SavedEmail { get; set; }
}
