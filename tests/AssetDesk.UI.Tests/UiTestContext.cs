extern alias api;

using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Claims;
using AngleSharp.Dom;
using AssetManagerUI;
using AssetManagerUI.Pages;
using Blazored.LocalStorage;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Npgsql;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

// The test classes run one after the other (each starts its own API).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssetDesk.UI.Tests;

/// <summary>
/// The real API on a local port, on a database of its own (the API tests recreate theirs).
/// </summary>
public class UiApi : WebApplicationFactory<api::Program>
{
    private static readonly NpgsqlConnectionStringBuilder TestDb = new(Environment.GetEnvironmentVariable("ASSETDESK_TEST_DB")
        ?? "Server=127.0.0.1;Port=5432;Database=assetdesk_test;User Id=postgres;Password=postgres");
    private static int instances;
    private readonly string ConnectionString;

    public string ApiUrl { get; }

    /// <summary>Each test class gets an API with a database of its own, so that no class sees another's rows.</summary>
    public UiApi()
    {
        ConnectionString = $"Server={TestDb.Host};Port={TestDb.Port};Database={TestDb.Database}_ui{Interlocked.Increment(ref instances)};User Id={TestDb.Username};Password={TestDb.Password}";
        using (var context = new ApplicationDbContext(new DbContextOptionsBuilder<ApplicationDbContext>().UseNpgsql(ConnectionString).Options))
            context.Database.EnsureDeleted();
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        UseKestrel(options => options.Listen(IPAddress.Loopback, port));
        StartServer();
        ApiUrl = $"http://127.0.0.1:{port}/api/";
    }

    /// <summary>The class's API stops and its pooled connections close, so that the classes after it find PostgreSQL's connections free.</summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        NpgsqlConnection.ClearAllPools();
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment("Development");
        builder.UseSetting("ConnectionStrings:SqlServer", ConnectionString);
        builder.UseSetting("DatabaseProvider", "PostgreSQL");
    }

    /// <summary>
    /// A stored user and a token issued for it with the API's token settings, as the login would; with rights
    /// (RightAssetDesk ids), the user gets a role of its own that holds them.
    /// </summary>
    public string TokenForStoredUser(params int[] rights)
    {
        using var scope = Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        var user = new UserAdmin { UserName = "admin", UserFullName = "Admin User", LastUpdate = DateTime.Now };
        context.Add(user);
        context.SaveChanges();
        string roleId = "";
        if (rights.Length > 0)
        {
            var role = new UserRole { UserRoleName = "role " + user.UserAdminID, LastUpdate = DateTime.Now };
            context.Add(role);
            context.SaveChanges();
            foreach (int right in rights)
            {
                if (context.Set<RightAssetDesk>().Find(right) == null)
                    context.Database.ExecuteSql($"INSERT INTO \"RightAssetDesk\" (\"RightAssetDeskID\", \"RightName\") VALUES ({right}, {"right " + right})");
                context.Add(new RightsToUserRole { RightAssetDeskID = right, UserRoleID = role.UserRoleID });
            }
            context.Add(new UserAdminToUserRole { UserAdminID = user.UserAdminID, UserRoleID = role.UserRoleID });
            context.SaveChanges();
            roleId = role.UserRoleID.ToString();
        }
        return api::DRARIRA.AssetDesk.API.WebAPI.Services.TokenManagerService.CreateToken(Services.GetRequiredService<IOptions<SiteSetting>>().Value.TokenSetting,
            [new Claim("UserAdminID", user.UserAdminID.ToString()), new Claim("UserName", user.UserName), new Claim("UserFullName", user.UserFullName), new Claim("UserRoleID", roleId)]);
    }
}


/// <summary>
/// A bUnit context with the services the UI's Program.cs registers, against the real API.
/// </summary>
public abstract class UiTestContext : BunitContext, IClassFixture<UiApi>
{
    protected readonly UiApi api;

    /// <summary>The test's context: the classes run one after the other, and their events go to its renderer.</summary>
    internal static UiTestContext Current { get; private set; }

    protected UiTestContext(UiApi api)
    {
        this.api = api;
        Current = this;
        // The screens load from the real API: a busy machine (CI runs the test projects side by side) needs more than 1 s.
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        JSInterop.Mode = JSRuntimeMode.Loose;
        JSInterop.Setup<string>("localStorage.getItem", "culture").SetResult("en-US");
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
        Services.AddBlazoredLocalStorage();
        Services.AddAntDesign();
        Services.AddDataProtection();
        Services.AddScoped<ProtectedLocalStorage>();
        Services.AddScoped<ProtectedSessionStorage>();
        Services.AddAuthorizationCore();
        Services.AddSingleton<IAuthorizationService, DefaultAuthorizationService>();
        Services.AddSingleton(Options.Create(new ApplicationSettings { ApiUrl = api.ApiUrl }));
        Services.AddSingleton(api.Services.GetRequiredService<IOptions<SiteSetting>>());
        Services.AddScoped(_ => new HttpClient());
        Services.AddScoped<ApiHttpClientFactory>();
        Services.AddScoped<LocalizationDataHelper>();
        Services.AddScoped<DictionaryHelper>();
        Services.AddScoped<ADManagerSetHelper>();
        Services.AddScoped<SearchEventService>();
        Services.AddScoped<SaleTaxHelper>();
        Services.AddScoped<DevExpress.XtraReports.Services.IReportProvider, DRARIRA.AssetDesk.Printing.Modals.Printing_JSCustomReportProvider>();
        Services.AddLocalization();
        Services.AddScoped<AuthenticationStateProvider, CustomAuthStateProvider>();
    }

