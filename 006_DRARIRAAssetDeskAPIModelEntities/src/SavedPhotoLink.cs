/*
 * Describes one link on a saved photo: an optional position and size, an optional RefType and
 * RefID reference, and a manually entered name, description and object type.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SavedPhotoLink : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int SavedPhotoLinkID { get; set; }

    public int SavedPhotoID { get; set; }

    public int? RefType { get; set; }

    public int? RefID { get; set; }

    /// <summary>
    /// All four are int?, so any of them may be missing.
    /// </summary>
    public int? PosX { get; set; }

    public int? PosY { get; set; }

    public int? Width { get; set; }

    public int? Height { get; set; }

    public string ManualName { get; set; }

    public string ManualDescr { get; set; }

    public string ManualObjectType { get; set; }

    public virtual SavedPhoto SavedPhoto { get; set; }
}
