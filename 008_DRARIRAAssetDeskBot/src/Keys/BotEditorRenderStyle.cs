namespace DRARIRA.AssetDesk.Bot.Keys
{
    /// <summary>
    /// The two bot editors that /boteditor/{id} shows: the ids are the grids' GridUISettingIDs.
    /// </summary>
    public enum BotEditorRenderStyle
    {
        RAGModelEditor = 801,
        TrainigTextsEditor = 802
    }
}
