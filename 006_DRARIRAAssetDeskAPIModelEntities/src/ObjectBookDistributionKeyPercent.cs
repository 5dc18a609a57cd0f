/*
 * Persistable row giving one Percentage, as a double, for a required CostCenter under a
 * distribution key, with an optional Budget link.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBookDistributionKeyPercent : IEntity
{
    public ObjectBookDistributionKeyPercent()
    {
    }

    [Key]
    public long ObjectBookDistributionKeyPercentID { get; set; }
    /// <summary>
    /// Declared long to match the long key of ObjectBookDistributionKey.
    /// </summary>
    public long ObjectBookDistributionKeyID { get; set; }
    public int CostCenterID { get; set; }
    public long? BudgetID { get; set; }
    public double Percentage { get; set; }

    public virtual Budget? Budget { get; set; }
    public virtual CostCenter CostCenter { get; set; } = null!;
    public virtual ObjectBookDistributionKey ObjectBookDistributionKey { get; set; } = null!;
}
