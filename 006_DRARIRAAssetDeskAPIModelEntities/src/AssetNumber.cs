/*
 * Describes one numbering range, optionally scoped by device group, device type, contract group or
 * article group. It holds bounds, step, prefix, postfix, digit count and flags for rolling and
 * active.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class AssetNumber : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetNumber"/> class.
        /// </summary>
        public AssetNumber()
        {
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int AssetNumberID { get; set; }

        /// <summary>
        /// Get or set the DeviceGroupID.
        /// </summary>
        public Nullable<int> DeviceGroupID { get; set; }

        /// <summary>
        /// Get or set the DeviceTypeID.
        /// </summary>
        public Nullable<int> DeviceTypeID { get; set; }

        /// <summary>
        /// DeviceGroupID above has no navigation property in this class, while DeviceTypeID,
        /// ContractGroupID and ArticleGroupID each have one.
        /// </summary>
        public Nullable<int> ContractGroupID { get; set; }

        public Nullable<int> ArticleGroupID { get; set; }

        public string Description { get; set; }

        public Nullable<int> CurrentNumber { get; set; }

        /// <summary>
        /// NumberFrom, NumberTo and NumberStep are non-nullable and default to 0. Nothing in this
        /// class orders them or keeps CurrentNumber inside them.
        /// </summary>
        public int NumberFrom { get; set; }

        public int NumberTo { get; set; }

        public string Prefix { get; set; }

        public string Postfix { get; set; }

        public int NumberStep { get; set; }

        public Nullable<int> Digits { get; set; }

        public bool Rolling { get; set; }

        public int AssetNumberType { get; set; }

        public bool IsActive { get; set; }

        public virtual ArticleGroup ArticleGroup { get; set; }

        public virtual ContractGroup ContractGroup { get; set; }

        public virtual DeviceType DeviceType { get; set; }
    }
}
