/*
 * A unit name with an optional RefType and audit stamps. Articles, cost templates, object books,
 * object book invoice items and temporary object books refer to it through five collections.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class Unit:IEntity
    {
        /// <summary>
        /// UnitName is declared before the constructor and starts as an empty string, so a new Unit
        /// does not begin with a null name.
        /// </summary>
        public string UnitName { get; set; } = string.Empty;
        public Unit()
        {
            // All five collections start as empty sets, so related rows can be attached to a new
            // Unit before it is saved.
            Articles = new HashSet<Article>();
            CostTemplates = new HashSet<CostTemplate>();
            ObjectBooks = new HashSet<ObjectBook>();
            ObjectBookInvoiceItems = new HashSet<ObjectBookInvoiceItem>();
            ObjectBookTemps = new HashSet<ObjectBookTemp>();
        }

        [Key]
        public int UnitID { get; set; }
        public Nullable<int> RefType { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual ICollection<Article> Articles { get; set; }
        public virtual ICollection<CostTemplate> CostTemplates { get; set; }
        public virtual ICollection<ObjectBook> ObjectBooks { get; set; }
        public virtual ICollection<ObjectBookInvoiceItem> ObjectBookInvoiceItems { get; set; }
        public virtual ICollection<ObjectBookTemp> ObjectBookTemps { get; set; }
    }
}
