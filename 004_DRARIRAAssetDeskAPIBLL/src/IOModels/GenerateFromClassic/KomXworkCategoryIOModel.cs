namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Document category of the document interface.
    /// </summary>
    public class KomXworkCategoryIOModel
    {
        public long KomXworkCategoryID { get; set; }
        public int ProjectType { get; set; }
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string DefaultForSavedFileRefType { get; set; }
    }
}
