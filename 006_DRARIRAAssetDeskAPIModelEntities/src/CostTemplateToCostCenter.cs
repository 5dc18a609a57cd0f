/*
 * A join row that assigns one cost template to one cost center, with an optional budget. It has no
 * LastUpdate field, unlike the other entities here.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CostTemplateToCostCenter : IEntity
    {
        [Key]
        public int CostTemplateToCostCenterID { get; set; }
        public int CostTemplateID { get; set; }
        public int CostCenterID { get; set; }
        public long? BudgetID { get; set; }

        public virtual Budget Budget { get; set; }
        public virtual CostCenter CostCenter { get; set; }
        public virtual CostTemplate CostTemplate { get; set; }
    }
}
