namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// <para>Entspricht ein CS DeviceMDLogGroup-es oder ein TreeNode-ok. Keine Zusammenfassung ist möglich!</para>
    /// </summary>
    public class DeviceMDLogGroupUpdateModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DeviceMDLogGroupID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DeviceMDLogGroupIOModel DeviceMDLogGroupOriginalInfoOnFailed { get; set; } = new();

        /// <summary>
        /// 
        /// </summary>
        public string? TreeNodeHistoryDescription { get; set; }

        #endregion
    }
}
