/*
 * Persistable lookup row pairing a required CountryName with an integer TAPITelephoneCode, keyed
 * by MSCountryCodeID and stamped with LastUpdate.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class MSCountryCode : IEntity
{
    public MSCountryCode()
    {
    }

    [Key]
    public int MSCountryCodeID { get; set; }
    public string CountryName { get; set; } = null!;
    public int TAPITelephoneCode { get; set; }
    public DateTime LastUpdate { get; set; }
}
