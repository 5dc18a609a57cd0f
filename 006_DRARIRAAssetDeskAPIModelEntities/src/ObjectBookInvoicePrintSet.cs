/*
 * Persistable set of e-mail body, subject and CC text, all optional, keyed by
 * ObjectBookInvoicePrintSetID and with no links to other entities.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBookInvoicePrintSet : IEntity
{
    public ObjectBookInvoicePrintSet()
    {
    }

    [Key]
    public int ObjectBookInvoicePrintSetID { get; set; }
    public string? EMailBody { get; set; }
    public string? EMailSubject { get; set; }
    public string? EMailCC { get; set; }
}
