/*
 * Describes a budget cost type with number, caption and description, and holds the article groups
 * and budgets that refer to it.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class BudgetCostType : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BudgetCostType"/> class.
        /// </summary>
        public BudgetCostType()
        {
            // Both collections start as empty HashSets, so callers can add to them at once.
            this.ArticleGroups = new HashSet<ArticleGroup>();
            this.Budgets = new HashSet<Budget>();
        }

        /// <summary>
        /// The key is a long, which is why Budget.BudgetCostTypeID is declared as a nullable long.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public long BudgetCostTypeID { get; set; }

        public string Number { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }

        public bool IsActive { get; set; }

        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual ICollection<ArticleGroup> ArticleGroups { get; set; }

        public virtual ICollection<Budget> Budgets { get; set; }
    }
}
