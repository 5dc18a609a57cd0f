/*
 * Converts SWHistorie records between the entity and the IO model in both directions, for one
 * record or a list. Six values are carried: the record ID, the device ID, SWProductCatalogID,
 * SWProductCatalogOldID, HistorieStatus and Checkdate, each copied across with no checks. The four
 * methods list these assignments separately, so they have to be kept in step.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWHistorieIOModel ToSWHistorieIOModel(this SWHistorie entity)
        {
            // A null entity throws NullReferenceException when its first property is read.
            return new SWHistorieIOModel()
            {
                  SWHistorieID = entity.SWHistorieID
				, DeviceID = entity.DeviceID
				, SWProductCatalogID = entity.SWProductCatalogID
				, SWProductCatalogOldID = entity.SWProductCatalogOldID
				, HistorieStatus = entity.HistorieStatus
				, Checkdate = entity.Checkdate
            };
        }

		public static SWHistorie ToSWHistorie(this SWHistorieIOModel model)
        {
            return new SWHistorie()
            {
                  SWHistorieID = model.SWHistorieID
				, DeviceID = model.DeviceID
				, SWProductCatalogID = model.SWProductCatalogID
				, SWProductCatalogOldID = model.SWProductCatalogOldID
				, HistorieStatus = model.HistorieStatus
				, Checkdate = model.Checkdate
            };
        }

		public static List<SWHistorieIOModel> ToSWHistorieIOModel(this List<SWHistorie> entity)
        {            
            // A null list makes Select throw ArgumentNullException; an empty list returns an empty
            // one.
            return entity.Select
            (
                x => new SWHistorieIOModel()
				{
					  SWHistorieID = x.SWHistorieID
					, DeviceID = x.DeviceID
					, SWProductCatalogID = x.SWProductCatalogID
					, SWProductCatalogOldID = x.SWProductCatalogOldID
					, HistorieStatus = x.HistorieStatus
					, Checkdate = x.Checkdate
				}
            )
            .ToList();
        }

		public static List<SWHistorie> ToSWHistorie(this List<SWHistorieIOModel> model)
        {            
            // Every element must be non-null, since the lambda reads its properties directly and
            // ToList runs it for all items immediately.
            return model.Select
            (
                x => new SWHistorie()
				{
					  SWHistorieID = x.SWHistorieID
					, DeviceID = x.DeviceID
					, SWProductCatalogID = x.SWProductCatalogID
					, SWProductCatalogOldID = x.SWProductCatalogOldID
					, HistorieStatus = x.HistorieStatus
					, Checkdate = x.Checkdate
				}
            )
            .ToList();
        }
    }
}
