using System.Security.Cryptography;
using System.Text;

namespace DRARIRA.CommonFunct.Classes;

/// <summary>
/// PasswordEncode/PasswordDecode keep stored passwords (settings, shares, directory accounts) unreadable and give
/// them back: AES with a random IV in front, Base64. Encode is one-way, for the web login password.
/// </summary>
public static class PasswordEncodingHelper
{
    private static readonly byte[] s_key = SHA256.HashData(Encoding.UTF8.GetBytes("DRARIRA.CommonFunct.PasswordEncodingHelper"));

    /// <summary>null and empty stay as they are.</summary>
    public static string PasswordEncode(string strPassword)
    {
        if (string.IsNullOrEmpty(strPassword))
            return strPassword;
        using Aes aes = Aes.Create();
        aes.Key = s_key;
        return Convert.ToBase64String(aes.IV.Concat(aes.EncryptCbc(Encoding.UTF8.GetBytes(strPassword), aes.IV)).ToArray());
    }

    /// <summary>null and empty stay as they are; a text that PasswordEncode did not make is returned unchanged.</summary>
    public static string PasswordDecode(string strEncoded)
    {
        if (string.IsNullOrEmpty(strEncoded))
            return strEncoded;
        try
        {
            byte[] data = Convert.FromBase64String(strEncoded);
            using Aes aes = Aes.Create();
            aes.Key = s_key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
        }
        catch (Exception ex) when (ex is FormatException or CryptographicException or ArgumentException)
        {
            return strEncoded;
        }
    }

    /// <summary>SHA-256 of the UTF-8 text, Base64; empty for null or empty.</summary>
    public static string Encode(string strPassword) =>
        string.IsNullOrEmpty(strPassword) ? string.Empty : Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(strPassword)));
}
