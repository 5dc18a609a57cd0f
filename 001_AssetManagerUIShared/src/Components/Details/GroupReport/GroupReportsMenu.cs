using DRARIRA.AssetDesk.API.Core.Enums;

namespace AssetManagerUI.Shared.Components.Details.GroupReport;

// The report menu of the tree page (Pages/Index builds it), which the node details show as cards.

/// <summary>
/// One report area in the node detail menu, with its icon, title, required user right and
/// entries.
/// </summary>
public class GroupReportsMenu
{
    public List<GroupReportsMenuItem> Items { get; set; }
    public TypeOfUserRightsClassic UserRight { get; set; }
    public string Title { get; set; } = string.Empty;
    public string IconName { get; set; } = string.Empty;
}

/// <summary>
/// One link in a report area. Url holds the report route built with the selected node's ID.
/// </summary>
public class GroupReportsMenuItem
{
    public string Title { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
    public string IconName { get; set; } = string.Empty;
}

/// <summary>
/// The ids of the group reports, as the /report/{id}/{treeNodeID} page maps them.
/// </summary>
public static class GroupReportsType
{
    public const int Device = 100;
    public const int Miscellaneous = 110;
    public const int DRARIRA_Operating_System = 120;
    public const int DRARIRA_Software = 130;
    public const int DRARIRA_Application = 200;
}
