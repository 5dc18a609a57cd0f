namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Local information that a device reports about its user.
    /// </summary>
    public class LocalDevInfoIOModel
    {
        public int LocalDevInfoID { get; set; }
        public int DeviceID { get; set; }
        public string Employee { get; set; }
        public string PreName { get; set; }
        public string Company { get; set; }
        public string Office { get; set; }
        public string Department { get; set; }
        public string Room { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Info { get; set; }
        public string InventarNo { get; set; }
        public string CostCenter { get; set; }
        public string LastUpdateUser { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
