namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Drive, port or other storage device of a device.
    /// </summary>
    public class HWStorageIOModel
    {
        public int HWStorageID { get; set; }
        public int DeviceID { get; set; }
        public int? HWControllerChannelID { get; set; }
        public string Category { get; set; }
        public string Type { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Version { get; set; }
        public string Location { get; set; }
        public string Descr { get; set; }
        public string Driver { get; set; }
        public int? Capacity { get; set; }
        public string Unit { get; set; }
        public int? Cylinders { get; set; }
        public int? Heads { get; set; }
        public double? Sectors { get; set; }
        public string InterfaceType { get; set; }
        public int? ControllerID { get; set; }
        public string SCSIID { get; set; }
        public string Description { get; set; }
        public string SerialNumber { get; set; }
        public int? Tracks { get; set; }
        public int? TracksPerCylinder { get; set; }
        public int? CountPartitions { get; set; }
        public int? SectorsPerTrack { get; set; }
        public int? BytesPerSector { get; set; }
        public int? MaxBaudRate { get; set; }
        public string PNPDeviceID { get; set; }
        public string Status { get; set; }
        public string SMARTStatus { get; set; }
        public bool? NVMETrimSupport { get; set; }
    }
}
