namespace DRARIRA.AssetDesk.API.BLL.IOModels.Loader;

/// <summary>
/// Credentials from assetdesk 'ad loader settings' for: 1) authenticating agains Microsoft Graph Api, 2) making requests on behalf of admin.
/// </summary>
public interface ICloudCredentials
{
    /// <summary>
    /// Application Id of registered Azure application.
    /// </summary>
    string? ClientId { get; set; }
    /// <summary>
    /// Application secret key of registered Azure application.
    /// </summary>
    string? ClientSecret { get; set; }
    /// <summary>
    /// Azure Tenant Id.
    /// </summary>
    string? TenantId { get; set; }
}
