namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Name and value pair of the document interface settings.
    /// </summary>
    public class KomXworkSetIOModel
    {
        public long KomXworkSetID { get; set; }
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
    }
}
