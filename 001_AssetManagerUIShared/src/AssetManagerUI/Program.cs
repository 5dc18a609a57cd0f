using AssetManagerUI;
using Blazored.LocalStorage;
using DevExpress.Blazor.Reporting;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Services;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor.Services;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorPages();
builder.Services.AddServerSideBlazor();
builder.Services.AddControllers().AddApplicationPart(typeof(CultureController).Assembly);
builder.Services.AddLocalization();
builder.Services.AddAntDesign();
builder.Services.AddMudServices();
builder.Services.AddBlazoredLocalStorage();
builder.Services.AddAuthorizationCore();
builder.Services.Configure<ApplicationSettings>(builder.Configuration.GetSection("ApplicationSettings"));
builder.Services.Configure<SiteSetting>(builder.Configuration.GetSection("SiteSetting"));
builder.Services.AddScoped(_ => new HttpClient());
builder.Services.AddScoped<ApiHttpClientFactory>();
builder.Services.AddScoped<LocalizationDataHelper>();
builder.Services.AddScoped<DictionaryHelper>();
builder.Services.AddScoped<ADManagerSetHelper>();
builder.Services.AddScoped<SaleTaxHelper>();
builder.Services.AddScoped<SearchEventService>();
builder.Services.AddScoped<DRARIRA.Blazor.KPIView.Interfaces.IKPIDataService, DRARIRA.AssetDesk.Lifecycle.KPI.PerformanceView.KPIDataService>();
builder.Services.AddScoped<AuthenticationStateProvider, CustomAuthStateProvider>();
builder.Services.AddDevExpressServerSideBlazorPdfViewer();
builder.Services.AddDevExpressBlazorReporting();
builder.Services.AddScoped<DevExpress.XtraReports.Services.IReportProvider, DRARIRA.AssetDesk.Printing.Modals.Printing_JSCustomReportProvider>();

var app = builder.Build();

// The culture comes from the query (?culture=, as the login redirect passes it), then from the
// cookie that CultureController sets.
string[] cultures = ["de-DE", "en-US"];
app.UseRequestLocalization(new RequestLocalizationOptions()
    .SetDefaultCulture(cultures[0]).AddSupportedCultures(cultures).AddSupportedUICultures(cultures));
app.UseStaticFiles();
app.UseRouting();
app.MapControllers();
app.MapBlazorHub();
app.MapFallbackToPage("/_Host");

app.Run();
