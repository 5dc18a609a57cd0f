namespace DRARIRA.AssetDesk.Controls
{
    /// <summary>
    /// Names of the settings read through ADManagerSetHelper.
    /// </summary>
    public enum ADManagerSetName
    {
        BotIsActive
    }
}
