using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.Core.Response;

/// <summary>
/// The answer of every service and controller: success flag, data, error code and message, and
/// the paging figures of a list.
/// </summary>
public class JsonResponse
{
    public bool IsSuccess { get; set; }

    public object Data { get; set; }

    public ErrorCode ErrorCode { get; set; }

    public string Message { get; set; }

    public int PageIndex { get; set; }

    public int PageSize { get; set; }

    public int TotalCount { get; set; }
}

/// <summary>
/// A <see cref="JsonResponse"/> whose data has a known type, as the UI reads it back.
/// </summary>
public class JsonResponse<T> : JsonResponse
{
    public new T Data
    {
        get => base.Data is T data ? data : default;
        set => base.Data = value;
    }
}
