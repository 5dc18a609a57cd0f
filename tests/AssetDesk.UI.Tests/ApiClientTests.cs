using System.Net;
using System.Net.Sockets;
using Blazored.LocalStorage;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace AssetDesk.UI.Tests;

/// <summary>
/// A 013 combo box loads its list through the real ApiHttpClientFactory; the API is a local endpoint
/// of the test that records the Authorization header and answers 401.
/// </summary>
public class ApiClientTests : BunitContext
{
    [Fact]
    public async Task StoredTokenIsSentAnd401RedirectsToLogin()
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string apiUrl = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/api/";
        free.Stop();
        using var api = new HttpListener();
        api.Prefixes.Add(apiUrl);
        api.Start();
        var request = Task.Run(async () =>
        {
            var context = await api.GetContextAsync();
            var seen = (context.Request.Url.AbsolutePath, context.Request.Headers["Authorization"]);
            context.Response.StatusCode = 401;
            context.Response.Close();
            return seen;
        });

        Services.AddBlazoredLocalStorage();
        Services.AddSingleton(Options.Create(new ApplicationSettings { ApiUrl = apiUrl }));
        Services.AddScoped<ApiHttpClientFactory>();
        Services.AddScoped<LocalizationDataHelper>();
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult("\"token-1\"");
        JSInterop.SetupVoid("localStorage.removeItem", "accessToken").SetVoidResult();

        var cut = Render<DRARIRAComboBoxVendor>();

        var (path, authorization) = await request.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal("/api/Vendor/GetSelectList", path);
        Assert.Equal("Bearer token-1", authorization);
        var navigation = Services.GetRequiredService<BunitNavigationManager>();
        cut.WaitForAssertion(() => Assert.Equal("/redirectToLogin", navigation.History.FirstOrDefault()?.Uri), TimeSpan.FromSeconds(10));
        Assert.True(navigation.History.First().Options.ForceLoad);
        JSInterop.VerifyInvoke("localStorage.removeItem");
    }
}
