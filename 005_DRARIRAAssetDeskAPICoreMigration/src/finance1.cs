/*
 * Reverts the finance schema step by removing the cost-center, department and employee tables and
 * the asset-depreciation links that point at assets, asset types and cost centers. Columns in the
 * contact, leasing, depreciation, service-type and address-type tables are renamed back to their
 * prefixed names. Entity Framework Core runs this Down method when the database is migrated to a
 * point before this migration. The steps run in a fixed order: constraints first, then tables,
 * indexes and columns, then renames, because each step depends on the one before it having been
 * removed.
 */
using Microsoft.EntityFrameworkCore.Migrations;

    #nullable disable

    namespace DRARIRA.AssetDesk.API.Core.Migrations
    {
        /// <inheritdoc />
        public partial class finance1 : Migration
        {
            /// <inheritdoc />
            protected override void Down(MigrationBuilder migrationBuilder)
            {
                // The three foreign keys are removed first. While a constraint still points at a
                // table or column, the database refuses to drop that table or column, so the table
                // and column drops below would fail.
                migrationBuilder.DropForeignKey(
                    name: "FK_AssetCommercialAfAData_Asset_TargetConnectedAssetAssetID",
                    table: "AssetCommercialAfAData");

                migrationBuilder.DropForeignKey(
                    name: "FK_AssetCommercialAfAData_AssetType_TargetConnectedTypeID",
                    table: "AssetCommercialAfAData");

                migrationBuilder.DropForeignKey(
                    name: "FK_AssetCommercialAfAData_CostCenter_TargetCostCenterID",
                    table: "AssetCommercialAfAData");

                // Department and Employee are removed before CostCenter. All three tables and
                // their rows are deleted, and going back up again does not restore the data.
                migrationBuilder.DropTable(
                    name: "Department");

                migrationBuilder.DropTable(
                    name: "Employee");

                // CostCenter can only be dropped here because the constraint from
                // AssetCommercialAfAData.TargetCostCenterID was removed above.
                migrationBuilder.DropTable(
                    name: "CostCenter");

                // The indexes on the three target columns are dropped before any of those columns
                // is dropped or renamed. An index named after a column that no longer exists would
                // either block the column drop or keep a name that no longer matches.
                migrationBuilder.DropIndex(
                    name: "IX_AssetCommercialAfAData_TargetConnectedAssetAssetID",
                    table: "AssetCommercialAfAData");

                migrationBuilder.DropIndex(
                    name: "IX_AssetCommercialAfAData_TargetConnectedTypeID",
                    table: "AssetCommercialAfAData");

                migrationBuilder.DropIndex(
                    name: "IX_AssetCommercialAfAData_TargetCostCenterID",
                    table: "AssetCommercialAfAData");

                // Only TargetConnectedAssetAssetID is dropped outright, and its values are lost.
                // The other two indexed target columns survive under new names further down.
                migrationBuilder.DropColumn(
                    name: "TargetConnectedAssetAssetID",
                    table: "AssetCommercialAfAData");

                // A rename keeps each column's type and stored values, so none of the renames
                // below need a data copy.
                migrationBuilder.RenameColumn(
                    name: "IsSystemEntry",
                    table: "ServiceType",
                    newName: "SystemEntry");

                // The ContactPerson columns get their Contact prefix back one by one, so Title
                // becomes ContactTitle, Name becomes ContactName, and so on.
                migrationBuilder.RenameColumn(
                    name: "Title",
                    table: "ContactPerson",
                    newName: "ContactTitle");

                migrationBuilder.RenameColumn(
                    name: "Remark",
                    table: "ContactPerson",
                    newName: "ContactRemark");

                migrationBuilder.RenameColumn(
                    name: "Phone",
                    table: "ContactPerson",
                    newName: "ContactPhone");

                migrationBuilder.RenameColumn(
                    name: "Name",
                    table: "ContactPerson",
                    newName: "ContactName");

                migrationBuilder.RenameColumn(
                    name: "Mobile",
                    table: "ContactPerson",
                    newName: "ContactMobile");

                migrationBuilder.RenameColumn(
                    name: "Fax",
                    table: "ContactPerson",
                    newName: "ContactFax");

                migrationBuilder.RenameColumn(
                    name: "Email",
                    table: "ContactPerson",
                    newName: "ContactEmail");

                // The new name differs from the old only by the capital O. It is written exactly
                // as the entity mapping expects and must stay spelled this way.
                migrationBuilder.RenameColumn(
                    name: "ConnectedAddressTypeID",
                    table: "ConnectedAddressType",
                    newName: "COnnectedAddressTypeID");

                // Both asset tables have StartAt, EndAt, BasicPrice, Account and IsActive columns.
                // Each rename is scoped by its table argument, so the same source name maps to a
                // different prefix in each table.
                migrationBuilder.RenameColumn(
                    name: "VendorID",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingVendorID");

                migrationBuilder.RenameColumn(
                    name: "StartAt",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingStartAt");

                migrationBuilder.RenameColumn(
                    name: "RemainValue",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingRemainValue");

                migrationBuilder.RenameColumn(
                    name: "Rate",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingRate");

                migrationBuilder.RenameColumn(
                    name: "Period",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingPeriod");

                // IsActive becomes LeasingActiv in this table but AFAActive in the depreciation
                // table. Any code that reads these columns after a downgrade has to use these
                // exact names.
                migrationBuilder.RenameColumn(
                    name: "IsActive",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingActiv");

                migrationBuilder.RenameColumn(
                    name: "Factor",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingFactor");

                migrationBuilder.RenameColumn(
                    name: "EndAt",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingEndAt");

                migrationBuilder.RenameColumn(
                    name: "DownPayment",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingDownPayment");

                migrationBuilder.RenameColumn(
                    name: "CalculatedAt",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingCalculatedAt");

                migrationBuilder.RenameColumn(
                    name: "BasicPrice",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingBasicPrice");

                migrationBuilder.RenameColumn(
                    name: "Account",
                    table: "AssetCommercialLeasingData",
                    newName: "LeasingAccount");

                // From here on, the depreciation columns take the AFA prefix.
                migrationBuilder.RenameColumn(
                    name: "UsingPeriod",
                    table: "AssetCommercialAfAData",
                    newName: "AFAUsingPeriod");

                // The three target columns swap roles as they are renamed. TargetCostCenterID
                // becomes AFADifferentRefType, TargetConnectedTypeID becomes AFADifferentRefID,
                // and TargetConnectedID becomes AFADifferentCostCenterID.
                migrationBuilder.RenameColumn(
                    name: "TargetCostCenterID",
                    table: "AssetCommercialAfAData",
                    newName: "AFADifferentRefType");

                migrationBuilder.RenameColumn(
                    name: "TargetConnectedTypeID",
                    table: "AssetCommercialAfAData",
                    newName: "AFADifferentRefID");

                // TargetConnectedID had no index or foreign key to remove above, so it is renamed
                // directly.
                migrationBuilder.RenameColumn(
                    name: "TargetConnectedID",
                    table: "AssetCommercialAfAData",
                    newName: "AFADifferentCostCenterID");

                migrationBuilder.RenameColumn(
                    name: "StartAt",
                    table: "AssetCommercialAfAData",
                    newName: "AFAStartAt");

                // IsBookToTarget becomes AFAIsBookDifferent, and its flag values are kept
                // unchanged.
                migrationBuilder.RenameColumn(
                    name: "IsBookToTarget",
                    table: "AssetCommercialAfAData",
                    newName: "AFAIsBookDifferent");

                migrationBuilder.RenameColumn(
                    name: "IsActive",
                    table: "AssetCommercialAfAData",
                    newName: "AFAActive");

                migrationBuilder.RenameColumn(
                    name: "EndAt",
                    table: "AssetCommercialAfAData",
                    newName: "AFAEndAt");

                migrationBuilder.RenameColumn(
                    name: "BasicPrice",
                    table: "AssetCommercialAfAData",
                    newName: "AFABasicprice");

                // This is the last rename, and it leaves AssetCommercialAfAData with the column
                // set the earlier schema expects.
                migrationBuilder.RenameColumn(
                    name: "Account",
                    table: "AssetCommercialAfAData",
                    newName: "AFAAccount");
            }
        }
    }
