/*
 * Holds one license group as a settable data object with no logic. SystemEntry is nullable yet
 * starts false, and LastUpdate has no initializer, so it holds DateTime.MinValue until it is set.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "LizenzGroups" 
    /// </summary>
    public class LicenseGroupIOModel
    {
        public int LicenseGroupID { get; set; } = 0;
        public string TypeName { get; set; } = string.Empty;
        public string Descr { get; set; } = string.Empty;
        public bool? SystemEntry { get; set; } = false;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
