/*
 * Describes one feature entry on a device by number, name, description and version text,
 * optionally tied to a software product through the nullable long SWProductID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class SWFeature : IEntity
    {
        public SWFeature()
        {
        }
        /// <summary>
        /// Declared before the key; the [Key] attribute, not property order, makes SWFeatureID the
        /// primary key.
        /// </summary>
        public int DeviceID { get; set; }
        [Key]
        public int SWFeatureID { get; set; }
        public Nullable<long> SWProductID { get; set; }
        public string IDNumber { get; set; }
        public string FeatureName { get; set; }
        public string Descr { get; set; }
        public string Version { get; set; }
    
        public virtual Device Device { get; set; }
        public virtual SWProduct SWProduct { get; set; }
    }
}
