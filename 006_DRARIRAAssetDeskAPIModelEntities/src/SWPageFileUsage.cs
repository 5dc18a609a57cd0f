/*
 * One page file reported for a Device, with optional allocated, current and peak sizes, an
 * optional install date and a temp-file flag.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWPageFileUsage:IEntity
    {
        public SWPageFileUsage()
        {
        }

        [Key]
        public int SWPageFileUsageID { get; set; }
        public int DeviceID { get; set; }
        public string PageFileName { get; set; }
        /// <summary>
        /// The three size figures are nullable int, so a missing reading stays null instead of
        /// becoming 0. Check HasValue before comparing them.
        /// </summary>
        public Nullable<int> AllocatedBaseSize { get; set; }
        public Nullable<int> CurrentUsage { get; set; }
        public Nullable<int> PeakUsage { get; set; }
        public Nullable<System.DateTime> InstallDate { get; set; }
        public bool IsTempPageFile { get; set; }

        public virtual Device Device { get; set; }
    }
}
