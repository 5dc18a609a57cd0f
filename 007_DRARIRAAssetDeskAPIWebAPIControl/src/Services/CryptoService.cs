using DRARIRA.AssetDesk.API.Core.Crypto;
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.API.WebAPI.Services;

/// <summary>
/// Web passwords are kept as the UI stores them (<see cref="PasswordEncodingHelper.Encode"/>), so
/// the check compares those hashes.
/// </summary>
public class CryptoService : ICryptoService
{
    public string Hash(string password) => PasswordEncodingHelper.Encode(password);

    public bool Check(string password, string hash) => !string.IsNullOrEmpty(hash) && Hash(password) == hash;
}
