using DRARIRA.ActiveDirectory.Interfaces;
using DRARIRA.ActiveDirectory.Model;
using Microsoft.Extensions.DependencyInjection;

namespace DRARIRA.ActiveDirectory;

/// <summary>
/// Keeps the stored directory domains in memory until they change.
/// </summary>
public static class DomainConfigManager
{
    /// <summary>
    /// The host's services; the domains are read through the IDomainConfigDataService of a scope of them.
    /// </summary>
    public static IServiceProvider Services { get; set; }

    private static List<DomainConfig> m_lstDomainConfig;
    private static readonly object m_oLock = new();

    /// <summary>
    /// Drops the kept domains, so the next use reads them again.
    /// </summary>
    public static void ResetStaticDic()
    {
        lock (m_oLock)
        {
            m_lstDomainConfig = null;
        }
    }

    /// <summary>
    /// The stored domains; empty when none are stored or they can't be read (then read again next time).
    /// </summary>
    public static List<DomainConfig> GetDomainConfigs()
    {
        lock (m_oLock)
        {
            if (m_lstDomainConfig == null && Services != null)
            {
                using var oScope = Services.CreateScope();
                m_lstDomainConfig = oScope.ServiceProvider.GetService<IDomainConfigDataService>()?.GetDomainConfigSetting().GetAwaiter().GetResult();
            }

            return m_lstDomainConfig ?? new();
        }
    }
}
