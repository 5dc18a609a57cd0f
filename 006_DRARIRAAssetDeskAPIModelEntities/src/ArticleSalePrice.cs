/*
 * Describes one sale-price row tied to an article group type and optionally to one Article. It
 * carries calculation inputs and who last changed it.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ArticleSalePrice : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArticleSalePrice"/> class.
        /// </summary>
        public ArticleSalePrice()
        {
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int ArticleSalePriceID { get; set; }

        public int ArticleGroupTypeID { get; set; }

        /// <summary>
        /// Get or set the ArticleID.
        /// </summary>
        public Nullable<int> ArticleID { get; set; }

        /// <summary>
        /// CalcType, CountFrom, PercentMarkup and Costs are nullable. PercentMarkup is double and
        /// Costs is decimal, so combining them needs an explicit cast, and lifted arithmetic with a
        /// null operand yields null.
        /// </summary>
        public Nullable<int> CalcType { get; set; }

        public Nullable<int> CountFrom { get; set; }

        public Nullable<double> PercentMarkup { get; set; }

        public Nullable<decimal> Costs { get; set; }

        /// <summary>
        /// LastUpdate is non-nullable and reads DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual Article Article { get; set; }
    }
}
