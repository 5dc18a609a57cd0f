namespace DRARIRA.CommonFunct.Classes;

/// <summary>String, number, date and path helpers. The string extensions are in <see cref="StringExtensions"/>.</summary>
public static class STRFunctCommonFunct
{
    /// <summary>The program folder.</summary>
    public static string AppPath() => AppContext.BaseDirectory;

    /// <summary>The machine-wide data folder on Windows (ProgramData); elsewhere the user's data folder, which is writable.</summary>
    public static string COMMON_GetApplicationDataPath() => Environment.GetFolderPath(OperatingSystem.IsWindows()
        ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.LocalApplicationData);

    /// <summary>The day at 00:00:00, or at 23:59:59 when bEndOfDay is set, so that a range includes its last day.</summary>
    public static DateTime? BuildShortDate(DateTime? date, bool bEndOfDay) =>
        date == null ? null : bEndOfDay ? date.Value.Date.AddDays(1).AddSeconds(-1) : date.Value.Date;

    public static bool CheckIsINT(object value) => int.TryParse(value?.ToString()?.Trim(), out _);

    /// <summary>The value as int, 0 when it is not an integer.</summary>
    public static int ConvertToINT(object value) => int.TryParse(value?.ToString()?.Trim(), out int result) ? result : 0;

    /// <summary>Looks in strDir for strFileName (wildcards allowed); on success strFileName becomes the full path of the first match.</summary>
    public static bool ExistsFileNameInDir(ref string strFileName, string strDir)
    {
        if (string.IsNullOrEmpty(strFileName) || !Directory.Exists(strDir))
            return false;
        string found = Directory.GetFiles(strDir, strFileName).OrderBy(x => x, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
        if (found == null)
            return false;
        strFileName = found;
        return true;
    }

    /// <summary>How often strSearch occurs in strText, without overlaps.</summary>
    public static int GetCountOfString(string strText, string strSearch)
    {
        if (string.IsNullOrEmpty(strText) || string.IsNullOrEmpty(strSearch))
            return 0;
        return (strText.Length - strText.Replace(strSearch, string.Empty).Length) / strSearch.Length;
    }

    public static int GetQuarterOfDate(DateTime date) => (date.Month + 2) / 3;

    /// <summary>The text before the first strChar; the whole text when strChar does not occur, empty for null.</summary>
    public static string GetStringByCharFROMLeft(string strText, string strChar)
    {
        if (strText == null)
            return string.Empty;
        int index = string.IsNullOrEmpty(strChar) ? -1 : strText.IndexOf(strChar, StringComparison.Ordinal);
        return index < 0 ? strText : strText[..index];
    }

    /// <summary>The text after the last strChar; the whole text when strChar does not occur, empty for null.</summary>
    public static string GetStringByCharFROMRight(string strText, string strChar)
    {
        if (strText == null)
            return string.Empty;
        int index = string.IsNullOrEmpty(strChar) ? -1 : strText.LastIndexOf(strChar, StringComparison.Ordinal);
        return index < 0 ? strText : strText[(index + strChar.Length)..];
    }

    /// <summary>Puts strFill in front of strText until it is iLength long: PreFill("7", 2, "0") gives "07", PreFill("", 3, "*") gives "***".</summary>
    public static string PreFill(string strText, int? iLength, string strFill)
    {
        strText ??= string.Empty;
        if (string.IsNullOrEmpty(strFill))
            return strText;
        while (strText.Length < (iLength ?? 0))
            strText = strFill + strText;
        return strText;
    }
}
