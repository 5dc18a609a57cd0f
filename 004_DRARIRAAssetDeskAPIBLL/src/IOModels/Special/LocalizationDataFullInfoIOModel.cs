/*
 * Groups a localization table, column and data entry into one object; each part starts as a new
 * instance, so none is null by default.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class LocalizationDataFullInfoIOModel
    {
        public LocalizationTableIOModel TableInfo { get; set; } = new LocalizationTableIOModel();
        public LocalizationColumnIOModel ColumnInfo { get; set; } = new LocalizationColumnIOModel();
        public LocalizationDataIOModel DataInfo { get; set; } = new LocalizationDataIOModel();
    }
}
