/*
 * Attaches one rule type, held as the plain int SWLicenseRuleType, to a license; a license gets
 * several rules through several rows.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWLicensesToRules : IEntity
    {
        public SWLicensesToRules()
        {
        }
        [Key]
        public int SWLicensesToRulesID { get; set; }
        public int SWLicensesID { get; set; }
        public int SWLicenseRuleType { get; set; }
    
        public virtual SWLicenses SWLicenses { get; set; }
    }
}
