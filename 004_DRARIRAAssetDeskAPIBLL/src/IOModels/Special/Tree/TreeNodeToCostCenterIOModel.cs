/*
 * Links an asset to a cost center and a cost unit. Percent defaults to 100 and IsPhysical to true,
 * and the conversions in Extensions neither read nor set either of them, so a converted model
 * keeps those defaults.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;

    public class TreeNodeToCostCenterIOModel
{
    public long? TreeNodeToCostCenterID { get; set; }
   
    public long? AssetID { get; set; }
    
    public int? CostCenterID { get; set; }
    
    public int Percent { get; set; } = 100;
    
    public string? CostUnit { get; set; }
    
    public bool IsPhysical { get; set; } = true;
    
    public string? CostCenterFullName { get; set; }
    public string? CompanyCodeFullName { get; set; }

    public double? CostCenterVATExemptionRate { get; set; }
     

}
