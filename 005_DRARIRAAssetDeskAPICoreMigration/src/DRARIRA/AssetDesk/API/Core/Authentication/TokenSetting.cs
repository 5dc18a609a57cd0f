namespace DRARIRA.AssetDesk.API.Core.Authentication;

/// <summary>
/// The settings of the login token: signed with <see cref="SecretKey"/> (longer than 16
/// characters) and encrypted with <see cref="EncryptKey"/> (16 characters).
/// </summary>
public class TokenSetting
{
    public string SecretKey { get; set; }

    public string EncryptKey { get; set; }

    public string Issuer { get; set; }

    public string Audience { get; set; }

    public int ExpirationMinutes { get; set; }
}
