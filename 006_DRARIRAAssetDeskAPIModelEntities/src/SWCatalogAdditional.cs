/*
 * Holds extra free-text attributes for a catalog product, such as range of use, product number,
 * business process, integrity, availability and confidentiality ratings, risk and recovery class.
 * Each row points to one SWCatalog.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SWCatalogAdditional : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int SWCatalogAdditionalID { get; set; }

    public int SWCatalogID { get; set; }

    public string RangeOfUse { get; set; }

    public string ProductNo { get; set; }

    public string BusinessProcess { get; set; }

    /// <summary>
    /// The ratings are plain strings, so no scale or set of allowed values is enforced here.
    /// </summary>
    public string Integrity { get; set; }

    public string Availability { get; set; }

    public string Confidentiality { get; set; }

    public string RiskAssessment { get; set; }

    public string ProcessRegister { get; set; }

    public string MAHMAKRelevance { get; set; }

    public string RiskGuide { get; set; }

    public string Reason { get; set; }

    public string RecoveryClass { get; set; }

    public string EstablishedArea { get; set; }

    public string Remark { get; set; }

    public virtual SWCatalog SWCatalog { get; set; }
}
