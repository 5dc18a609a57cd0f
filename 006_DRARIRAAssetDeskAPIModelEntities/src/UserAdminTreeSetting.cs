/*
 * Stores one tree setting for a UserAdmin, chosen by TreeSettingTypeID, as a byte array. It also
 * holds web-side expanded nodes, width and selected node.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserAdminTreeSetting:IEntity
    {
        public UserAdminTreeSetting()
        {
        }

        [Key]
        public int UserAdminTreeSettingID { get; set; }
        public int UserAdminID { get; set; }
        public int TreeSettingTypeID { get; set; }
        /// <summary>
        /// The byte arrays are opaque here; this class neither writes nor reads their format, so
        /// the code that saves them decides it.
        /// </summary>
        public byte[] TreeSettingData { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public byte[] TREEExpandedNodeWeb { get; set; }
        public Nullable<decimal> TREEWidthWeb { get; set; }
        public Nullable<int> TREESelectedNodeWeb { get; set; }

        public virtual UserAdmin UserAdmin { get; set; }
    }
}
