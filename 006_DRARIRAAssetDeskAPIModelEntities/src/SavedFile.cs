/*
 * Records a stored document with its name, path, extension, type, date and costs. It is attached
 * to some object through the RefType and RefID pair and carries optional KomXwork category and
 * document IDs.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SavedFile : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int SavedFileID { get; set; }

    /// <summary>
    /// ParentSavedFileID, RefType and RefID are bare values with no navigation properties, so the
    /// model neither loads nor enforces what they point to.
    /// </summary>
    public int? ParentSavedFileID { get; set; }

    public string FileExtension { get; set; }

    public string FileName { get; set; }

    public string FilePathName { get; set; }

    public string Description { get; set; }

    public int RefType { get; set; }

    public int RefID { get; set; }

    public bool? IsAttachment { get; set; }

    public string TypeOfDocument { get; set; }

    public DateTime? DocumentDate { get; set; }

    public decimal? Costs { get; set; }

    public DateTime? LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public int ToKomXwork { get; set; }

    public long? KomXworkCategoryID { get; set; }

    public long? KomXworkDocID { get; set; }

    public virtual KomXworkCategory KomXworkCategory { get; set; }
}
