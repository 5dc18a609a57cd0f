/*
 * Lists one server feature on a Device by FeatureID and name. FeatureParentID is an optional
 * number with no navigation property, so any parent lookup has to match by value.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWServerFeature:IEntity
    {
        public SWServerFeature()
        {
        }

        [Key]
        public int SWServerFeatureID { get; set; }
        public int DeviceID { get; set; }
        public int FeatureID { get; set; }
        public string FeatureName { get; set; }
        public Nullable<int> FeatureParentID { get; set; }

        public virtual Device Device { get; set; }
    }
}
