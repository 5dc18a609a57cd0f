using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.CommonFunct;

public static class FilterExtensions
{
    /// <summary>True when the filter holds strKey with a value that converts to long (JSON values included).</summary>
    public static bool TryParseToNullableLong(this IDictionary<string, KeyValuePair<TypeCode, object>> rtFilter, string strKey, out long lValue)
    {
        lValue = 0;
        if (rtFilter == null || !rtFilter.TryGetValue(strKey, out var entry)
            || !ValueConverter.TryChangeType(entry.Value, typeof(long), out object value) || value == null)
            return false;
        lValue = (long)value;
        return true;
    }
}
