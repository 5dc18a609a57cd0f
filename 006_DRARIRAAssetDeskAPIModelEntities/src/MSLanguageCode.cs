/*
 * Persistable lookup row pairing a required LanguageName with an integer LanguageCode, keyed by
 * MSLanguageCodeID and stamped with LastUpdate.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class MSLanguageCode : IEntity
{
    public MSLanguageCode()
    {
    }

    [Key]
    public int MSLanguageCodeID { get; set; }
    public string LanguageName { get; set; } = null!;
    public int LanguageCode { get; set; }
    public DateTime LastUpdate { get; set; }
}
