/*
 * Records one service found on a device. Start mode, status and error control are stored as plain
 * strings. Caption, service name, path, service type and start account are kept once in the
 * SWEnvService lookup tables and referenced here by nullable long ids with matching navigation
 * properties, where a null id means no lookup row is linked.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWEnvironmentService : IEntity
    {
        public SWEnvironmentService()
        {
        }

        [Key]
        public long SWEnvironmentServiceID { get; set; }
        /// <summary>
        /// Required device link; as a plain int it reads 0 until set, never null.
        /// </summary>
        public int DeviceID { get; set; }
        public Nullable<long> SWEnvServiceCaptionID { get; set; }
        public Nullable<long> SWEnvServiceServiceNameID { get; set; }
        public Nullable<long> SWEnvServicePathNameID { get; set; }
        public string StartMode { get; set; }
        public string ServiceStatus { get; set; }
        public Nullable<long> SWEnvServiceServiceTypeID { get; set; }
        public string ErrorControl { get; set; }
        public Nullable<long> SWEnvServiceStartAccountNameID { get; set; }
        public Nullable<int> TagId { get; set; }
        public System.DateTime LastUpdate { get; set; }
    
        public virtual Device Device { get; set; }
        public virtual SWEnvServiceCaption SWEnvServiceCaption { get; set; }
        public virtual SWEnvServicePathName SWEnvServicePathName { get; set; }
        public virtual SWEnvServiceServiceName SWEnvServiceServiceName { get; set; }
        public virtual SWEnvServiceServiceType SWEnvServiceServiceType { get; set; }
        public virtual SWEnvServiceStartAccountName SWEnvServiceStartAccountName { get; set; }
    }
}
