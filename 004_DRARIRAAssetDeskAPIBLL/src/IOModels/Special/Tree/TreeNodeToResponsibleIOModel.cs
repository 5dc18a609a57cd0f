/*
 * Ties a TreeNodeID to nullable employee, department and cost center IDs. It also carries display
 * texts such as EmployeeName, PreName, Personalnumber, Company, DepartmentName, CostCenterName and
 * Mobile.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;

    public class TreeNodeToResponsibleIOModel
    {
        public int? TreeNodeToResponsibleID { get; set; }
       
        public int? TreeNodeID { get; set; }
       
        public int? EmployeeID { get; set; }
        
        public int? DepartmentID { get; set; }
        
        public int? CostCenterID { get; set; }
        
        /// <summary>
        /// Every text field defaults to an empty string, so only the ID fields can be null.
        /// </summary>
        public string EmployeeName { get; set; } = string.Empty;
        
        public string Personalnumber { get; set; } = string.Empty;
        
        public string ADguid { get; set; } = string.Empty;
        
        public string DepartmentName { get; set; } = string.Empty;
        
        public string PreName { get; set; } = string.Empty;
      
        public string Company { get; set; } = string.Empty;
       
        public string CostCenterName { get; set; } = string.Empty;
       
        public string Mobile { get; set; } = string.Empty;
       
    }
