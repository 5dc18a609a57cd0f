/*
 * Maps feature records between the entity and the IO model, both ways and for single items or
 * lists. Seven values move across: the device, feature and product IDs, IDNumber, FeatureName,
 * Descr and Version, each assigned without conversion. The list methods inline the same seven
 * assignments rather than calling the single-item versions, so a field added to one must be added
 * to all four.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWFeatureIOModel ToSWFeatureIOModel(this SWFeature entity)
        {
            return new SWFeatureIOModel()
            {
                  DeviceID = entity.DeviceID
				, SWFeatureID = entity.SWFeatureID
				, SWProductID = entity.SWProductID
				, IDNumber = entity.IDNumber
				, FeatureName = entity.FeatureName
				, Descr = entity.Descr
				, Version = entity.Version
            };
        }

		public static SWFeature ToSWFeature(this SWFeatureIOModel model)
        {
            // A null model throws NullReferenceException on the first property read.
            return new SWFeature()
            {
                  DeviceID = model.DeviceID
				, SWFeatureID = model.SWFeatureID
				, SWProductID = model.SWProductID
				, IDNumber = model.IDNumber
				, FeatureName = model.FeatureName
				, Descr = model.Descr
				, Version = model.Version
            };
        }

		public static List<SWFeatureIOModel> ToSWFeatureIOModel(this List<SWFeature> entity)
        {            
            return entity.Select
            (
                x => new SWFeatureIOModel()
				{
					  DeviceID = x.DeviceID
					, SWFeatureID = x.SWFeatureID
					, SWProductID = x.SWProductID
					, IDNumber = x.IDNumber
					, FeatureName = x.FeatureName
					, Descr = x.Descr
					, Version = x.Version
				}
            )
            .ToList();
        }

		public static List<SWFeature> ToSWFeature(this List<SWFeatureIOModel> model)
        {            
            // Output keeps input order and length: a list of two models becomes two entities in
            // the same positions.
            return model.Select
            (
                x => new SWFeature()
				{
					  DeviceID = x.DeviceID
					, SWFeatureID = x.SWFeatureID
					, SWProductID = x.SWProductID
					, IDNumber = x.IDNumber
					, FeatureName = x.FeatureName
					, Descr = x.Descr
					, Version = x.Version
				}
            )
            .ToList();
        }
    }
}
