/*
 * Employee entry for a selection list. It carries the nullable IDs of location, building, floor,
 * room and department together with their display texts, plus cost center and company code names.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    public class EmployeeSelectListItem
    {
        public int EmployeeID { get; set; }
        public string? Name { get; set; }
        public string? PreName { get; set; }
        public string? FullName { get; set; }
        /// <summary>
        /// Each place ID pairs with the text property of the same level below, so LocationID goes
        /// with Location and RoomID with Room. Nothing ties an ID to its text, so each can be set
        /// on its own.
        /// </summary>
        public int? LocationID { get; set; }
        public int? BuildingID { get; set; }
        public int? FloorID { get; set; }
        public int? RoomID { get; set; }
        public int? DepartmentID { get; set; }
        public string? Location { get; set; }
        public string? Building { get; set; }
        public string? Floor { get; set; }
        public string? Room { get; set; }
        public string? Department { get; set; }
        public string? CostCenterName { get; set; }
        public string? CostCenterDescription { get; set; }
        public string? CostCenterFullName { get; set; }
        /// <summary>
        /// Only the company code texts default to empty strings; apart from EmployeeID, every other
        /// field here may be null.
        /// </summary>
        public string CompanyCodeCode { get; set; } = string.Empty;
        public string CompanyCodeName { get; set; } = string.Empty;
        public string CompanyCodeFullName { get; set; } = string.Empty;
        
}
