/*
 * Holds user-defined values for one SWLicenses row. SWLicensesID is a plain int, so each row must
 * name a license record.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosSWLicenses:IEntity
    {
        public UserDefInfosSWLicenses()
        {
        }

        [Key]
        public int UserDefInfosSWLicensesID { get; set; }
        public int SWLicensesID { get; set; }

        public virtual SWLicenses SWLicenses { get; set; }
    }
}
