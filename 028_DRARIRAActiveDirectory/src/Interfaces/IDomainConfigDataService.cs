using DRARIRA.ActiveDirectory.Model;

namespace DRARIRA.ActiveDirectory.Interfaces;

/// <summary>
/// Supplies the stored directory domains.
/// </summary>
public interface IDomainConfigDataService
{
    /// <summary>
    /// The domains, or null when they could not be loaded.
    /// </summary>
    Task<List<DomainConfig>> GetDomainConfigSetting();
}
