using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.Controls.APIEnums;

/// <summary>The API's error codes under the names the room overview (017) reads; each the value the room service sets.</summary>
public static class APIEnums
{
    public static class ErrorEnum
    {
        public const ErrorCodes Err_Unauthorized = ErrorCodes.Unauthorized,
            Err_ETER_Duplicate_ASSIGN_ExistObjectWithSameName = ErrorCodes.StoreAsync_ExistRecordWithSameValues;
    }
}
