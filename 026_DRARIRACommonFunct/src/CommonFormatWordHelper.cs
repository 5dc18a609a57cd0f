namespace DRARIRA.CommonFunct;

/// <summary>Formats people's names for lists.</summary>
public static class CommonFormatWordHelper
{
    /// <summary>The word with its first letter in upper case.</summary>
    public static string TitleFirstLetter(string strWord) =>
        string.IsNullOrEmpty(strWord) ? strWord : char.ToUpper(strWord[0]) + strWord[1..];

    /// <summary>"Last, First (Initials)", leaving out what is empty.</summary>
    public static string FullName(string strFirstName, string strLastName, string strInitials)
    {
        string name = string.Join(", ", new[] { strLastName, strFirstName }.Where(x => !string.IsNullOrWhiteSpace(x)));
        return string.IsNullOrWhiteSpace(strInitials) ? name : $"{name} ({strInitials})".TrimStart();
    }
}
