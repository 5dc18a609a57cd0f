namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Named key that spreads costs over cost centers.
    /// </summary>
    public class ObjectBookDistributionKeyIOModel
    {
        public long ObjectBookDistributionKeyID { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    }
}
