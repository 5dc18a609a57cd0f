namespace DRARIRA.AssetDesk.API.Core.Enums;

/// <summary>
/// Rights of the RightAssetDesk table (RightAssetDeskID), as the UI checks them.
/// </summary>
public enum TypeOfUserRightsClassic
{
    /// <summary>User administration: user roles and users (the menu's and role detail's right 13).</summary>
    UserAdmin = 13,
}
