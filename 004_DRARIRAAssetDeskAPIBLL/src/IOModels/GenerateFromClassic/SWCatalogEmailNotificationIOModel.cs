/*
 * Holds one email notification setting for a software catalog entry: an address, an optional
 * threshold, a send counter, a repetition value and the last send time.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class SWCatalogEmailNotificationIOModel
{
    public int SWCatalogEmailNotificationID { get; set; }
    public int SWCatalogID { get; set; }
    public string EmailAddress { get; set; }
    public int? Threshold { get; set; }
    public int? NumberOfSentMails { get; set; }
    public int Repetition { get; set; }
    public DateTime? LastMailSent { get; set; }
    public bool IsActive { get; set; } = true;
}
