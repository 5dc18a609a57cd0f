/*
 * Stores one user's saved tree settings of a given type as raw byte arrays, along with the web
 * tree's width and selected node.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserAdminTreeSetting))]
    public class UserAdminTreeSettingIOModel
    {
        #region "Public Properties"

        public int UserAdminTreeSettingID { get; set; }

        public int UserAdminID { get; set; }

        public int TreeSettingTypeID { get; set; }

        public byte[] TreeSettingData { get; set; }

        public DateTime LastUpdate { get; set; }

        public byte[] TREEExpandedNodeWeb { get; set; }

        public decimal? TREEWidthWeb { get; set; }

        public int? TREESelectedNodeWeb { get; set; }

        /// <summary>
        /// A string-list form of the expanded nodes, separate from the byte array. Nothing in this
        /// class converts between the two.
        /// </summary>
        public List<string> TREEExpandedNodeWeb_StringList { get; set; }

        #endregion "Public Properties"
    }
}
