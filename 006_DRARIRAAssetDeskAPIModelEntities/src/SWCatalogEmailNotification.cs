/*
 * Stores one mail recipient for a software catalog entry, with an optional threshold, a sent-mail
 * counter, a repetition count and an active flag; the catalog is reached only through SWCatalogID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class SWCatalogEmailNotification : IEntity
    {
        public SWCatalogEmailNotification()
        {
        }

        [Key]
        public int SWCatalogEmailNotificationID { get; set; }

        public int SWCatalogID { get; set; }

        public string EmailAddress { get; set; }

        /// <summary>
        /// Nullable, so an unset threshold is null rather than 0; Repetition below is a plain int
        /// and reads 0 when unset.
        /// </summary>
        public int? Threshold { get; set; }

        public int? NumberOfSentMails { get; set; }

        public int Repetition { get; set; }

        public DateTime? LastMailSent { get; set; }

        public bool IsActive { get; set; }

    }
}
