namespace DRARIRA.AssetDesk.API.Core.Crypto;

/// <summary>
/// Hashes passwords and checks a password against a stored hash.
/// </summary>
public interface ICryptoService
{
    string Hash(string password);

    bool Check(string password, string hash);
}
