using System.Data;
using System.Reflection;

namespace DRARIRA.CommonFunct.Classes;

/// <summary>Between DataTables (stored-procedure results), typed lists and lists of row dictionaries.</summary>
public static class ListConverter
{
    /// <summary>One T per row; for a plain type the first column, else each column fills the writable property of the same name (any case). DBNull and values that don't convert leave the property as it is.</summary>
    public static List<T> ToList<T>(this DataTable dt)
    {
        List<T> result = new();
        if (dt == null)
            return result;
        // A plain value type (a list of ids) takes the first column of each row.
        var plain = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if ((plain.IsPrimitive || plain == typeof(string) || plain == typeof(decimal)) && dt.Columns.Count > 0)
        {
            foreach (DataRow row in dt.Rows)
                result.Add(row[0] != DBNull.Value && ValueConverter.TryChangeType(row[0], typeof(T), out object value) ? (T)value : default);
            return result;
        }
        var map = dt.Columns.Cast<DataColumn>()
            .Select(c => (c, p: typeof(T).GetProperty(c.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)))
            .Where(x => x.p != null && x.p.CanWrite).ToList();
        foreach (DataRow row in dt.Rows)
        {
            T item = Activator.CreateInstance<T>();
            foreach (var (column, property) in map)
                if (row[column] != DBNull.Value && ValueConverter.TryChangeType(row[column], property.PropertyType, out object value))
                    property.SetValue(item, value);
            result.Add(item);
        }
        return result;
    }

    /// <summary>The rows as column name/value dictionaries, DBNull as null.</summary>
    public static List<Dictionary<string, object>> ToListDynamic(this DataTable dt) =>
        dt?.Rows.Cast<DataRow>().Select(row => dt.Columns.Cast<DataColumn>()
            .ToDictionary(c => c.ColumnName, c => row[c] == DBNull.Value ? null : row[c])).ToList();

    public static Dictionary<string, TypeCode> ToDicTypeCode(this DataTable dt) =>
        dt?.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => Type.GetTypeCode(c.DataType));

    /// <summary>One column per public property of a plain type (numbers, text, dates, enums as their number, Guid, byte[]); other properties are left out.</summary>
    public static DataTable ToDataTable<T>(this IEnumerable<T> items)
    {
        if (typeof(IDictionary<string, object>).IsAssignableFrom(typeof(T)))
            return ToDataTable(items?.Cast<IDictionary<string, object>>(), null);
        DataTable dt = new(typeof(T).Name);
        var columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
            .Select(p => (p, type: ColumnType(p.PropertyType))).Where(x => x.type != null).ToList();
        foreach (var (property, type) in columns)
            dt.Columns.Add(property.Name, type);
        foreach (T item in items ?? Enumerable.Empty<T>())
            dt.Rows.Add(columns.Select(x => CellValue(item == null ? null : x.p.GetValue(item), x.type)).ToArray());
        return dt;
    }

    /// <summary>Columns typed by dicColumnTypeCode in its order, then any further keys of the rows as object columns.</summary>
    public static DataTable ToDataTable(IEnumerable<IDictionary<string, object>> rows, Dictionary<string, TypeCode> dicColumnTypeCode)
    {
        DataTable dt = new();
        List<IDictionary<string, object>> lstRows = rows?.Where(r => r != null).ToList() ?? new();
        foreach (var entry in dicColumnTypeCode ?? new())
            dt.Columns.Add(entry.Key, ValueConverter.TypeOf(entry.Value) ?? typeof(object));
        foreach (string key in lstRows.SelectMany(r => r.Keys).Distinct().Where(k => !dt.Columns.Contains(k)))
            dt.Columns.Add(key, typeof(object));
        foreach (var row in lstRows)
            dt.Rows.Add(dt.Columns.Cast<DataColumn>()
                .Select(c => CellValue(row.TryGetValue(c.ColumnName, out object value) ? value : null, c.DataType)).ToArray());
        return dt;
    }

    private static Type ColumnType(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type.IsEnum)
            return Enum.GetUnderlyingType(type);
        return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(DateTimeOffset)
            || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(byte[]) ? type : null;
    }

    private static object CellValue(object value, Type type) =>
        ValueConverter.TryChangeType(value, type, out object result) && result != null ? result : DBNull.Value;
}
