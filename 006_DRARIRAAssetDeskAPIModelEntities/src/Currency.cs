/*
 * A lookup record pairing a currency key with its name, keyed by CurrencyID, with a LastUpdate
 * stamp and no navigations.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Currency : IEntity
    {
        [Key]
        public int CurrencyID { get; set; }
        public string CurrencyKey { get; set; }
        public string CurrencyName { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
