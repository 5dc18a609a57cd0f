namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Past or current assignment of a device to a localization group.
    /// </summary>
    public class LogGroupHistoryIOModel
    {
        public int LogGroupHistoryID { get; set; }
        public int? DeviceMDLogGroupID { get; set; }
        public int DeviceID { get; set; }
        public string Location { get; set; }
        public string Building { get; set; }
        public string Floor { get; set; }
        public string Room { get; set; }
        public string Department { get; set; }
        public string Employee { get; set; }
        public string CostCenter { get; set; }
        public int? CompanyCodeID { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime? ToDateTime { get; set; }
        public string Description { get; set; }
        public string GroupSequence { get; set; }
        public string GroupName { get; set; }
        public string UserName { get; set; }
        public int? DevicePercent { get; set; }
        public bool? IsPhys { get; set; }
        public int? LogGroupID { get; set; }
    }
}
