/*
 * Converts SWBios records between the entity and its IO model, both ways, for a single record or a
 * list. A new object is built and the twelve properties are assigned from their namesakes.
 * BiosName, Manufacturer, the three version fields, SerialNo, ReleaseDate and
 * UEFISecureBootEnabled pass through unchanged. The entity and IO model share the same property
 * set here, so a record converted there and back ends up with the same values on these properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        #region conversion entity ->  IO-model

        /// <summary>
        /// BIOSVersion, Version and SMBIOSVersion are three separate properties. Each one is mapped
        /// only to its own counterpart, and none is merged into or filled from another.
        /// </summary>
        public static SWBiosIOModel ToSWBiosIOModel(this SWBios entity)
        {
            SWBiosIOModel model = new SWBiosIOModel()
            {
               SWBiosID=entity.SWBiosID,
               DeviceID=entity.DeviceID,
               BiosName=entity.BiosName,
               Manufacturer=entity.Manufacturer,
               BIOSVersion=entity.BIOSVersion,
               Version=entity.Version,
               SerialNo=entity.SerialNo,
               Descr=entity.Descr,
               ReleaseDate=entity.ReleaseDate,
               CurLanguage=entity.CurLanguage,
               SMBIOSVersion=entity.SMBIOSVersion,
               UEFISecureBootEnabled=entity.UEFISecureBootEnabled
            };
            return model;
        }

        /// <summary>
        /// An empty input gives an empty list. A null input list throws ArgumentNullException, and
        /// a null item throws NullReferenceException inside the Select lambda.
        /// </summary>
        public static List<SWBiosIOModel> ToSWBiosIOModel(this List<SWBios> entity)
        {
            List<SWBiosIOModel> model = entity.Select(x =>
               new SWBiosIOModel()
               {
                   SWBiosID=x.SWBiosID,
                   DeviceID=x.DeviceID,
                   BiosName=x.BiosName,
                   Manufacturer=x.Manufacturer,
                   BIOSVersion=x.BIOSVersion,
                   Version=x.Version,
                   SerialNo=x.SerialNo,
                   Descr=x.Descr,
                   ReleaseDate=x.ReleaseDate,
                   CurLanguage=x.CurLanguage,
                   SMBIOSVersion=x.SMBIOSVersion,
                   UEFISecureBootEnabled=x.UEFISecureBootEnabled
               }).ToList();
            return model;
        }

        #endregion conversion entity ->  IO-model

        #region conversion IO-model -> entity

        /// <summary>
        /// This is the inverse of ToSWBiosIOModel. Keep the property list identical in both
        /// directions so that no field is dropped on the way back.
        /// </summary>
        public static SWBios ToSWBios(this SWBiosIOModel model)
        {
            SWBios entity = new SWBios()
            {
               SWBiosID=model.SWBiosID,
               DeviceID=model.DeviceID,
               BiosName=model.BiosName,
               Manufacturer=model.Manufacturer,
               BIOSVersion=model.BIOSVersion,
               Version=model.Version,
               SerialNo=model.SerialNo,
               Descr=model.Descr,
               ReleaseDate=model.ReleaseDate,
               CurLanguage=model.CurLanguage,
               SMBIOSVersion=model.SMBIOSVersion,
               UEFISecureBootEnabled=model.UEFISecureBootEnabled
            };
            return entity;
        }

        /// <summary>
        /// Select keeps the source order, and ToList materializes the result straight away, so the
        /// returned list is independent of later changes to the input list.
        /// </summary>
        public static List<SWBios> ToSWBios(this List<SWBiosIOModel> model)
        {
            List<SWBios> entity = model.Select(x =>
               new SWBios()
               {
                   SWBiosID=x.SWBiosID,
                   DeviceID=x.DeviceID,
                   BiosName=x.BiosName,
                   Manufacturer=x.Manufacturer,
                   BIOSVersion=x.BIOSVersion,
                   Version=x.Version,
                   SerialNo=x.SerialNo,
                   Descr=x.Descr,
                   ReleaseDate=x.ReleaseDate,
                   CurLanguage=x.CurLanguage,
                   SMBIOSVersion=x.SMBIOSVersion,
                   UEFISecureBootEnabled=x.UEFISecureBootEnabled
               }).ToList();
            return entity;
        }

        #endregion conversion IO-model -> entity

    }
}
