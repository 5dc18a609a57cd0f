/*
 * Converts service name records between the entity and the IO model in both directions, one object
 * at a time or a whole list at once. Only the ID and the service name are carried, assigned as
 * they are with no checks. The list methods spell out the same assignments as the single ones, so
 * all four must change together when a field is added.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWEnvServiceServiceNameIOModel ToSWEnvServiceServiceNameIOModel(this SWEnvServiceServiceName entity)
        {
            return new SWEnvServiceServiceNameIOModel()
            {
                  SWEnvServiceServiceNameID = entity.SWEnvServiceServiceNameID
				, ServiceName = entity.ServiceName
            };
        }

		public static SWEnvServiceServiceName ToSWEnvServiceServiceName(this SWEnvServiceServiceNameIOModel model)
        {
            return new SWEnvServiceServiceName()
            {
                  SWEnvServiceServiceNameID = model.SWEnvServiceServiceNameID
				, ServiceName = model.ServiceName
            };
        }

		public static List<SWEnvServiceServiceNameIOModel> ToSWEnvServiceServiceNameIOModel(this List<SWEnvServiceServiceName> entity)
        {            
            // Select with ToList gives a fresh list of the same length and order; a null list
            // throws ArgumentNullException.
            return entity.Select
            (
                x => new SWEnvServiceServiceNameIOModel()
				{
					  SWEnvServiceServiceNameID = x.SWEnvServiceServiceNameID
					, ServiceName = x.ServiceName
				}
            )
            .ToList();
        }

		public static List<SWEnvServiceServiceName> ToSWEnvServiceServiceName(this List<SWEnvServiceServiceNameIOModel> model)
        {            
            return model.Select
            (
                x => new SWEnvServiceServiceName()
				{
					  SWEnvServiceServiceNameID = x.SWEnvServiceServiceNameID
					, ServiceName = x.ServiceName
				}
            )
            .ToList();
        }
    }
}
