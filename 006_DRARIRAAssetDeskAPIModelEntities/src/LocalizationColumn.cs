/*
 * Names one column of a LocalizationTable and holds the LocalizationData rows for it;
 * LocalizationTableID and the virtual LocalizationTable refer to the parent.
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
    public partial class LocalizationColumn : IEntity    
    {
        public LocalizationColumn()
        {
            // Starts LocalizationDatas empty so it is never null after construction.
            this.LocalizationDatas = new HashSet<LocalizationData>();
        }

        [Key]
        public int LocalizationColumnID { get; set; }
        /// <summary>
        /// Non-nullable, so each column carries a table ID; unset, it is 0.
        /// </summary>
        public int LocalizationTableID { get; set; }
        public string ColumnName { get; set; }
        public System.DateTime LastUpdate { get; set; }
    
        public virtual LocalizationTable LocalizationTable { get; set; }
        public virtual ICollection<LocalizationData> LocalizationDatas { get; set; }
    }
}
