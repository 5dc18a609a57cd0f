/*
 * Stores one license number with an optional description for a license, so a single SWLicenses row
 * can hold several numbers through its SWLicensesLicenseNos set.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWLicensesLicenseNo : IEntity
    {
        public SWLicensesLicenseNo()
        {
        }
        [Key]
        public int SWLicensesLicenseNoID { get; set; }
        public int SWLicensesID { get; set; }
        public string LicenseNo { get; set; }
        public string Description { get; set; }
    
        public virtual SWLicenses SWLicenses { get; set; }
    }
}
