using System.Text;

namespace DRARIRA.CommonFunct.Classes;

/// <summary>
/// Extension forms of the string helpers and the UTF-8 conversions. They are kept out of
/// <see cref="STRFunctCommonFunct"/> so that a "using static" of it can call its methods by plain name.
/// </summary>
public static class StringExtensions
{
    public static string PreFill(this string strText, int? iLength, string strFill) => STRFunctCommonFunct.PreFill(strText, iLength, strFill);

    public static string GetStringByCharFROMLeft(this string strText, string strChar) => STRFunctCommonFunct.GetStringByCharFROMLeft(strText, strChar);

    public static string GetStringByCharFROMRight(this string strText, string strChar) => STRFunctCommonFunct.GetStringByCharFROMRight(strText, strChar);

    /// <summary>The text before the iNumber-th strChar counted from the left; the whole text when there are fewer.</summary>
    public static string GetStringByCharAndNumberFROMLeft(this string strText, string strChar, int iNumber)
    {
        if (strText == null)
            return string.Empty;
        if (string.IsNullOrEmpty(strChar) || iNumber < 1)
            return strText;
        int index = -strChar.Length;
        for (int i = 0; i < iNumber; i++)
        {
            index = strText.IndexOf(strChar, index + strChar.Length, StringComparison.Ordinal);
            if (index < 0)
                return strText;
        }
        return strText[..index];
    }

    public static byte[] ConvertToUTF8ByteArray(this string strText) => strText == null ? null : Encoding.UTF8.GetBytes(strText);

    /// <summary>Empty for null, so the result can be split at once.</summary>
    public static string ConvertUTF8ByteArrayToString(this byte[] bytes) => bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);

    /// <summary>A text that is neither null nor blank.</summary>
    public static bool HasValue(this string strText) => !string.IsNullOrWhiteSpace(strText);

    /// <summary>An id other than 0.</summary>
    public static bool HasValue(this int iValue) => iValue != 0;
}
