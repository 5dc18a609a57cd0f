/*
 * Copies start account name records between the entity and the IO model, in both directions, for
 * one record or a list. The ID and account name are the only fields, assigned directly without
 * trimming or validation. The single and list methods repeat the same two assignments, so a change
 * to the fields touches all four.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWEnvServiceStartAccountNameIOModel ToSWEnvServiceStartAccountNameIOModel(this SWEnvServiceStartAccountName entity)
        {
            return new SWEnvServiceStartAccountNameIOModel()
            {
                  SWEnvServiceStartAccountNameID = entity.SWEnvServiceStartAccountNameID
				, StartAccountName = entity.StartAccountName
            };
        }

		public static SWEnvServiceStartAccountName ToSWEnvServiceStartAccountName(this SWEnvServiceStartAccountNameIOModel model)
        {
            // The new entity receives the model's ID as given, so the caller's ID is kept and no
            // new key is produced here.
            return new SWEnvServiceStartAccountName()
            {
                  SWEnvServiceStartAccountNameID = model.SWEnvServiceStartAccountNameID
				, StartAccountName = model.StartAccountName
            };
        }

		public static List<SWEnvServiceStartAccountNameIOModel> ToSWEnvServiceStartAccountNameIOModel(this List<SWEnvServiceStartAccountName> entity)
        {            
            // ToList runs at once, so the result does not track later changes to the source list;
            // three entities in give three IO models out in the same order.
            return entity.Select
            (
                x => new SWEnvServiceStartAccountNameIOModel()
				{
					  SWEnvServiceStartAccountNameID = x.SWEnvServiceStartAccountNameID
					, StartAccountName = x.StartAccountName
				}
            )
            .ToList();
        }

		public static List<SWEnvServiceStartAccountName> ToSWEnvServiceStartAccountName(this List<SWEnvServiceStartAccountNameIOModel> model)
        {            
            return model.Select
            (
                x => new SWEnvServiceStartAccountName()
				{
					  SWEnvServiceStartAccountNameID = x.SWEnvServiceStartAccountNameID
					, StartAccountName = x.StartAccountName
				}
            )
            .ToList();
        }
    }
}
