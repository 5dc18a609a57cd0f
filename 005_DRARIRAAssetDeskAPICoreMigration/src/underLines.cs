/*
 * Declares an Entity Framework Core migration class with an empty parameterless constructor.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
	/// <inheritdoc />
	public partial class underLines : Migration
	{
		/// <summary>
		/// Adds no setup beyond the Migration base constructor.
		/// </summary>
		public underLines()
		{
		}
	}
}
