/*
 * Carries a contract's mobile card record, copied field by field to and from ContractMobile by the
 * Extensions mappings.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;

public class ContractMobileIOModel
{
	public int ContractMobileID { get; set; }

	public int ContractID { get; set; }

	public int EmployeeID { get; set; }

	public string? CardNo { get; set; }

	public string? MobileNo { get; set; }

	public string? Tariff { get; set; }

	public string? Provider { get; set; }

	/// <summary>
	/// A new model starts at 1; mapping from an entity overwrites it.
	/// </summary>
	public int ContractType { get; set; } = 1;

	public string? PIN { get; set; }

	public string? PUK { get; set; }

	public string? PIN2 { get; set; }

	public string? PUK2 { get; set; }

	public string? ApplicationArea { get; set; }

	public bool MasterCard { get; set; }

	public DateTime LastUpdate { get; set; }

	public string? LastUpdateUser { get; set; }

	public string? LastUpdateLogonUser { get; set; }

	/// <summary>
	/// Output only; it is never copied back to the entity.
	/// </summary>
	public string? Employee_FullName { get; set; }

}
