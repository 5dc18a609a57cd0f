using Newtonsoft.Json;

namespace DRARIRA.AssetDesk.Contract;

/// <summary>Model copies for the change history.</summary>
public static class ModelDataHelper
{
    /// <summary>A new T with the like-named properties of data; an empty T for null.</summary>
    public static T DataToClass<T>(object data) where T : new() =>
        data == null ? new T() : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(data));
}
