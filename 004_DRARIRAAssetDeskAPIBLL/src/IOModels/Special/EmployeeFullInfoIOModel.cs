/*
 * Employee response model that wraps an EmployeeIOModel and adds flat text for where the employee
 * sits, from location down to room and department, plus cost center and company code details and a
 * service type name. The members inherited from RtReportBranchToTargetResponseModel sit alongside
 * these.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Resources;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class EmployeeFullInfoIOModel : RtReportBranchToTargetResponseModel
    {
        public EmployeeIOModel BaseInfo { get; set; } = new EmployeeIOModel();

        /// <summary>
        /// All these strings start as null through null!, so a reader must not assume text is
        /// present until the filling code sets it.
        /// </summary>
        public string Location { get; set; } = null!;
        public string Building { get; set; } = null!;
        public string Floor { get; set; } = null!;
        public string Room { get; set; } = null!;
        public string Department { get; set; } = null!;

        public string CostCenterFullName { get; set; } = null!;
        public string CompanyCodeFullName { get; set; } = null!;
        public string CostCenterName { get; set; } = null!;
        public string CostCenterDescription { get; set; } = null!;
        public string CompanyCodeCode { get; set; } = null!;
        public string CompanyCodeName { get; set; } = null!;
        public string CompanyCodeDescription { get; set; } = null!;
        public string ServiceTypeName { get; set; } = null!;
    }
}
