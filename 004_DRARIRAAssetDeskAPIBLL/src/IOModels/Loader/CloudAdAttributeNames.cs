/*
 * String names of cloud directory user attributes.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Loader;

public static class CloudAdAttributeNames
{
    public const string CompanyName = "companyName";
    /// <summary>
    /// Dotted names address a property nested under employeeOrgData.
    /// </summary>
    public const string OrgDataCostCenter = "employeeOrgData.costCenter";
    public const string OrgDataDivision = "employeeOrgData.division";
    public const string OfficeLocation = "officeLocation";
    public const string Department = "department";
}
