/*
 * Persistable file definition with required name, path, path user and path password, an optional
 * TypeOfCreation code, optional inline FileContent, and a flag for linking the file to an object.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectCreateFileSet : IEntity
{
    public ObjectCreateFileSet()
    {
    }

    [Key]
    public long ObjectCreateFileSetID { get; set; }
    public string FileName { get; set; } = null!;
    public string FilePathName { get; set; } = null!;
    public string FilePathUser { get; set; } = null!;
    public string FilePathPassword { get; set; } = null!;
    public int? TypeOfCreation { get; set; }
    public string? FileContent { get; set; }
    /// <summary>
    /// Non-nullable, so it is false on a new instance.
    /// </summary>
    public bool LinkFileBehindObject { get; set; }
    public DateTime LastUpdate { get; set; }
    public string? LastUpdateUser { get; set; }
    public string? LastUpdateLogOnUser { get; set; }
}
