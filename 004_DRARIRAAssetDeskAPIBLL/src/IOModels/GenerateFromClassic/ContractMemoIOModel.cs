/*
 * Carries a contract memo; the Extensions mappings copy each field unchanged in both directions.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;

public class ContractMemoIOModel
{
	public int ContractMemoID { get; set; }

	public int ContractID { get; set; }

	/// <summary>
	/// A new instance starts with Title null despite the non-null type.
	/// </summary>
	public string Title { get; set; } = null!;

	public string? Notice { get; set; }

	public DateTime LastUpdate { get; set; }

	public string? LastUpdateUser { get; set; }

	public string? LastUpdateLogOnUser { get; set; }
}