    /// <summary>
    /// The rendered components finish their (asynchronous) disposal before the services go: AntDesign's listener
    /// store, disposed with the services, must not be emptied by a component's disposal at the same time.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            DisposeComponentsAsync().GetAwaiter().GetResult();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Waits for a stored value: the assertion reads the database again until it holds or the wait runs out (bUnit's
    /// WaitForAssertion checks again only when a component renders, and a value may be stored after the last render).
    /// </summary>
    protected void WaitForStored(Action assertion, TimeSpan? timeout = null)
    {
        var end = DateTime.UtcNow + (timeout ?? DefaultWaitTimeout);
        for (; ; Thread.Sleep(50))
            try { assertion(); return; }
            catch (Exception) when (DateTime.UtcNow < end) { }
    }

    /// <summary>The components rendered so far are disposed, as a browser leaves its page, so that a test renders only what it uses.</summary>
    protected void Leave() => DisposeComponentsAsync().GetAwaiter().GetResult();

    /// <summary>Reads or changes the API's database in a scope of its own.</summary>
    protected R Db<R>(Func<ApplicationDbContext, R> query)
    {
        using var scope = api.Services.CreateScope();
        return query(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }

    /// <summary>Stores a row in the API's database.</summary>
    protected T Add<T>(T entity) where T : class => Db(db => { db.Add(entity); db.SaveChanges(); return entity; });

    protected void Seed(params object[] rows) => Db(db => { db.AddRange(rows); return db.SaveChanges(); });

    protected T[] Stored<T>(params T[] rows) where T : class
    {
        Seed(rows);
        return rows;
    }

    protected string NavigatedTo => Services.GetRequiredService<BunitNavigationManager>().History.FirstOrDefault()?.Uri;

    /// <summary>The layout stored for the last signed-in user and a grid.</summary>
    protected string StoredLayout(int gridId)
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        long user = db.Set<UserAdmin>().Max(x => x.UserAdminID);
        return db.Set<ADW_UserGridSetting>().Where(x => x.UserAdminID == user && x.GridID == gridId).Select(x => x.Setting).FirstOrDefault();
    }

    /// <summary>The UI's requests to the API: the first layout save waits before it is sent until the test or the next save's reply lets it go.</summary>
    protected class HoldFirstLayoutSave() : DelegatingHandler(new HttpClientHandler())
    {
        public readonly TaskCompletionSource Release = new();
        public int Sent, Answered;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            bool save = request.Method == HttpMethod.Put && request.RequestUri.AbsolutePath.EndsWith("/ADW_UserGridSetting");
            if (save && ++Sent == 1)
                await Release.Task;
            var response = await base.SendAsync(request, cancellationToken);
            if (save) { Answered++; Release.TrySetResult(); }
            return response;
        }
    }

    /// <summary>The factory builds its HttpClient itself: the page is handed one that can hold its first layout save.</summary>
    protected HoldFirstLayoutSave HoldTheFirstLayoutSave()
    {
        var hold = new HoldFirstLayoutSave();
        typeof(ApiHttpClientFactory).GetField("_apiClient", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(Services.GetRequiredService<ApiHttpClientFactory>(), new HttpClient(hold) { BaseAddress = new Uri(api.ApiUrl) });
        return hold;
    }
}

/// <summary>
/// bUnit's Click, Change, Input, Submit, MouseDown and ContextMenu hand the event to the renderer and return at once: while
/// the renderer is busy with a render that an API reply started, the event waits in its queue, and the test's next line
/// reads the markup from before it. These, found before bUnit's because the tests live in this namespace, queue the event
/// behind that render and return once it is dispatched and its first render done; a handler that awaits goes on after it,
/// as with bUnit's.
/// </summary>
internal static class DispatchedEvents
{
    private static void Dispatched(Action dispatch) => UiTestContext.Current.Renderer.Dispatcher.InvokeAsync(dispatch).GetAwaiter().GetResult();

    public static void Click(this IElement element) => Dispatched(() => EventHandlerDispatchExtensions.Click(element));

    public static void MouseDown(this IElement element) => Dispatched(() => EventHandlerDispatchExtensions.MouseDown(element));

    public static void ContextMenu(this IElement element) => Dispatched(() => EventHandlerDispatchExtensions.ContextMenu(element));

    public static void Submit(this IElement element) => Dispatched(() => EventHandlerDispatchExtensions.Submit(element));

    public static void Change<T>(this IElement element, T value) => Dispatched(() => EventHandlerDispatchExtensions.Change(element, value));

    public static void Input<T>(this IElement element, T value) => Dispatched(() => EventHandlerDispatchExtensions.Input(element, value));
}
