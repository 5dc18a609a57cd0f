using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.Core.Setting;

/// <summary>
/// The settings section <c>SiteSetting</c>.
/// </summary>
public class SiteSetting
{
    public TokenSetting TokenSetting { get; set; }
}
