/*
 * Links a contract to another record, given by the pair AssignRefType and AssignRefID, with an
 * optional SortNo for ordering.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ContractAssignment : IEntity
    {
        [Key]
        public int ContractAssignmentID { get; set; }
        public int ContractID { get; set; }
        public int AssignRefType { get; set; }
        /// <summary>
        /// AssignRefID is long while ContractID is int, so it can hold values beyond the int range.
        /// </summary>
        public long AssignRefID { get; set; }
        public int? SortNo { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual Contract Contract { get; set; }
    }
}
