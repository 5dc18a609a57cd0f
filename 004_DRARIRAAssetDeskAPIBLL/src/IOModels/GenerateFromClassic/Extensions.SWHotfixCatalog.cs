/*
 * Maps hotfix catalog records between the entity and the IO model in both directions, for a single
 * record or a list. Ten values are carried across unchanged: the catalog ID, HotfixNumber, the
 * four product fields for name, version, language and vendor, Descr and the three last-update
 * fields. The methods do no lookup or validation and build new objects on each call. Because each
 * of the four methods spells out all ten assignments, adding or renaming a field means editing
 * every one of them.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWHotfixCatalogIOModel ToSWHotfixCatalogIOModel(this SWHotfixCatalog entity)
        {
            // Reading from a null entity throws NullReferenceException on the first property.
            return new SWHotfixCatalogIOModel()
            {
                  SWHotfixCatalogID = entity.SWHotfixCatalogID
				, HotfixNumber = entity.HotfixNumber
				, ProdName = entity.ProdName
				, ProdVersion = entity.ProdVersion
				, ProdLanguage = entity.ProdLanguage
				, ProdVendor = entity.ProdVendor
				, Descr = entity.Descr
				, LastUpdate = entity.LastUpdate
				, LastUpdateUser = entity.LastUpdateUser
				, LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

		public static SWHotfixCatalog ToSWHotfixCatalog(this SWHotfixCatalogIOModel model)
        {
            // LastUpdate and the update user fields come from the model as sent, so the entity
            // holds whatever the caller supplied rather than the current time or user.
            return new SWHotfixCatalog()
            {
                  SWHotfixCatalogID = model.SWHotfixCatalogID
				, HotfixNumber = model.HotfixNumber
				, ProdName = model.ProdName
				, ProdVersion = model.ProdVersion
				, ProdLanguage = model.ProdLanguage
				, ProdVendor = model.ProdVendor
				, Descr = model.Descr
				, LastUpdate = model.LastUpdate
				, LastUpdateUser = model.LastUpdateUser
				, LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

		public static List<SWHotfixCatalogIOModel> ToSWHotfixCatalogIOModel(this List<SWHotfixCatalog> entity)
        {            
            // Output has the same length and order as the input; a null element in the list throws
            // when the lambda reads it.
            return entity.Select
            (
                x => new SWHotfixCatalogIOModel()
				{
					  SWHotfixCatalogID = x.SWHotfixCatalogID
					, HotfixNumber = x.HotfixNumber
					, ProdName = x.ProdName
					, ProdVersion = x.ProdVersion
					, ProdLanguage = x.ProdLanguage
					, ProdVendor = x.ProdVendor
					, Descr = x.Descr
					, LastUpdate = x.LastUpdate
					, LastUpdateUser = x.LastUpdateUser
					, LastUpdateLogOnUser = x.LastUpdateLogOnUser
				}
            )
            .ToList();
        }

		public static List<SWHotfixCatalog> ToSWHotfixCatalog(this List<SWHotfixCatalogIOModel> model)
        {            
            return model.Select
            (
                x => new SWHotfixCatalog()
				{
					  SWHotfixCatalogID = x.SWHotfixCatalogID
					, HotfixNumber = x.HotfixNumber
					, ProdName = x.ProdName
					, ProdVersion = x.ProdVersion
					, ProdLanguage = x.ProdLanguage
					, ProdVendor = x.ProdVendor
					, Descr = x.Descr
					, LastUpdate = x.LastUpdate
					, LastUpdateUser = x.LastUpdateUser
					, LastUpdateLogOnUser = x.LastUpdateLogOnUser
				}
            )
            .ToList();
        }
    }
}
