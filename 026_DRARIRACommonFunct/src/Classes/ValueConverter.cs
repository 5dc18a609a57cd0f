using System.Globalization;
using System.Text.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DRARIRA.CommonFunct.Classes;

/// <summary>Shared cell conversion of ListConverter and ExpandoDataHelper: DBNull and JSON values unwrapped, then converted leniently.</summary>
internal static class ValueConverter
{
    /// <summary>The .NET type of a column's TypeCode; null where the code names no concrete type.</summary>
    internal static Type TypeOf(TypeCode? typeCode) =>
        typeCode is null or TypeCode.Empty or TypeCode.Object or TypeCode.DBNull ? null : Type.GetType("System." + typeCode);

    internal static object Unwrap(object value) => value switch
    {
        DBNull => null,
        JsonElement element => UnwrapJsonElement(element, null),
        JValue jValue => jValue.Value,
        JToken jToken => jToken.ToString(Formatting.None),
        _ => value
    };

    /// <summary>A JSON value as a plain value, converted to the TypeCode's type where that works, else left as read.</summary>
    internal static object UnwrapJsonElement(JsonElement element, TypeCode? typeCode)
    {
        object raw = element.ValueKind switch
        {
            JsonValueKind.String => element.GetString(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            JsonValueKind.Number => element.TryGetInt32(out int i) ? i : element.TryGetInt64(out long l) ? l
                : element.TryGetDecimal(out decimal m) ? m : element.GetDouble(),
            JsonValueKind.Null or JsonValueKind.Undefined => null,
            _ => element.GetRawText()
        };
        Type type = TypeOf(typeCode);
        return type != null && TryChangeType(raw, type, out object result) ? result : raw;
    }

    /// <summary>Converts value to type (Nullable, enums, Guid, numeric text to bool included); false when it can't.</summary>
    internal static bool TryChangeType(object value, Type type, out object result)
    {
        result = value = Unwrap(value);
        if (value == null || type == typeof(object))
            return true;
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type.IsInstanceOfType(value))
            return true;
        try
        {
            string text = value as string;
            CultureInfo inv = CultureInfo.InvariantCulture;
            result = type switch
            {
                _ when type.IsEnum => text != null ? Enum.Parse(type, text, true) : Enum.ToObject(type, Convert.ChangeType(value, Enum.GetUnderlyingType(type), inv)),
                _ when type == typeof(Guid) => Guid.Parse(value.ToString()),
                _ when type == typeof(TimeSpan) => TimeSpan.Parse(value.ToString(), inv),
                _ when type == typeof(byte[]) && text != null => Convert.FromBase64String(text),
                _ when type == typeof(DateTime) && value is DateTimeOffset offset => offset.DateTime,
                _ when type == typeof(bool) && long.TryParse(text, out long number) => number != 0,
                _ => Convert.ChangeType(value, type, inv)
            };
            return true;
        }
        catch (Exception)
        {
            result = null;
            return false;
        }
    }
}
