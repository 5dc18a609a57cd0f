using System.Reflection;
using DRARIRA.AssetDesk.API.Core.Models;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.Core.Data;

/// <summary>
/// The application's database: every <see cref="IEntity"/> class of the entity assembly is in its
/// model, under its class name as table name.
/// </summary>
public class ApplicationDbContext(DbContextOptions<ApplicationDbContext> options) : DbContext(options)
{
    public const string EntityAssemblyName = "DRARIRA.AssetDesk.API.Model";

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        foreach (var type in Assembly.Load(EntityAssemblyName).GetTypes()
                     .Where(t => t.IsClass && !t.IsAbstract && typeof(IEntity).IsAssignableFrom(t)))
        {
            modelBuilder.Entity(type);
        }

        base.OnModelCreating(modelBuilder);
    }

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        // The code writes local times (DateTime.Now); PostgreSQL keeps them as they are.
        if (Database.ProviderName == "Npgsql.EntityFrameworkCore.PostgreSQL")
        {
            configurationBuilder.Properties<DateTime>().HaveColumnType("timestamp without time zone");
        }
    }
}
