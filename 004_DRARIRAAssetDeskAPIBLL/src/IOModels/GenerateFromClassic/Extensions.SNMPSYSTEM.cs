/*
 * Converts SNMPSYSTEM records between the entity and its IO model, singly or as lists, with one
 * mapping in each direction. Every conversion creates a new object and assigns its ten properties
 * one by one from the same-named source properties. Nothing is checked or reformatted along the
 * way: IPAdress, MacAddress and the Sys fields arrive exactly as the source holds them. DeviceID
 * is carried over only as a value, and no device record is looked up or converted with it.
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
        /// Passing a null entity throws NullReferenceException as soon as the first property is
        /// read.
        /// </summary>
        public static SNMPSYSTEMIOModel ToSNMPSYSTEMIOModel(this SNMPSYSTEM entity)
        {
            SNMPSYSTEMIOModel model = new SNMPSYSTEMIOModel()
            {
               SNMPSystemID=entity.SNMPSystemID,
               DeviceID=entity.DeviceID,
               IPAdress=entity.IPAdress,
               SysDescr=entity.SysDescr,
               SysContact=entity.SysContact,
               SysName=entity.SysName,
               SysLocation=entity.SysLocation,
               SysServices=entity.SysServices,
               MacAddress=entity.MacAddress,
               NWCard=entity.NWCard
            };
            return model;
        }

        /// <summary>
        /// The output keeps the input's order and has one item per input item. A null list throws
        /// ArgumentNullException from Select.
        /// </summary>
        public static List<SNMPSYSTEMIOModel> ToSNMPSYSTEMIOModel(this List<SNMPSYSTEM> entity)
        {
            List<SNMPSYSTEMIOModel> model = entity.Select(x =>
               new SNMPSYSTEMIOModel()
               {
                    SNMPSystemID=x.SNMPSystemID,
                   DeviceID=x.DeviceID,
                   IPAdress=x.IPAdress,
                   SysDescr=x.SysDescr,
                   SysContact=x.SysContact,
                   SysName=x.SysName,
                   SysLocation=x.SysLocation,
                   SysServices=x.SysServices,
                   MacAddress=x.MacAddress,
                   NWCard=x.NWCard
               }).ToList();
            return model;
        }

        #endregion conversion entity ->  IO-model

        #region conversion IO-model -> entity

        /// <summary>
        /// This mirrors ToSNMPSYSTEMIOModel field for field. When a property is added, it must be
        /// added to every mapping in this file, or the round trip silently loses its value.
        /// </summary>
        public static SNMPSYSTEM ToSNMPSYSTEM(this SNMPSYSTEMIOModel model)
        {
            SNMPSYSTEM entity = new SNMPSYSTEM()
            {
               SNMPSystemID=model.SNMPSystemID,
               DeviceID=model.DeviceID,
               IPAdress=model.IPAdress,
               SysDescr=model.SysDescr,
               SysContact=model.SysContact,
               SysName=model.SysName,
               SysLocation=model.SysLocation,
               SysServices=model.SysServices,
               MacAddress=model.MacAddress,
               NWCard=model.NWCard
            };
            return entity;
        }

        /// <summary>
        /// ToList evaluates the projection eagerly and returns a new list. A null element anywhere
        /// in the input aborts the whole conversion with NullReferenceException.
        /// </summary>
        public static List<SNMPSYSTEM> ToSNMPSYSTEM(this List<SNMPSYSTEMIOModel> model)
        {
            List<SNMPSYSTEM> entity = model.Select(x =>
               new SNMPSYSTEM()
               {
                   SNMPSystemID=x.SNMPSystemID,
                   DeviceID=x.DeviceID,
                   IPAdress=x.IPAdress,
                   SysDescr=x.SysDescr,
                   SysContact=x.SysContact,
                   SysName=x.SysName,
                   SysLocation=x.SysLocation,
                   SysServices=x.SysServices,
                   MacAddress=x.MacAddress,
                   NWCard=x.NWCard
               }).ToList();
            return entity;
        }

        #endregion conversion IO-model -> entity

    }
}
