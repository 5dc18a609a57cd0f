namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report
{
    /// <summary>
    /// Base class for report rows that can point to a connected node. All three fields are
    /// nullable, so a row may carry no link at all.
    /// </summary>
    public class RtReportBranchToTargetResponseModel
    {
        public long? LogGroupID { get; set; }
        public long? ConnectedNodeID { get; set; }

        /// <summary>
        /// Viz tabulka NodeTypes
        /// 1 -> ADW_Computer
        /// 2	-> ADW_User
        /// 3	-> ADW_TerminalServer
        /// 4	-> ADW_Arrways (ADW_ADArrays)
        /// 5	-> ADW_AssetDataMaintenance
        /// 7	-> ADW_AssetVirtual
        /// 8   -> 	Asset (Load.DTNB.Asset) 
        /// </summary>
        public int? ConnectedNodeType { get; set; }
    }
}
