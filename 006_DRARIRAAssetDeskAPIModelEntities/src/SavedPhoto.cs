/*
 * Stores a photo's file name and path for the object named by RefType and RefID. It also keeps a
 * sort number, main-picture and deleted flags, and its link rows, which the constructor starts
 * empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SavedPhoto : IEntity
{
    public SavedPhoto()
    {
        SavedPhotoLinks = new HashSet<SavedPhotoLink>();
    }

    [System.ComponentModel.DataAnnotations.Key]
    public int SavedPhotoID { get; set; }

    public string FileName { get; set; }

    public string FilePathName { get; set; }

    public int RefType { get; set; }

    public int RefID { get; set; }

    public bool IsShowAsMainPicture { get; set; }

    /// <summary>
    /// A flag on the row; setting it does not remove the row or its links.
    /// </summary>
    public bool IsDeleted { get; set; }

    public int SortNo { get; set; }

    public string Description { get; set; }

    public DateTime? LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual ICollection<SavedPhotoLink> SavedPhotoLinks { get; set; }
}
