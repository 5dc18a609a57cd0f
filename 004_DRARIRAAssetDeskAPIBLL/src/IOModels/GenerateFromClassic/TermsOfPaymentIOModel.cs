/*
 * Holds one terms-of-payment entry: its name and text, plus who last changed it and when.
 * ClassType links it to the TermsOfPayment type.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(TermsOfPayment))]
    public class TermsOfPaymentIOModel
    {
        #region "Public Properties"

        public int TermsOfPaymentID { get; set; }

        public string TermsName { get; set; } = string.Empty;

        public string TermsText { get; set; } = string.Empty;

        /// <summary>
        /// Has no default, so it is DateTime.MinValue until set.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; } = string.Empty;

        public string LastUpdateLogOnUser { get; set; } = string.Empty;

        #endregion "Public Properties"
    }
}
