/*
 * Carries one asset's fields between layers. String fields start empty rather than null,
 * AssetLifeStatus starts at 1 and IsScanned at false. The AssetType_ fields hold values of the
 * asset's type, and AssetGroupedIOModel wraps a single such model.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class AssetIOModel
    {
        public long? AssetID { get; set; }

        public string AssetName { get; set; } = string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
        public string Model { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public int? AssetTypeID { get; set; }
        public int? AssetUsageID1 { get; set; }
        public int? AssetUsageID2 { get; set; }
        public string Description { get; set; } = string.Empty;
        public int? AssetLifeStatus { get; set; } = 1;
        public string Notice { get; set; } = string.Empty;
        public bool? IsScanned { get; set; } = false;

        // Helper
        public int? AssetType_AssetGroupID { get; set; }
        public int? AssetType_AssetUniqueType { get; set; }
        public string AssetType_Name { get; set; } = string.Empty;
    }

    public class AssetGroupedIOModel
    {
        /// <summary>
        /// Not initialized, so it stays null until a caller sets it.
        /// </summary>
        public AssetIOModel AssetBaseInfo { get; set; }
    }
}
