/*
 * Assigns an article to a room by ID, with an IsStandard flag.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ArticleRoomStockIOModel
{
    public int ArticleRoomStockID { get; set; }
    public int ArticleID { get; set; }
    public int RoomID { get; set; }
    public bool IsStandard { get; set; }
}
