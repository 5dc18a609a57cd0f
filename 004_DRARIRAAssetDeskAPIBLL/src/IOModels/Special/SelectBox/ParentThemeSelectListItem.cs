/*
 * Selection list entry pairing a long ADW_BotThemeID with an optional Title.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class ParentThemeSelectListItem
{
    public long ADW_BotThemeID { get; set; }
    public string? Title { get; set; }
}
