/*
 * Registers the reporting services for server-side Blazor or WebAssembly and wires the ASP.NET
 * Core pipeline. Both paths add shared URI providers and default AspNetCoreControllers to
 * disabled; the configure overloads then hand a builder the same service collection for further
 * choices. The WebAssembly path always uses the base registration, adds async mode and a
 * WebAssembly page build engine factory, and configures JSON loading.
 */
using DevExpress.DataAccess.Native.Json;
using DevExpress.Utils.About;
using DevExpress.Blazor.Reporting.Native;
using DevExpress.XtraReports.Web.Native;
using DevExpress.XtraReports.Web.Native.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using System;
using System.ComponentModel;
using DevExpress.XtraReports.Web.ReportDesigner.Native.Services;
using DevExpress.XtraReports.Web;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using DevExpress.XtraReports.Web.Extensions;
using DevExpress.XtraReports.Web.QueryBuilder.Native.Services;


namespace DevExpress.Blazor.Reporting {
    public class BlazorReportingConfigurationBuilder : ReportingConfigurationBuilderBase<BlazorReportingConfigurationBuilder> {
        public BlazorReportingConfigurationBuilder(IServiceCollection serviceCollection) : base(serviceCollection) { }

        public BlazorReportingConfigurationBuilder UseAspNetCoreControllers() {
            // Configure actions run in registration order, so this runs after AddCommonServices
            // sets Enabled to false and wins; components then turn local request handling off.
            serviceCollection.Configure<AspNetCoreControllersOptions>(x => x.Enabled = true);
            return this;
        }
    }

    public class BlazorWasmReportingConfigurationBuilder : ReportingConfigurationBuilderBase<BlazorWasmReportingConfigurationBuilder> {
        public BlazorWasmReportingConfigurationBuilder(IServiceCollection serviceCollection) : base(serviceCollection) { }
    }

    [LicenseProvider(typeof(WebReportingLicenseProvider))]
    public static class StartupExtensions {

        /// <summary>
        /// Shared by both registration paths.
        /// </summary>
        static void AddCommonServices(IServiceCollection services) {
            ReportingLicenseChecker.RegisterType(typeof(StartupExtensions));
            services.AddTransient<IReportDesignerUriProvider, ReportDesignerUriProvider>();
            services.AddTransient<IWebDocumentViewerUriProvider, WebDocumentViewerUriProvider>();
            services.AddTransient<IQueryBuilderUriProvider, QueryBuilderUriProvider>();
            // Default that UseAspNetCoreControllers can later override.
            services.Configure<AspNetCoreControllersOptions>(x => x.Enabled = false);
        }

        public static IServiceCollection AddDevExpressBlazorReporting(this IServiceCollection services) {
            // Falls back to the base reporting registration when the ASP.NET Core services are not
            // registered.
            if(!AspNetCoreRegistrator.TryRegisterAspNetCoreReportingServices(services)) {
                ReportingConfiguratorBase.Register(services);
            }
            AddCommonServices(services);
            return services;
        }
        public static IServiceCollection AddDevExpressBlazorReporting(this IServiceCollection services, Action<BlazorReportingConfigurationBuilder> configure) {
            AddDevExpressBlazorReporting(services);
            // The builder runs after the defaults are in place, so its registrations and options
            // come later.
            configure(new BlazorReportingConfigurationBuilder(services));
            return services;
        }

        public static IServiceCollection AddDevExpressBlazorReportingWebAssembly(this IServiceCollection services) {
            ReportingConfiguratorBase.Register(services);
            AddCommonServices(services);
            // Registered as a single instance with async mode on.
            services.Add(new(typeof(AsyncModeSettings), new AsyncModeSettings(true)));
            services.AddSingleton <IWebPageBuildEngineFactory, WebPageBuildEngineFactoryWasm>();
            JsonLoaderHelper.ConfigureForWebAssembly();

            return services;
        }
        public static IServiceCollection AddDevExpressBlazorReportingWebAssembly(this IServiceCollection services, Action<BlazorWasmReportingConfigurationBuilder> configure) {
            AddDevExpressBlazorReportingWebAssembly(services);
            configure(new BlazorWasmReportingConfigurationBuilder(services));
            return services;
        }
        /// <summary>
        /// Call during app startup; configures the ASP.NET Core reporting pipeline on the given
        /// builder.
        /// </summary>
        public static IApplicationBuilder UseDevExpressBlazorReporting(this IApplicationBuilder applicationBuilder) {
            AspNetCoreRegistrator.ConfigureAspNetCoreReportingApplication(applicationBuilder);
            return applicationBuilder;
        }

    }
}
