namespace DRARIRA.Controls;

/// <summary>The API's error codes that forms compare a response's ErrorCode with (the numbers of the API's ErrorCodes).</summary>
public static class ErrorListEnum
{
    public const int UserTokenNotOK = 401;
    public const int DetailDataDuplicateOnUniqueFileds = 1036;
}
