/*
 * Converts SWCatalogAllocationByAD records between the entity and its IO model. It offers
 * single-record mappings in both directions, plus a list mapping from entities to IO models. Each
 * method assigns fourteen properties from the same-named source properties onto a new object. The
 * AD group name, guid and domain, the licence metric key and the two flags are passed through as
 * they are. The LastUpdate fields are copied from the source rather than set to the current time
 * or user, so converting back to an entity keeps whatever audit values the IO model carried.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        #region conversion entity ->  IO-model

        /// <summary>
        /// A null entity throws NullReferenceException on the first property access.
        /// </summary>
        public static SWCatalogAllocationByADIOModel ToSWCatalogAllocationByADIOModel(this SWCatalogAllocationByAD entity)
        {
            // IsActive and IsRefreshAllocation are copied as they are. Nothing here filters
            // inactive allocations or acts on the refresh flag.
            SWCatalogAllocationByADIOModel model = new SWCatalogAllocationByADIOModel()
            {
               SWCatalogAllocationByADID=entity.SWCatalogAllocationByADID,
               SWCatalogID=entity.SWCatalogID,
               SWLicenseMetricID=entity.SWLicenseMetricID,
               LicRequirement=entity.LicRequirement,
               ADTypeOfDetermination=entity.ADTypeOfDetermination,
               ADAllocationGroupName=entity.ADAllocationGroupName,
               ADAllocationguid=entity.ADAllocationguid,
               ADAllocationDomain=entity.ADAllocationDomain,
               ADLastAllocationOfReq=entity.ADLastAllocationOfReq,
               IsActive=entity.IsActive,
               IsRefreshAllocation=entity.IsRefreshAllocation,
               LastUpdate=entity.LastUpdate,
               LastUpdateUser=entity.LastUpdateUser,
               LastUpdateLogOnUser=entity.LastUpdateLogOnUser
            };
            return model;
        }

        /// <summary>
        /// Order and count follow the input: an empty list maps to an empty list. A null list
        /// throws ArgumentNullException from Select, and a null element throws inside the lambda.
        /// </summary>
        public static List<SWCatalogAllocationByADIOModel> ToSWCatalogAllocationByADIOModel(this List<SWCatalogAllocationByAD> entity)
        {
            List<SWCatalogAllocationByADIOModel> model = entity.Select(x =>
               new SWCatalogAllocationByADIOModel()
               {
                   SWCatalogAllocationByADID=x.SWCatalogAllocationByADID,
                   SWCatalogID=x.SWCatalogID,
                   SWLicenseMetricID=x.SWLicenseMetricID,
                   LicRequirement=x.LicRequirement,
                   ADTypeOfDetermination=x.ADTypeOfDetermination,
                   ADAllocationGroupName=x.ADAllocationGroupName,
                   ADAllocationguid=x.ADAllocationguid,
                   ADAllocationDomain=x.ADAllocationDomain,
                   ADLastAllocationOfReq=x.ADLastAllocationOfReq,
                   IsActive=x.IsActive,
                   IsRefreshAllocation=x.IsRefreshAllocation,
                   LastUpdate=x.LastUpdate,
                   LastUpdateUser=x.LastUpdateUser,
                   LastUpdateLogOnUser=x.LastUpdateLogOnUser
               }).ToList();
            return model;
        }

        #endregion conversion entity ->  IO-model

        #region conversion IO-model -> entity

        /// <summary>
        /// This is the reverse of ToSWCatalogAllocationByADIOModel, with the same fourteen
        /// properties. A field added to both types must be added to these mappings, or it keeps its
        /// default after conversion.
        /// </summary>
        public static SWCatalogAllocationByAD ToSWCatalogAllocationByAD(this SWCatalogAllocationByADIOModel model)
        {
            SWCatalogAllocationByAD entity = new SWCatalogAllocationByAD()
            {
               SWCatalogAllocationByADID=model.SWCatalogAllocationByADID,
               SWCatalogID=model.SWCatalogID,
               SWLicenseMetricID=model.SWLicenseMetricID,
               LicRequirement=model.LicRequirement,
               ADTypeOfDetermination=model.ADTypeOfDetermination,
               ADAllocationGroupName=model.ADAllocationGroupName,
               ADAllocationguid=model.ADAllocationguid,
               ADAllocationDomain=model.ADAllocationDomain,
               ADLastAllocationOfReq=model.ADLastAllocationOfReq,
               IsActive=model.IsActive,
               IsRefreshAllocation=model.IsRefreshAllocation,
               LastUpdate=model.LastUpdate,
               LastUpdateUser=model.LastUpdateUser,
               LastUpdateLogOnUser=model.LastUpdateLogOnUser
            };
            // The returned entity is newly created, so it is not one that any data context is
            // already tracking.
            return entity;
        }

        #endregion conversion IO-model -> entity

    }
}
