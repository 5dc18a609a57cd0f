/*
 * Stores a tax percentage and key for an optional country, with an optional validity window. Every
 * field except the ID is nullable, and nothing here checks that ValidFrom comes before ValidTo.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SaleTax : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int SaleTaxID { get; set; }

    public int? CountryID { get; set; }

    public int? TaxKey { get; set; }

    public double? TaxPercent { get; set; }

    public DateTime? ValidFrom { get; set; }

    public DateTime? ValidTo { get; set; }

    public virtual Country Country { get; set; }
}
