/*
 * Converts SWCatalogAdditional records between the entity and its IO model, both ways, singly or
 * as lists. Every method creates new objects and sets sixteen properties from the same-named
 * source properties. The rating fields Integrity, Availability, Confidentiality, RiskAssessment
 * and RecoveryClass, and the free-text fields Reason and Remark, are copied as given. No score is
 * derived, combined or range-checked here. SWCatalogID is carried over only as a key value, and
 * the catalog record it points to is neither loaded nor converted.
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
        /// A null entity makes the first property read throw NullReferenceException, even though
        /// the method is reached through extension syntax.
        /// </summary>
        public static SWCatalogAdditionalIOModel ToSWCatalogAdditionalIOModel(this SWCatalogAdditional entity)
        {
            // RiskAssessment is taken straight from the source. It is not computed from Integrity,
            // Availability or Confidentiality, so any relation between them depends on whoever
            // filled in the source.
            SWCatalogAdditionalIOModel model = new SWCatalogAdditionalIOModel()
            {
               SWCatalogAdditionalID=entity.SWCatalogAdditionalID,
               SWCatalogID=entity.SWCatalogID,
               RangeOfUse=entity.RangeOfUse,
               ProductNo=entity.ProductNo,
               BusinessProcess=entity.BusinessProcess,
               Integrity=entity.Integrity,
               Availability=entity.Availability,
               Confidentiality=entity.Confidentiality,
               RiskAssessment=entity.RiskAssessment,
               ProcessRegister=entity.ProcessRegister,
               MAHMAKRelevance=entity.MAHMAKRelevance,
               RiskGuide=entity.RiskGuide,
               Reason=entity.Reason,
               RecoveryClass=entity.RecoveryClass,
               EstablishedArea=entity.EstablishedArea,
               Remark=entity.Remark
            };
            return model;
        }

        /// <summary>
        /// One output item is produced per input item, in the same order. A null list throws
        /// ArgumentNullException, and a null element throws during the mapping.
        /// </summary>
        public static List<SWCatalogAdditionalIOModel> ToSWCatalogAdditionalIOModel(this List<SWCatalogAdditional> entity)
        {
            List<SWCatalogAdditionalIOModel> model = entity.Select(x =>
               new SWCatalogAdditionalIOModel()
               {
                   SWCatalogAdditionalID=x.SWCatalogAdditionalID,
                   SWCatalogID=x.SWCatalogID,
                   RangeOfUse=x.RangeOfUse,
                   ProductNo=x.ProductNo,
                   BusinessProcess=x.BusinessProcess,
                   Integrity=x.Integrity,
                   Availability=x.Availability,
                   Confidentiality=x.Confidentiality,
                   RiskAssessment=x.RiskAssessment,
                   ProcessRegister=x.ProcessRegister,
                   MAHMAKRelevance=x.MAHMAKRelevance,
                   RiskGuide=x.RiskGuide,
                   Reason=x.Reason,
                   RecoveryClass=x.RecoveryClass,
                   EstablishedArea=x.EstablishedArea,
                   Remark=x.Remark
               }).ToList();
            return model;
        }

        #endregion conversion entity ->  IO-model

        #region conversion IO-model -> entity

        /// <summary>
        /// This mirrors ToSWCatalogAdditionalIOModel. If a property is added to both types but left
        /// out of any of the four mappings, it keeps its default on the converted object.
        /// </summary>
        public static SWCatalogAdditional ToSWCatalogAdditional(this SWCatalogAdditionalIOModel model)
        {
            SWCatalogAdditional entity = new SWCatalogAdditional()
            {
               SWCatalogAdditionalID=model.SWCatalogAdditionalID,
               SWCatalogID=model.SWCatalogID,
               RangeOfUse=model.RangeOfUse,
               ProductNo=model.ProductNo,
               BusinessProcess=model.BusinessProcess,
               Integrity=model.Integrity,
               Availability=model.Availability,
               Confidentiality=model.Confidentiality,
               RiskAssessment=model.RiskAssessment,
               ProcessRegister=model.ProcessRegister,
               MAHMAKRelevance=model.MAHMAKRelevance,
               RiskGuide=model.RiskGuide,
               Reason=model.Reason,
               RecoveryClass=model.RecoveryClass,
               EstablishedArea=model.EstablishedArea,
               Remark=model.Remark
            };
            return entity;
        }

        /// <summary>
        /// ToList runs the mapping eagerly, so the returned list is a new list, and later edits to
        /// the input list do not affect it.
        /// </summary>
        public static List<SWCatalogAdditional> ToSWCatalogAdditional(this List<SWCatalogAdditionalIOModel> model)
        {
            List<SWCatalogAdditional> entity = model.Select(x =>
               new SWCatalogAdditional()
               {
                   SWCatalogAdditionalID=x.SWCatalogAdditionalID,
                   SWCatalogID=x.SWCatalogID,
                   RangeOfUse=x.RangeOfUse,
                   ProductNo=x.ProductNo,
                   BusinessProcess=x.BusinessProcess,
                   Integrity=x.Integrity,
                   Availability=x.Availability,
                   Confidentiality=x.Confidentiality,
                   RiskAssessment=x.RiskAssessment,
                   ProcessRegister=x.ProcessRegister,
                   MAHMAKRelevance=x.MAHMAKRelevance,
                   RiskGuide=x.RiskGuide,
                   Reason=x.Reason,
                   RecoveryClass=x.RecoveryClass,
                   EstablishedArea=x.EstablishedArea,
                   Remark=x.Remark
               }).ToList();
            return entity;
        }

        #endregion conversion IO-model -> entity

    }
}
