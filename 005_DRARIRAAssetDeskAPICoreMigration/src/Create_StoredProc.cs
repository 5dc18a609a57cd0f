/*
 * Applies the schema change by running, as one migration step each, every embedded resource in the
 * executing assembly whose name ends in ".sql", in the order the resource names are returned.
 */
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System.Data;
using System.IO;
using System.Linq;

#nullable disable

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230912091557_Create_StoredProc")]
    public partial class Create_StoredProc : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            var currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            // The suffix test is case-sensitive, so a resource named "Proc.SQL" is skipped.
            var sqlFileList = currentAssembly.GetManifestResourceNames().Where(str => str.EndsWith(".sql"));

            foreach (var fileName in sqlFileList)
            {
                using (var stream = currentAssembly.GetManifestResourceStream(fileName))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        var scriptSQL = reader.ReadToEnd();

                        // Sql only queues the script text, which runs when the migration is
                        // applied.
                        migrationBuilder.Sql(scriptSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Reverting removes nothing those scripts created.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
