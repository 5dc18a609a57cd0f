/*
 * An Entity Framework Core migration that adds a stored procedure in Up and removes it again in
 * Down, so applying and then reverting it leaves the database without the procedure.
 */
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230911093747_testStoredProc")]
    public partial class testStoredProc : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The procedure returns every Employees row whose Salary lies between the two bounds,
            // inclusive at both ends, highest first; with bounds 100 and 200, salaries 100 and 200
            // both match.
            var procedure = @"CREATE PROCEDURE REPORT_Asset_ChattelOverview(
	                        @MinSalary as decimal, 
	                        @MaxSalary as decimal)
                        AS
                        BEGIN
	                        SELECT * FROM Employees
	                        WHERE Salary BETWEEN @MinSalary AND @MaxSalary
                                ORDER BY Salary DESC;
                        END 
                        GO";

            migrationBuilder.Sql(procedure);

        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up, so the name here must match the one created there.
            var procedure = @"DROP PROCEDURE REPORT_Asset_ChattelOverview";

            migrationBuilder.Sql(procedure);

        }
    }
}
