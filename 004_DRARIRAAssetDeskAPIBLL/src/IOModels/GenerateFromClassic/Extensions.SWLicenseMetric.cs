/*
 * Converts license metric records between the entity and the IO model, both ways, for single
 * records or lists. Seven values move across as they are: the ID, SWLicenseMetricName,
 * Description, IsSystemEntry and the three last-update fields. No field is checked or derived, and
 * each call returns new objects. The list methods repeat the same assignments as the single ones,
 * so all four must be changed together.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        public static SWLicenseMetricIOModel ToSWLicenseMetricIOModel(this SWLicenseMetric entity)
        {
            return new SWLicenseMetricIOModel()
            {
                  SWLicenseMetricID = entity.SWLicenseMetricID
				, SWLicenseMetricName = entity.SWLicenseMetricName
				, Description = entity.Description
				, IsSystemEntry = entity.IsSystemEntry
				, LastUpdate = entity.LastUpdate
				, LastUpdateUser = entity.LastUpdateUser
				, LastUpdateLogOnUser = entity.LastUpdateLogOnUser
            };
        }

		public static SWLicenseMetric ToSWLicenseMetric(this SWLicenseMetricIOModel model)
        {
            // A null model throws NullReferenceException at the first property read.
            return new SWLicenseMetric()
            {
                  SWLicenseMetricID = model.SWLicenseMetricID
				, SWLicenseMetricName = model.SWLicenseMetricName
				, Description = model.Description
				, IsSystemEntry = model.IsSystemEntry
				, LastUpdate = model.LastUpdate
				, LastUpdateUser = model.LastUpdateUser
				, LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

		public static List<SWLicenseMetricIOModel> ToSWLicenseMetricIOModel(this List<SWLicenseMetric> entity)
        {            
            // A null list makes Select throw ArgumentNullException; an empty list returns an empty
            // list.
            return entity.Select
            (
                x => new SWLicenseMetricIOModel()
				{
					  SWLicenseMetricID = x.SWLicenseMetricID
					, SWLicenseMetricName = x.SWLicenseMetricName
					, Description = x.Description
					, IsSystemEntry = x.IsSystemEntry
					, LastUpdate = x.LastUpdate
					, LastUpdateUser = x.LastUpdateUser
					, LastUpdateLogOnUser = x.LastUpdateLogOnUser
				}
            )
            .ToList();
        }

		public static List<SWLicenseMetric> ToSWLicenseMetric(this List<SWLicenseMetricIOModel> model)
        {            
            // ToList runs the mapping at once, so the returned list is independent of later
            // changes to the input list, and order is kept.
            return model.Select
            (
                x => new SWLicenseMetric()
				{
					  SWLicenseMetricID = x.SWLicenseMetricID
					, SWLicenseMetricName = x.SWLicenseMetricName
					, Description = x.Description
					, IsSystemEntry = x.IsSystemEntry
					, LastUpdate = x.LastUpdate
					, LastUpdateUser = x.LastUpdateUser
					, LastUpdateLogOnUser = x.LastUpdateLogOnUser
				}
            )
            .ToList();
        }
    }
}
