/*
 * Labels a FormTypeID with a FormTypeType number and text, optionally tied to a CultureCodeID; it
 * has LastUpdate but no user stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class FormTypeIOModel
    {
        public int FormTypeID { get; set; }
        public int FormTypeType { get; set; }
        public string FormTypeText { get; set; } = string.Empty;
        public int? CultureCodeID { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
