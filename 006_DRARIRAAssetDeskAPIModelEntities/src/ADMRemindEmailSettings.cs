/*
 * Holds one reminder e-mail setup: active flag, type and subtype numbers, address, subject and
 * content.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADMRemindEmailSettings : IEntity
    {
        public ADMRemindEmailSettings()
        {
        }

        [Key]
        public int ADMRemindEmailSettingsID { get; set; }

        public bool? IsActive { get; set; }

        public int ReminderType { get; set; }

        public string EmailAddress { get; set; }

        public string EmailSubject { get; set; }

        /// <summary>
        /// The content is stored as raw bytes; this class does not say how they are encoded.
        /// </summary>
        public byte[] EmailContent { get; set; }

        public int? ReminderSubType { get; set; }
    }
}
