using System.Net;
using System.Text.Json;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.Core.Response;

/// <summary>
/// The error code of a <see cref="JsonResponse"/>: set from <see cref="ErrorCodes"/>, compared
/// with <see cref="ErrorCodes"/>, a number or an HTTP status (401 is
/// <see cref="ErrorCodes.Unauthorized"/>), and written as a number.
/// </summary>
[System.Text.Json.Serialization.JsonConverter(typeof(ErrorCodeJsonConverter))]
[Newtonsoft.Json.JsonConverter(typeof(ErrorCodeNewtonsoftConverter))]
public readonly record struct ErrorCode(int Value)
{
    /// <summary>The codes under the names the floor overview reads (Duplicate: the floor service's).</summary>
    public static readonly ErrorCode Unauthorized = ErrorCodes.Unauthorized, Duplicate = ErrorCodes.LogGroupIsDuplicated;

    public static implicit operator ErrorCode(ErrorCodes code) => new((int)code);

    public static implicit operator ErrorCode(int code) => new(code);

    public static implicit operator ErrorCode(HttpStatusCode code) => new((int)code);

    public static explicit operator int(ErrorCode code) => code.Value;

    public override string ToString() => ((ErrorCodes)Value).ToString();
}

public class ErrorCodeJsonConverter : System.Text.Json.Serialization.JsonConverter<ErrorCode>
{
    public override ErrorCode Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => reader.TokenType == JsonTokenType.Number ? reader.GetInt32() : 0;

    public override void Write(Utf8JsonWriter writer, ErrorCode value, JsonSerializerOptions options)
        => writer.WriteNumberValue(value.Value);
}

public class ErrorCodeNewtonsoftConverter : Newtonsoft.Json.JsonConverter<ErrorCode>
{
    public override ErrorCode ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, ErrorCode existingValue, bool hasExistingValue, Newtonsoft.Json.JsonSerializer serializer)
        => reader.Value is null ? 0 : Convert.ToInt32(reader.Value);

    public override void WriteJson(Newtonsoft.Json.JsonWriter writer, ErrorCode value, Newtonsoft.Json.JsonSerializer serializer)
        => writer.WriteValue(value.Value);
}
