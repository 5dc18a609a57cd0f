/*
 * Holds one dated entry with a value, a percentage and a book value for a record named by RefID
 * and RefType.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class AfAValues : IEntity
    {
        public AfAValues()
        {
        }

        [Key]
        public int AfAValuesID { get; set; }

        /// <summary>
        /// There is no navigation, so the caller must resolve this pair.
        /// </summary>
        public int RefID { get; set; }

        public int RefType { get; set; }

        public DateTime? AfaDate { get; set; }

        public decimal? AfaValue { get; set; }

        public decimal? AfaPercent { get; set; }

        public decimal? BookValue { get; set; }
    }
}
