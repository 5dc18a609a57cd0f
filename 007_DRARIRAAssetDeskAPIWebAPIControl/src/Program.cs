using DatabaseConfigurator;
using DRARIRA.ActiveDirectory;
using DRARIRA.ActiveDirectory.Interfaces;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.Services;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Crypto;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.API.WebAPI.Services;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;

var builder = WebApplication.CreateBuilder(args);
var configuration = builder.Configuration;
var tokenSetting = configuration.GetSection("SiteSetting:TokenSetting").Get<TokenSetting>();

// The configurator (002) stores the connection string encrypted; a plain "server=..." value passes through.
var connectionString = EncodingHelper.Decrypt(configuration.GetConnectionString("SqlServer"));
builder.Services.AddDbContext<ApplicationDbContext>(options =>
{
    if (configuration["DatabaseProvider"] == "PostgreSQL")
    {
        options.UseNpgsql(connectionString);
    }
    else
    {
        options.UseSqlServer(connectionString);
    }
});

builder.Services.Configure<SiteSetting>(configuration.GetSection("SiteSetting"));
builder.Services.AddMemoryCache();
builder.Services.AddHttpContextAccessor();
builder.Services.AddScoped(typeof(IRepository<>), typeof(Repository<>));
builder.Services.AddScoped<ICurrentContextService, CurrentContextService>();
builder.Services.AddScoped<ITokenManagerService, TokenManagerService>();
builder.Services.AddScoped<ICryptoService, CryptoService>();
builder.Services.AddScoped<IStateManagerService, StateManagerService>();
builder.Services.AddScoped<IDomainConfigDataService, ActiveDirectoryDomainConfigService>();

// Every service marked IScopedDependency serves its interfaces, one instance per request.
foreach (var type in new[] { typeof(IAuthenticationService).Assembly, typeof(Program).Assembly }
             .SelectMany(assembly => assembly.GetTypes())
             .Where(t => t.IsClass && !t.IsAbstract && typeof(IScopedDependency).IsAssignableFrom(t)))
{
    foreach (var serviceType in type.GetInterfaces().Where(i => i != typeof(IScopedDependency)))
    {
        builder.Services.AddScoped(serviceType, type);
    }
}

builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(options =>
{
    options.MapInboundClaims = false;
    options.TokenValidationParameters = TokenManagerService.ValidationParameters(tokenSetting);
    options.Events = new JwtBearerEvents
    {
        // A token that was logged out is refused until it expires.
        OnTokenValidated = context =>
        {
            var cache = context.HttpContext.RequestServices.GetRequiredService<IMemoryCache>();
            if (TokenManagerService.IsDeactivated(cache, context.HttpContext.Request.Headers.Authorization.ToString().Replace("Bearer ", string.Empty)))
            {
                context.Fail("The token was logged out.");
            }

            return Task.CompletedTask;
        }
    };
});
builder.Services.AddAuthorization();
builder.Services.AddControllers();

var app = builder.Build();
DomainConfigManager.Services = app.Services;

using (var scope = app.Services.CreateScope())
{
    // The schema comes from the model on an empty database; then the procedures that the
    // services call are written (005's SQL scripts, for PostgreSQL).
    var database = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database;
    database.EnsureCreated();
    if (database.IsNpgsql())
    {
        var scripts = typeof(ApplicationDbContext).Assembly;
        var connection = database.GetDbConnection();
        connection.Open();
        foreach (var name in scripts.GetManifestResourceNames().Where(n => n.EndsWith(".sql")).Order())
        {
            using var command = connection.CreateCommand();
            command.CommandText = new StreamReader(scripts.GetManifestResourceStream(name)).ReadToEnd();
            command.ExecuteNonQuery();
        }

        connection.Close();
    }
}

app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.Run();
