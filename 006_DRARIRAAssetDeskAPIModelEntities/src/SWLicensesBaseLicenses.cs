/*
 * Pairs two licenses, SWLicensesID with a navigation property and BaseLicenseSWLicensesID as a
 * bare int with no link object, plus update audit fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWLicensesBaseLicenses : IEntity
    {
        public SWLicensesBaseLicenses()
        {
        }
        [Key]
        public int SWLicensesBaseLicensesID { get; set; }
        /// <summary>
        /// Not nullable, so it reads 0 until assigned.
        /// </summary>
        public int BaseLicenseSWLicensesID { get; set; }
        public int SWLicensesID { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual SWLicenses SWLicenses { get; set; }
    }
}
