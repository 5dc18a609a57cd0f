/*
 * Plain pairing row that links one license metric to one RefType value.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWLicenseMetricTargetIOModel
{
    public int SWLicenseMetricTargetID { get; set; }
    public int RefType { get; set; }
    public int SWLicenseMetricID { get; set; }
}
