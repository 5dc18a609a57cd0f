using System.Globalization;

namespace DRARIRA.License;

/// <summary>
/// The licence data of one module. Plain properties, so it travels as JSON from the API to the UI.
/// </summary>
public class LicenseModuleData
{
    public TypeOfLicenseModuleAssetDesk Module { get; set; }

    public bool IsActive { get; set; }

    public string CompanyName { get; set; }

    public string CustomerName { get; set; }

    public int? Quantity { get; set; }

    /// <summary>
    /// Property values as invariant text.
    /// </summary>
    public Dictionary<TypeOfLicenseProperty, string> Properties { get; set; } = new();

    /// <summary>
    /// Null when the property is missing or not a date.
    /// </summary>
    public DateTime? GetPropertyValueDateTime(TypeOfLicenseProperty eProperty)
    {
        return Properties.TryGetValue(eProperty, out var strValue) && DateTime.TryParse(strValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtmValue) ? dtmValue : null;
    }

    /// <summary>
    /// Null when the property is missing or not a number.
    /// </summary>
    public int? GetPropertyValueInt(TypeOfLicenseProperty eProperty)
    {
        return Properties.TryGetValue(eProperty, out var strValue) && int.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var intValue) ? intValue : null;
    }
}
