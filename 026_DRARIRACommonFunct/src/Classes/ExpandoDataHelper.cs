using System.Dynamic;
using System.Text.Json;

namespace DRARIRA.CommonFunct.Classes;

/// <summary>
/// Report rows as they come over JSON (values may be JsonElement or Json.NET tokens), each cell converted to
/// the type its column's TypeCode names, as dictionaries and as ExpandoObjects for the grids.
/// </summary>
public class ExpandoDataHelper
{
    public ExpandoDataHelper() { }

    public ExpandoDataHelper(List<Dictionary<string, object>> data, Dictionary<string, TypeCode> dicColumnTypeCode)
    {
        if (data == null)
            return;
        DataAsListDictionary = data.Where(row => row != null).Select(row => row.ToDictionary(x => x.Key, x =>
        {
            object value = ValueConverter.Unwrap(x.Value);
            Type type = dicColumnTypeCode != null && dicColumnTypeCode.TryGetValue(x.Key, out TypeCode typeCode) ? ValueConverter.TypeOf(typeCode) : null;
            return type != null && ValueConverter.TryChangeType(value, type, out object converted) ? converted : value;
        })).ToList();
        DataAsListExpando = DataAsListDictionary.ToExpandoListForBulk();
    }

    public List<Dictionary<string, object>> DataAsListDictionary { get; }

    public List<ExpandoObject> DataAsListExpando { get; }

    /// <summary>A JSON value as a plain value of the TypeCode's type (JSON null as null); without a usable TypeCode, as read.</summary>
    public object UnwrapJsonElement(JsonElement element, TypeCode? typeCode) => ValueConverter.UnwrapJsonElement(element, typeCode);
}

public static class ExpandoExtensions
{
    /// <summary>Each item as an ExpandoObject: dictionaries by their entries, other objects by their public properties.</summary>
    public static List<ExpandoObject> ToExpandoListForBulk<T>(this IEnumerable<T> items)
    {
        List<ExpandoObject> result = new();
        foreach (T item in items ?? Enumerable.Empty<T>())
        {
            if (item == null)
                continue;
            IDictionary<string, object> expando = new ExpandoObject();
            if (item is IEnumerable<KeyValuePair<string, object>> entries)
                foreach (var entry in entries)
                    expando[entry.Key] = entry.Value;
            else
                foreach (var property in item.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                    expando[property.Name] = property.GetValue(item);
            result.Add((ExpandoObject)expando);
        }
        return result;
    }
}
