namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Employee of a booking, kept as text with location snapshots.
    /// </summary>
    public class ObjectBookEmployeeIOModel
    {
        public int ObjectBookEmployeeID { get; set; }
        public int ObjectBookID { get; set; }
        public string Employee { get; set; }
        public string Location { get; set; }
        public string Building { get; set; }
        public string Floor { get; set; }
        public string Room { get; set; }
        public string Department { get; set; }
    }
}
