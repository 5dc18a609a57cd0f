namespace DRARIRA.Controls.Classes;

internal static class DataField
{
    /// <summary>A field of a row: a key of a dictionary row (expando) or a property of a typed one; the row itself when no field is named.</summary>
    public static object Get(object item, string field) => field == null ? item
        : item is IDictionary<string, object> row ? row.TryGetValue(field, out var value) ? value : null
        : item?.GetType().GetProperty(field)?.GetValue(item);

    /// <summary>The value as T, converted between number types where needed.</summary>
    public static T As<T>(object value) => value is T t ? t
        : value == null || value is string { Length: 0 } ? default
        : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), System.Globalization.CultureInfo.InvariantCulture);
}
