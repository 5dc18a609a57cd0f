namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class UpdateEnBlocTreeModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public List<int> DeviceMDLogGroupIDs { get; set; } = new List<int>();

        /// <summary>
        /// 
        /// </summary>
        public DeviceMDLogGroupIOModel TargetModel { get; set; } = new();

        /// <summary>
        /// 
        /// </summary>
        public string? TreeNodeHistoryDescription { get; set; }

        #endregion
    }
}
