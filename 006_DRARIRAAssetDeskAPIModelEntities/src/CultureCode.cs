/*
 * Holds one culture code. The constructor seeds its four inverse collections empty: form types,
 * localization data, and purchase offer and order event texts.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CultureCode : IEntity
    {
        public CultureCode()
        {
            FormTypes = new HashSet<FormType>();
            LocalizationDatas = new HashSet<LocalizationData>();
            PurchaseOfferEventTexts = new HashSet<PurchaseOfferEventText>();
            PurchaseOrderEventTexts = new HashSet<PurchaseOrderEventText>();
        }

        [Key]
        public int CultureCodeID { get; set; }
        /// <summary>
        /// The code string is stored as given. Nothing here checks its format or that it is unique,
        /// and CultureCodeID remains the key.
        /// </summary>
        public string CultureCodeCode { get; set; }
        public DateTime LastUpdate { get; set; }

        public virtual ICollection<FormType> FormTypes { get; set; }
        public virtual ICollection<LocalizationData> LocalizationDatas { get; set; }
        public virtual ICollection<PurchaseOfferEventText> PurchaseOfferEventTexts { get; set; }
        public virtual ICollection<PurchaseOrderEventText> PurchaseOrderEventTexts { get; set; }
    }
}
