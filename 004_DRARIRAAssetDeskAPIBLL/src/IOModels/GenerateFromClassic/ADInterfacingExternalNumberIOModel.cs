/*
 * Links a node, given by a type number and a long ID, to external ID strings. Both strings have no
 * initializer and start as null.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADInterfacingExternalNumberIOModel
{
    public long ADInterfacingExternalNumberID { get; set; }
    public long ADInterfacingTypeID { get; set; }
    public int ConnectedNodeType { get; set; }
    public long ConnectedNodeID { get; set; }
    public string ExternalID { get; set; }
    public DateTime UpdatedAt { get; set; }
    public string ExternalSysID { get; set; }
}
