/*
 * Describes a floor with an optional LocationID, BuildingID and Space, plus change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class FloorIOModel
    {
        public int FloorID { get; set; }
        public string FloorName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public int? LocationID { get; set; }
        public int? BuildingID { get; set; }
        public double? Space { get; set; }
        /// <summary>
        /// Has no initializer, so it starts null while the other strings here start empty.
        /// </summary>
        public string StoreMovementReason { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
