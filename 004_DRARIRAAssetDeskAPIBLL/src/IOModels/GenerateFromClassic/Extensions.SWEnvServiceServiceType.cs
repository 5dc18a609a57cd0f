/*
 * Maps service type records between the entity and the IO model, both ways and for single items or
 * lists, carrying the ID and service type value unchanged. Each call creates new objects rather
 * than updating the argument. The four methods hold the field list separately, so they must be
 * kept in step.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWEnvServiceServiceTypeIOModel ToSWEnvServiceServiceTypeIOModel(this SWEnvServiceServiceType entity)
        {
            // Reading a property of a null entity throws NullReferenceException, so callers must
            // pass a non-null instance.
            return new SWEnvServiceServiceTypeIOModel()
            {
                  SWEnvServiceServiceTypeID = entity.SWEnvServiceServiceTypeID
				, ServiceType = entity.ServiceType
            };
        }

		public static SWEnvServiceServiceType ToSWEnvServiceServiceType(this SWEnvServiceServiceTypeIOModel model)
        {
            return new SWEnvServiceServiceType()
            {
                  SWEnvServiceServiceTypeID = model.SWEnvServiceServiceTypeID
				, ServiceType = model.ServiceType
            };
        }

		public static List<SWEnvServiceServiceTypeIOModel> ToSWEnvServiceServiceTypeIOModel(this List<SWEnvServiceServiceType> entity)
        {            
            return entity.Select
            (
                x => new SWEnvServiceServiceTypeIOModel()
				{
					  SWEnvServiceServiceTypeID = x.SWEnvServiceServiceTypeID
					, ServiceType = x.ServiceType
				}
            )
            .ToList();
        }

		public static List<SWEnvServiceServiceType> ToSWEnvServiceServiceType(this List<SWEnvServiceServiceTypeIOModel> model)
        {            
            // A null element in the list fails the same way inside the lambda, as soon as ToList
            // runs it.
            return model.Select
            (
                x => new SWEnvServiceServiceType()
				{
					  SWEnvServiceServiceTypeID = x.SWEnvServiceServiceTypeID
					, ServiceType = x.ServiceType
				}
            )
            .ToList();
        }
    }
}
