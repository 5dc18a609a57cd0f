using Microsoft.EntityFrameworkCore.Migrations;

namespace DRARIRA.AssetDesk.API.Core.Migrations;

// The Up halves of these migrations are not in the project: the schema is created from the model
// (EnsureCreated), and the migration chain is not run.
public partial class _20230921_ADW_CloudSet { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class AddHardwareTables { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class addReportDesignFilesEntity { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class asset_network { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class CostCenterVATExempt { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class DataGridSetting { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class finance { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class finance1 { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class hardwaretables { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class init { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class LicenseManagement_SWCatalogToObject { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class printer { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class renameDataGridSetting { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class RightsToCompanyCode { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class swmobile_swinfo { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class swproduct { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class table_ADInterfacingExternal { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class underLines { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class UserAccess { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class UserAccessToRole { protected override void Up(MigrationBuilder migrationBuilder) { } }
public partial class userDefinedTables { protected override void Up(MigrationBuilder migrationBuilder) { } }
