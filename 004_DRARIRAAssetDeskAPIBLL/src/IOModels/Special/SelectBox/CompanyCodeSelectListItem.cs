/*
 * Company code entry for a selection list. The code, name, description and full-name texts default
 * to empty strings, while CountryID stays nullable, so an entry may carry no country.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;

    public class CompanyCodeSelectListItem
    {
        public int CompanyCodeID { get; set; }
        public string CompanyCodeCode { get; set; } = string.Empty;
        public string CompanyCodeName { get; set; } = string.Empty;
        public string CompanyCodeDescription { get; set; } = string.Empty;
        public string CompanyCodeFullName { get; set; } = string.Empty;
        public int? CountryID { get; set; }
    }
