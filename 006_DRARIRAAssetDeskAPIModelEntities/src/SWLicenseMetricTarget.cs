/*
 * Pairs a license metric with one RefType value; several rows for the same metric let it cover
 * several reference types.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWLicenseMetricTarget : IEntity
    {
        public SWLicenseMetricTarget()
        {
        }
        [Key]
        public int SWLicenseMetricTargetID { get; set; }
        public int RefType { get; set; }
        public int SWLicenseMetricID { get; set; }
    
        public virtual SWLicenseMetric SWLicenseMetric { get; set; }
    }
}
