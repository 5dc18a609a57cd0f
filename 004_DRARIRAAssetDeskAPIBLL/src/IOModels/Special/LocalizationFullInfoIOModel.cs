/*
 * Flat record of where something is placed, from location down to employee, holding a name and a
 * nullable ID for each level plus the time of the last move.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class LocalizationFullInfoIOModel
    {
        public DateTime? MovedAt { get; set; }

        public string Location { get; set; } = null!;
        public int? LocationID { get; set; }
        public string Building { get; set; } = null!;
        public int? BuildingID { get; set; }
        public string Floor { get; set; } = null!;
        public int? FloorID { get; set; }
        public string Room { get; set; } = null!;
        public int? RoomID { get; set; }
        public string Department { get; set; } = null!;
        public int? DepartmentID { get; set; }
        public string Employee { get; set; } = null!;
        public int? EmployeeID { get; set; }
    }
}
