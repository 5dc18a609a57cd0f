/*
 * Converts ServiceType lists between entities and IO models, in both directions. Each item becomes
 * a new object whose twelve properties are assigned from the same-named source properties. Costs,
 * CostsNotDeductible and TaxRate are copied as stored, with no net or gross figure worked out.
 * SystemEntry and the LastUpdate audit fields also pass through unchanged.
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
        /// Output order matches the input. A null list throws ArgumentNullException, and a null
        /// item throws NullReferenceException.
        /// </summary>
        public static List<ServiceTypeIOModel> ToServiceTypeIOModel(this List<ServiceType> entity)
        {
            List<ServiceTypeIOModel> model = entity.Select(x =>
               new ServiceTypeIOModel()
               {
                   ServiceTypeID=x.ServiceTypeID,
                   DeviceTypeID=x.DeviceTypeID,
                   ServiceTypeName=x.ServiceTypeName,
                   Description=x.Description,
                   Costs=x.Costs,
                   CostsNotDeductible=x.CostsNotDeductible,
                   TaxRate=x.TaxRate,
                   RefType=x.RefType,
                   SystemEntry=x.SystemEntry,
                   LastUpdate=x.LastUpdate,
                   LastUpdateUser=x.LastUpdateUser,
                   LastUpdateLogOnUser=x.LastUpdateLogOnUser
               }).ToList();
            return model;
        }

        #endregion conversion entity ->  IO-model

        #region conversion IO-model -> entity

        /// <summary>
        /// This mirrors ToServiceTypeIOModel property for property. ToList runs the mapping at
        /// once, so the result does not follow later changes to the input list.
        /// </summary>
        public static List<ServiceType> ToServiceType(this List<ServiceTypeIOModel> model)
        {
            List<ServiceType> entity = model.Select(x =>
               new ServiceType()
               {
                   ServiceTypeID=x.ServiceTypeID,
                   DeviceTypeID=x.DeviceTypeID,
                   ServiceTypeName=x.ServiceTypeName,
                   Description=x.Description,
                   Costs=x.Costs,
                   CostsNotDeductible=x.CostsNotDeductible,
                   TaxRate=x.TaxRate,
                   RefType=x.RefType,
                   SystemEntry=x.SystemEntry,
                   LastUpdate=x.LastUpdate,
                   LastUpdateUser=x.LastUpdateUser,
                   LastUpdateLogOnUser=x.LastUpdateLogOnUser
               }).ToList();
            return entity;
        }

        #endregion conversion IO-model -> entity

    }
}
