namespace DRARIRA.AssetDesk.API.Core.Public;

public static class CVariables
{
    /// <summary>Rights by their use (RightAssetDesk ids). EDIT prints protocols: the right that doing a handover or return needs (281).</summary>
    public enum CVariablesRight
    {
        EDIT = 281,
    }
}
