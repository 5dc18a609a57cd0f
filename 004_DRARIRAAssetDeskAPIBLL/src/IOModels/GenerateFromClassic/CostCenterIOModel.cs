/*
 * Carries a cost center, mapped to and from CostCenter by the Extensions methods.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;

public class CostCenterIOModel
{
	public int CostCenterID { get; set; }

	public int CompanyCodeID { get; set; }

	public int? EmployeeID { get; set; }

	public string? CostCenterName { get; set; }

	/// <summary>
	/// Maps to the entity's Description, so both mapping directions must rename it.
	/// </summary>
	public string? CostCenterDescription { get; set; }

	public double VATExemptionRate { get; set; }

	public string? UserDefDKHMNo { get; set; }

	public string? UserDefDKHMBez { get; set; }

	public DateTime LastUpdate { get; set; }

	public string? LastUpdateUser { get; set; }

	public string? LastUpdateLogOnUser { get; set; }
}
