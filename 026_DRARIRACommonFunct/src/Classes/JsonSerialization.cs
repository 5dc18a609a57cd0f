using Newtonsoft.Json;

namespace DRARIRA.CommonFunct.Classes;

public class JsonSerialization
{
    public string Serialize(object value) => JsonConvert.SerializeObject(value);

    /// <summary>default(T) for an empty text.</summary>
    public T Deserialize<T>(string strJson) => string.IsNullOrWhiteSpace(strJson) ? default : JsonConvert.DeserializeObject<T>(strJson);
}
