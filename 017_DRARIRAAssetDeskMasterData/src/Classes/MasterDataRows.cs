namespace DRARIRA.AssetDesk.MasterData.Classes;

// The rows of the API's master data lists (Location, Floor, Building, CompanyCode GetFullInfoList), as the lists
// name their columns (nameof); only the members they name.

public class Location
{
    public string LocationName { get; set; }
    public string FullName { get; set; }
    public string Street { get; set; }
    public string ZipCode { get; set; }
    public string City { get; set; }
    public string Postbox { get; set; }
    public string Phone { get; set; }
    public string Fax { get; set; }
    public string EMail { get; set; }
    public DateTime LastUpdate { get; set; }
}

public class Floor
{
    public string Location { get; set; }
    public string Building { get; set; }
    public string FloorName { get; set; }
    public string Description { get; set; }
    public double? Space { get; set; }
    public DateTime LastUpdate { get; set; }
}

public class BuildingSimpleIOModel : Location
{
    public string Location { get; set; }
    public string BuildingName { get; set; }
    public string Description { get; set; }
    public double? Space { get; set; }
    public string Country_CountryName { get; set; }
}

public class FullInfoCompanyCodeOModel
{
    public int CompanyCodeID { get; set; }
    public string CompanyCodeCode { get; set; }
    public string CompanyCodeName { get; set; }
    public string CompanyCodeDescription { get; set; }
    public string CurrencyCode { get; set; }
    public string ExternalNo { get; set; }
    public string CountryName { get; set; }
    public string DebitorTypeName { get; set; }
    public string City { get; set; }
    public bool? IsSeller { get; set; }
    public bool? IsAgent { get; set; }
    public string DebitorNumber { get; set; }
    public double? CostCalculationPriceMarkup { get; set; }
}
