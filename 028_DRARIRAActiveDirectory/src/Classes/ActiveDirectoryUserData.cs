namespace DRARIRA.ActiveDirectory.Classes;

/// <summary>
/// A directory user as the user search returns it; missing attributes are empty.
/// </summary>
public class ActiveDirectoryUserData
{
    public string UserName { get; set; } = string.Empty;

    public string DisplayName { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string Email { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    public string Prename { get; set; } = string.Empty;

    public string Phone { get; set; } = string.Empty;

    public string Fax { get; set; } = string.Empty;

    public string Mobile { get; set; } = string.Empty;

    /// <summary>
    /// The container that holds the user (its entry's DN without the first part).
    /// </summary>
    public string OU { get; set; } = string.Empty;

    /// <summary>
    /// The user's objectGUID.
    /// </summary>
    public string ADguid { get; set; } = string.Empty;
}
