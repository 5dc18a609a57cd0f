/*
 * Converts hotfix records between the entity and the IO model, both ways, singly or as lists.
 * Eight values are copied straight across: the hotfix ID, device ID, hotfix catalog ID,
 * InstallDate, InstalledBy and the three last-update fields. Nothing is computed here, so the
 * last-update values stay exactly as the source holds them and are not refreshed. The list forms
 * repeat all eight assignments, so the four methods must change together.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWHotfixIOModel ToSWHotfixIOModel(this SWHotfix entity)
        {
            // A null entity throws NullReferenceException at its first property read.
            return new SWHotfixIOModel()
            {
                  SWHotfixID = entity.SWHotfixID
				, DeviceID = entity.DeviceID
				, SWHotfixCatalogID = entity.SWHotfixCatalogID
				, InstallDate = entity.InstallDate
				, InstalledBy = entity.InstalledBy
				, LastUpdate = entity.LastUpdate
				, LastUpdateUser = entity.LastUpdateUser
				, LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

		public static SWHotfix ToSWHotfix(this SWHotfixIOModel model)
        {
            return new SWHotfix()
            {
                  SWHotfixID = model.SWHotfixID
				, DeviceID = model.DeviceID
				, SWHotfixCatalogID = model.SWHotfixCatalogID
				, InstallDate = model.InstallDate
				, InstalledBy = model.InstalledBy
				, LastUpdate = model.LastUpdate
				, LastUpdateUser = model.LastUpdateUser
				, LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

		public static List<SWHotfixIOModel> ToSWHotfixIOModel(this List<SWHotfix> entity)
        {            
            // Items map one to one in order; five entities in give five IO models out, and an
            // empty list gives an empty one.
            return entity.Select
            (
                x => new SWHotfixIOModel()
				{
					  SWHotfixID = x.SWHotfixID
					, DeviceID = x.DeviceID
					, SWHotfixCatalogID = x.SWHotfixCatalogID
					, InstallDate = x.InstallDate
					, InstalledBy = x.InstalledBy
					, LastUpdate = x.LastUpdate
					, LastUpdateUser = x.LastUpdateUser
					, LastUpdateLogOnUser = x.LastUpdateLogOnUser
				}
            )
            .ToList();
        }

		public static List<SWHotfix> ToSWHotfix(this List<SWHotfixIOModel> model)
        {            
            // A null model list makes Select throw ArgumentNullException before any item is read.
            return model.Select
            (
                x => new SWHotfix()
				{
					  SWHotfixID = x.SWHotfixID
					, DeviceID = x.DeviceID
					, SWHotfixCatalogID = x.SWHotfixCatalogID
					, InstallDate = x.InstallDate
					, InstalledBy = x.InstalledBy
					, LastUpdate = x.LastUpdate
					, LastUpdateUser = x.LastUpdateUser
					, LastUpdateLogOnUser = x.LastUpdateLogOnUser
				}
            )
            .ToList();
        }
    }
}
