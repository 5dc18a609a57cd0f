/*
 * Stores one value as text for a row identified by DataID, placed by table, column and culture
 * code IDs, each of which is also reachable through a virtual navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class LocalizationData : IEntity    
    {
        public LocalizationData()
        {
            
        }

        [Key]
        public int LocalizationDataID { get; set; }
        public int LocalizationTableID { get; set; }
        public int LocalizationColumnID { get; set; }
        public int CultureCodeID { get; set; }
        /// <summary>
        /// DataID is a plain int with no navigation, so the row it identifies is resolved outside
        /// this class.
        /// </summary>
        public int DataID { get; set; }
        public string DataValue { get; set; }
        public System.DateTime LastUpdate { get; set; }
    
        public virtual CultureCode CultureCode { get; set; }
        public virtual LocalizationColumn LocalizationColumn { get; set; }
        public virtual LocalizationTable LocalizationTable { get; set; }
    }
}
