/*
 * Holds one setting row keyed by a long: a ProjectType and RefID pair, an int ToKomXwork value,
 * keywords, target options and an optional link to a KomXworkRootSet.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class KomXworkProjectSetting : IEntity
    {
        public KomXworkProjectSetting()
        {
        }

        [Key]
        public long KomXworkProjectSettingID { get; set; }
        public int ProjectType { get; set; }
        public long RefID { get; set; }
        public int ToKomXwork { get; set; }
        public string KomXworkKeywords { get; set; }
        /// <summary>
        /// Nullable, so a setting may have no root set, in which case the KomXworkRootSet
        /// navigation has nothing to load.
        /// </summary>
        public Nullable<long> KomXworkRootSetID { get; set; }
        public virtual KomXworkRootSet KomXworkRootSet { get; set; }
        public int KomXworkTargetSetting { get; set; }
        public Nullable<long> KomXworkTargetProjectSettingID { get; set; }
    }
}
