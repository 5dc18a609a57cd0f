/*
 * Tracks a status id for one software catalog entry with update audit fields; it has only the bare
 * SWCatalogID and no navigation property, so the catalog must be looked up separately.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWMappingJob : IEntity
    {
        public SWMappingJob()
        {
        }
        [Key]
        public int SWMappingJobID { get; set; }
        public int SWCatalogID { get; set; }
        public int StatusID { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    }
}
