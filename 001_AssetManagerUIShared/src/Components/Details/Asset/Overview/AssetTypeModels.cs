namespace AssetManagerUI.Shared.Components.Details.Asset.Overview;

/// <summary>The asset groups the overview tab tells apart, by the AssetGroupID their class names carry.</summary>
public static class AssetTypeModels
{
    public static class _01_PCAndServer { public const int AssetGroupID = 1; }
    public static class _02_SNMP { public const int AssetGroupID = 2; }
    public static class _03_Unmanaged { public const int AssetGroupID = 3; }
    public static class _04_Managed { public const int AssetGroupID = 4; }
    public static class _05_Mobile { public const int AssetGroupID = 5; }
    public static class _10_Chattel { public const int AssetGroupID = 10; }
    public static class _20_Abstract { public const int AssetGroupID = 20; }
}
