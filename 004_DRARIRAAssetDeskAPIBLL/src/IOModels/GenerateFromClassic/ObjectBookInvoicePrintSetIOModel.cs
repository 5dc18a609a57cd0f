/*
 * Holds the e-mail subject, body and CC text for an invoice print set, and each starts as an empty
 * string.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectBookInvoicePrintSetIOModel
    {
        public int ObjectBookInvoicePrintSetID { get; set; }
        public string EMailBody { get; set; } = string.Empty;
        public string EMailSubject { get; set; } = string.Empty;
        public string EMailCC { get; set; } = string.Empty;
    }
}
