namespace DRARIRA.Controls.EnumController;

/// <summary>Grid ids (GridUISettingID) under the names the building list uses.</summary>
public enum EGridUISettingID
{
    GridListBuilding = 402,
}
