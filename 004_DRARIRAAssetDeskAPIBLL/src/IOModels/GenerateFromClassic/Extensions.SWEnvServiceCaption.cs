/*
 * Turns a list of caption IO models into caption entities, copying each item's ID and caption in
 * list order.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;



namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static List<SWEnvServiceCaption> ToSWEnvServiceCaption(this List<SWEnvServiceCaptionIOModel> model)
        {
            // A null list makes Select throw; a null element fails when its members are read.
            return model.Select(x => new SWEnvServiceCaption()
            {
                SWEnvServiceCaptionID = x.SWEnvServiceCaptionID
                , Caption = x.Caption
            }).ToList();
        }
    }
}
