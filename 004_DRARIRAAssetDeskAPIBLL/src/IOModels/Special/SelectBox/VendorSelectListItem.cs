/*
 * Vendor entry for a selection list whose number, name, customer number, address and phone texts
 * default to empty strings. Only CountryID, CountryName and LockInfo may be null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class VendorSelectListItem
{
    public int VendorID { get; set; }
    public string VendorNumber { get; set; } = string.Empty;
    public string VendorNameShort { get; set; } = string.Empty;
    public string VendorName1 { get; set; } = string.Empty;
    public string VendorCustomerNo { get; set; } = string.Empty;
    public string ZipCode { get; set; } = string.Empty;
    public string City { get; set; } = string.Empty;
    public string Phone { get; set; } = string.Empty;
    public int? CountryID { get; set; }
    public string? CountryName { get; set; }
    /// <summary>
    /// A nullable bool, so it has three states: true, false and unset.
    /// </summary>
    public bool? LockInfo { get; set; }
}
