using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.API.WebAPI.Services;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace AssetDesk.API.Tests;

/// <summary>
/// The real API program on the test database, with its development settings.
/// </summary>
public class ApiFactory : WebApplicationFactory<Program>
{
    public ApiFactory()
    {
        TestDatabase.CreatedContext().Dispose();
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment("Development");
        builder.UseSetting("ConnectionStrings:SqlServer", TestDatabase.ConnectionString);
        builder.UseSetting("DatabaseProvider", "PostgreSQL");
    }

    /// <summary>
    /// A client with a token that the test issues itself with the configured token settings, as the
    /// login would for this user.
    /// </summary>
    public HttpClient ClientFor(int userAdminId, string userName)
    {
        var tokenSetting = Services.GetRequiredService<IOptions<SiteSetting>>().Value.TokenSetting;
        var token = TokenManagerService.CreateToken(tokenSetting,
            [new Claim("UserAdminID", userAdminId.ToString()), new Claim("UserName", userName), new Claim("UserRoleID", "")]);
        var client = CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client;
    }
}

public static class ResponseExtensions
{
    public static async Task<JsonResponse<T>> ReadResponse<T>(this Task<HttpResponseMessage> request)
    {
        var response = await request;
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<JsonResponse<T>>();
    }
}

[CollectionDefinition("Database")]
public class DatabaseCollection : ICollectionFixture<ApiFactory>;
