/*
 * Reaches the ASP.NET Core reporting package only through reflection, so this library builds
 * without referencing it. Both entry points find its configurator type by name, create it with its
 * parameterless constructor and invoke a method on it: service registration reports a missing
 * assembly by returning false, while application configuration throws.
 */
using DevExpress.Data.Internal;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Reflection;

namespace DevExpress.Blazor.Reporting.Native
{
    static class AspNetCoreRegistrator
    {
        /// <summary>
        /// Returns null when the assembly cannot be loaded; otherwise returns whatever GetKnownType
        /// finds for the configurator name.
        /// </summary>
        static Type GetAspNetCoreReportingConfigurator()
        {
            var assemblyName = "DevExpress.AspNetCore.Reporting.v24.2";
            var assembly = SafeTypeResolver.GetOrLoadAssembly(assemblyName, assemblyName + ", Version=24.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", false);
            if (assembly == null)
                return null;
            var type = SafeTypeResolver.GetKnownType(assembly, "DevExpress.AspNetCore.Reporting.Native.ReportingConfigurator");
            return type;
        }
        internal static bool TryRegisterAspNetCoreReportingServices(this IServiceCollection services)
        {
            var configuratorType = GetAspNetCoreReportingConfigurator();
            // Without the package nothing is registered and the caller learns this from the false
            // result.
            if (configuratorType == null)
                return false;
            var configurator = Activator.CreateInstance(configuratorType);
            // Register is looked up through the IServiceRegistrator interface the configurator
            // implements, and invoked with the service collection.
            var registerMethod = configuratorType.GetInterface("IServiceRegistrator").GetMethod("Register");
            registerMethod.Invoke(configurator, new object[] { services });
            return true;
        }
        internal static bool ConfigureAspNetCoreReportingApplication(this IApplicationBuilder applicationBuilder)
        {
            var configuratorType = GetAspNetCoreReportingConfigurator();
            if (configuratorType == null)
            {
                // Unlike registration, configuring the app without the package is an error.
                throw new InvalidOperationException("Unable to find the required DevExpress.AspNetCore.Reporting.v24.2 assembly. Review the following document for more information: ");
            }
            var configurator = Activator.CreateInstance(configuratorType);
            // Configure is looked up on the configurator type itself, not through an interface.
            var configureMethod = configuratorType.GetMethod("Configure");
            configureMethod.Invoke(configurator, new object[] { applicationBuilder });
            return true;
        }
    }
}
