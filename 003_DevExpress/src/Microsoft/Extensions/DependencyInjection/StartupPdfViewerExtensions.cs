/*
 * Service-registration extensions for the PDF viewer, one for each hosting model. Each registers
 * the matching report viewer services, then calls a shared helper.
 */
using DevExpress.Blazor.Reporting.Models;
using DevExpress.Blazor.Reporting.Viewer.Internal;
using DevExpress.Blazor.Reporting.Viewer.Internal.Services;
using DevExpress.Blazor.Viewer.Internal.Services;

namespace Microsoft.Extensions.DependencyInjection;

public static class StartupPdfViewerExtensions {
    /// <summary>
    /// Its body is empty, so both public methods add only the report viewer registrations.
    /// </summary>
    static void AddCommonBlazorPdfViewerServices(IServiceCollection services) {
    }

    public static void AddDevExpressWebAssemblyBlazorPdfViewer(this IServiceCollection services) {
        services.AddDevExpressWebAssemblyBlazorReportViewer();
        AddCommonBlazorPdfViewerServices(services);
    }

    public static void AddDevExpressServerSideBlazorPdfViewer(this IServiceCollection services) {
        services.AddDevExpressServerSideBlazorReportViewer();
        AddCommonBlazorPdfViewerServices(services);
    }
}
