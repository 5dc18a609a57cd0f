/*
 * Names one table and holds both its LocalizationColumn entries and the LocalizationData values
 * filed under it, so each data row is reachable from both the table and the column.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class LocalizationTable : IEntity    
    {
        public LocalizationTable()
        {
            // Both collections start empty so neither is null after construction.
            this.LocalizationColumns = new HashSet<LocalizationColumn>();
            this.LocalizationDatas = new HashSet<LocalizationData>();
        }

        [Key]
        public int LocalizationTableID { get; set; }
        public string TableName { get; set; }
        public System.DateTime LastUpdate { get; set; }
    
        public virtual ICollection<LocalizationColumn> LocalizationColumns { get; set; }
        public virtual ICollection<LocalizationData> LocalizationDatas { get; set; }
    }
}
