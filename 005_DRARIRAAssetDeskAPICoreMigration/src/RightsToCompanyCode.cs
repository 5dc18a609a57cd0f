/*
 * Reverts a schema change by removing three tables, deleting a set of columns from the CompanyCode
 * table, and returning five of its remaining columns to their earlier types and nullability. EF
 * Core runs Down when this migration is rolled back, so these steps must leave CompanyCode
 * matching the model of the previous migration. Tables are dropped first, then columns, then the
 * remaining columns have their types changed.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    /// <inheritdoc />
    public partial class RightsToCompanyCode : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these three tables discards every row they hold, so rights and role
            // assignments stored there do not survive a rollback.
            migrationBuilder.DropTable(
                name: "RightAssetDesk");

            migrationBuilder.DropTable(
                name: "RightsToUserRole");

            migrationBuilder.DropTable(
                name: "UserRoleToCompanyCode");

            // Each DropColumn from here through TermsOfPaymentID deletes the column along with its
            // stored values. Banking, billing, debitor and run-date data kept on CompanyCode is
            // therefore lost on rollback.
            migrationBuilder.DropColumn(
                name: "BIC",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "BillingOfServiceType",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "City",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "CostCalculationPriceMarkup",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "CostCenterID",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "CountryID",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "CreditorNo",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "DebitorNumber",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "DebitorTaxID",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "DebitorType",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "ExternalNo",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "HasSaleTax",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "IBAN",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "Institute",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "InvoicingType",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "IsAgent",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "IsAssetManagement",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "IsDirectDebit",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "IsSeller",
                table: "CompanyCode");

            // The three Last…RunDate columns are removed like the rest, and nothing copies their
            // values elsewhere first.
            migrationBuilder.DropColumn(
                name: "LastAFARunDate",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "LastCostCalculationRunDate",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "LastLeasingRunDate",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "MandateReferenceNo",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "Notice",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "Remittee",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "SystemEntry",
                table: "CompanyCode");

            migrationBuilder.DropColumn(
                name: "TermsOfPaymentID",
                table: "CompanyCode");

            // RegionID becomes NOT NULL again, and defaultValue 0L supplies the value the column
            // needs to satisfy that constraint. For example, a row whose RegionID is null ends up
            // with 0, while a row holding 5 keeps 5.
            migrationBuilder.AlterColumn<long>(
                name: "RegionID",
                table: "CompanyCode",
                type: "bigint",
                nullable: false,
                defaultValue: 0L,
                oldClrType: typeof(long),
                oldType: "bigint",
                oldNullable: true);

            // Going from nvarchar(150) to nvarchar(max) only widens the column, so no existing
            // Description text is cut off. The same holds for the string columns below.
            migrationBuilder.AlterColumn<string>(
                name: "Description",
                table: "CompanyCode",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(150)",
                oldMaxLength: 150,
                oldNullable: true);

            // CurrencyCode widens from 10 characters to unlimited length and stays nullable.
            migrationBuilder.AlterColumn<string>(
                name: "CurrencyCode",
                table: "CompanyCode",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(10)",
                oldMaxLength: 10,
                oldNullable: true);

            // Unlike its neighbours, CompanyCodeName has no oldNullable argument, so it was NOT
            // NULL; this step also lets it hold null again.
            migrationBuilder.AlterColumn<string>(
                name: "CompanyCodeName",
                table: "CompanyCode",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(150)",
                oldMaxLength: 150);

            // CompanyCodeCode widens from nvarchar(10) to nvarchar(max) and keeps allowing null,
            // the same treatment as CurrencyCode.
            migrationBuilder.AlterColumn<string>(
                name: "CompanyCodeCode",
                table: "CompanyCode",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(10)",
                oldMaxLength: 10,
                oldNullable: true);
        }
    }
}
