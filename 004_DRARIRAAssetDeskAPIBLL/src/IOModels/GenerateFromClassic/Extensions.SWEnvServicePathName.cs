/*
 * Converts path name records both ways between the entity and its IO model, for single objects and
 * for lists. Each conversion builds new objects and assigns the ID and path name straight across,
 * with no validation or lookups. The list forms repeat the field assignments instead of calling
 * the single-object forms, so a new field has to be added in all four places.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWEnvServicePathNameIOModel ToSWEnvServicePathNameIOModel(this SWEnvServicePathName entity)
        {
            // A null entity throws NullReferenceException at the first property read.
            return new SWEnvServicePathNameIOModel()
            {
                  SWEnvServicePathNameID = entity.SWEnvServicePathNameID
				, PathName = entity.PathName
            };
        }

		public static SWEnvServicePathName ToSWEnvServicePathName(this SWEnvServicePathNameIOModel model)
        {
            return new SWEnvServicePathName()
            {
                  SWEnvServicePathNameID = model.SWEnvServicePathNameID
				, PathName = model.PathName
            };
        }

		public static List<SWEnvServicePathNameIOModel> ToSWEnvServicePathNameIOModel(this List<SWEnvServicePathName> entity)
        {            
            // An empty list yields an empty list, and the order of items is kept.
            return entity.Select
            (
                x => new SWEnvServicePathNameIOModel()
				{
					  SWEnvServicePathNameID = x.SWEnvServicePathNameID
					, PathName = x.PathName
				}
            )
            .ToList();
        }

		public static List<SWEnvServicePathName> ToSWEnvServicePathName(this List<SWEnvServicePathNameIOModel> model)
        {            
            return model.Select
            (
                x => new SWEnvServicePathName()
				{
					  SWEnvServicePathNameID = x.SWEnvServicePathNameID
					, PathName = x.PathName
				}
            )
            .ToList();
        }
    }
}
