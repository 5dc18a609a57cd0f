/*
 * Department response model that pairs a DepartmentIOModel with cost center and company code text
 * fields and leader details, on top of the members inherited from
 * RtReportBranchToTargetResponseModel.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class DepartmentFullInfoIOModel : RtReportBranchToTargetResponseModel
    {
        /// <summary>
        /// BaseInfo and LeaderSelectInfo start as new instances, so neither is null on a fresh
        /// object, while every string here stays null until assigned.
        /// </summary>
        public DepartmentIOModel BaseInfo { get; set; } = new DepartmentIOModel();

        public string CostCenterFullName { get; set; } = null!;
        public string CompanyCodeFullName { get; set; } = null!;
        public string CostCenterName { get; set; } = null!;
        public string CostCenterDescription { get; set; } = null!;
        public string CompanyCodeCode { get; set; } = null!;
        public string CompanyCodeName { get; set; } = null!;
        public string CompanyCodeDescription { get; set; } = null!;

        public string Leader { get; set; } = null!;
        public EmployeeSelectListItem LeaderSelectInfo { get; set; } = new EmployeeSelectListItem();
    }
}
