/*
 * Reminder mail settings keyed by a type number and an optional subtype, with display names for
 * both. EmailContent and the two name strings start as null while the address and subject start
 * empty. IsActive starts as true.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADMRemindEmailSettingsIOModel
{
    public int ADMRemindEmailSettingsID { get; set; }
    public int ReminderType { get; set; }
    public int? ReminderSubType { get; set; }
    public string EmailAddress { get; set; } = string.Empty;
    public string EmailSubject { get; set; } = string.Empty;
    public string EmailContent { get; set; }
    public bool? IsActive { get; set; } = true;
    public string ReminderTypeName { get; set; }
    public string ReminderSubTypeName { get; set; }
}
