/*
 * Runs every embedded resource in this assembly whose name ends in ".sql" as raw SQL when the
 * migration is applied. Each script is read whole and added in the order the resource names come
 * back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DRARIRA.AssetDesk.API.Core.Data;

namespace DRARIRA.AssetDesk.API.Core.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20230913095511_callSql")]
    public partial class callSql : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            var assembly = Assembly.GetExecutingAssembly();

            // The suffix match is case-sensitive, so a resource ending in ".SQL" is skipped.
            foreach (var str in assembly.GetManifestResourceNames().Where(str => str.EndsWith(".sql")))
            {
                using (var stream = assembly.GetManifestResourceStream(str))
                using (var reader = new StreamReader(stream))
                {
                    // Each file's full text becomes one Sql operation, which only runs when the
                    // migration is applied.
                    migrationBuilder.Sql(reader.ReadToEnd());
                }
            }
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {

        }
    }
}
