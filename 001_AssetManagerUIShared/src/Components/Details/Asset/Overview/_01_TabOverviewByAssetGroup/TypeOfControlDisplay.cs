namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup;

/// <summary>How a designed form shows a field (FormHostDesigner.ControlEditingType): as an editor or as plain text.</summary>
public enum TypeOfControlDisplay
{
    Edit = 0,
    Label = 1
}
