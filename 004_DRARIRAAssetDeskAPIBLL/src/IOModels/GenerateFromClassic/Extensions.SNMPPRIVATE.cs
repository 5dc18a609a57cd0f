/*
 * Converts SNMPPRIVATE records between the entity type and its IO model, in both directions, one
 * record at a time or as a whole list. Each conversion builds a new target object and sets each
 * listed property from the same-named source property, without validating or changing any value.
 * The list overloads run the same mapping through LINQ Select and ToList.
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
        /// A null entity throws NullReferenceException at the first property read, because an
        /// extension method can still be called on a null reference.
        /// </summary>
        public static SNMPPRIVATEIOModel ToSNMPPRIVATEIOModel(this SNMPPRIVATE entity)
        {
            SNMPPRIVATEIOModel model = new SNMPPRIVATEIOModel()
            {
               SNMPPrivateID=entity.SNMPPrivateID,
               DeviceID=entity.DeviceID,
               OIDIntervName=entity.OIDIntervName,
               PrivName=entity.PrivName,
               PrivValue=entity.PrivValue,
               MIBOID=entity.MIBOID
            };
            return model;
        }

        /// <summary>
        /// Input order is kept. An empty list gives an empty list, a null list makes Select throw
        /// ArgumentNullException, and a null element throws while it is mapped.
        /// </summary>
        public static List<SNMPPRIVATEIOModel> ToSNMPPRIVATEIOModel(this List<SNMPPRIVATE> entity)
        {
            List<SNMPPRIVATEIOModel> model = entity.Select(x =>
               new SNMPPRIVATEIOModel()
               {
                   SNMPPrivateID=x.SNMPPrivateID,
                   DeviceID=x.DeviceID,
                   OIDIntervName=x.OIDIntervName,
                   PrivName=x.PrivName,
                   PrivValue=x.PrivValue,
                   MIBOID=x.MIBOID
               }).ToList();
            return model;
        }

        #endregion conversion entity ->  IO-model

        #region conversion IO-model -> entity

        /// <summary>
        /// This is the reverse of ToSNMPPRIVATEIOModel. A property added to both types has to be
        /// added to all four mappings here, or it keeps its default value on the converted object.
        /// </summary>
        public static SNMPPRIVATE ToSNMPPRIVATE(this SNMPPRIVATEIOModel model)
        {
            SNMPPRIVATE entity = new SNMPPRIVATE()
            {
               SNMPPrivateID=model.SNMPPrivateID,
               DeviceID=model.DeviceID,
               OIDIntervName=model.OIDIntervName,
               PrivName=model.PrivName,
               PrivValue=model.PrivValue,
               MIBOID=model.MIBOID
            };
            return entity;
        }

        /// <summary>
        /// ToList runs the mapping at once, so later edits to the input list do not change the
        /// result.
        /// </summary>
        public static List<SNMPPRIVATE> ToSNMPPRIVATE(this List<SNMPPRIVATEIOModel> model)
        {
            List<SNMPPRIVATE> entity = model.Select(x =>
               new SNMPPRIVATE()
               {
                   SNMPPrivateID=x.SNMPPrivateID,
                   DeviceID=x.DeviceID,
                   OIDIntervName=x.OIDIntervName,
                   PrivName=x.PrivName,
                   PrivValue=x.PrivValue,
                   MIBOID=x.MIBOID
               }).ToList();
            return entity;
        }

        #endregion conversion IO-model -> entity

    }
}
