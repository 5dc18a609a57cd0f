/*
 * Reads the local license and wraps the outcome in a JsonResponse: the license data on success,
 * otherwise the first failing error code, or the exception's message.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;


namespace DRARIRA.AssetDesk.API.BLL.Services.Special;

public class AssetDeskLicenseService : IAssetDeskLicenseService, IScopedDependency
{


    #region GetInfo
    public async Task<JsonResponse> GetInfo()
    {
        try
        {
            License.DRARIRALicenseAssetDesk.DRARIRALicenseAssetDesk? licenseManager = null;

            // WrongError marks "no failure yet"; each later check runs only while it still holds,
            // so the first failure found is the one returned.
            var errorCode = ErrorCodes.WrongError;

            // Construction, decryption and the expiry check run on a thread-pool thread, passing
            // results back through the captured locals.
            await Task.Run(() =>
            {
                licenseManager = new License.DRARIRALicenseAssetDesk.DRARIRALicenseAssetDesk();

                if (!licenseManager.IsExistLicense)
                {
                    errorCode = ErrorCodes.LicenseFileNotFound;
                }

                if (errorCode == ErrorCodes.WrongError)
                {
                    // Decrypt's return value replaces the marker, so expiry is checked only when
                    // it returned WrongError.
                    errorCode = licenseManager.Decrypt();
                }

                if (errorCode == ErrorCodes.WrongError && licenseManager.IsLicenseExpired())
                {
                    errorCode = ErrorCodes.LicenseExpired;
                }
            });

            if (errorCode == ErrorCodes.WrongError)
            {
                JsonResponse result = new JsonResponse()
                {
                    IsSuccess = true,
                    Data = licenseManager?.LicenseDataManager
                };

                return result;
            }
            else
            {
                JsonResponse result = new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = errorCode
                };

                return result;
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one rethrown from the awaited Task.Run, becomes
            // ExceptionError with its message.
            JsonResponse result = new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.ExceptionError,
                Message =  ex.Message
            };

            return result;
        }

    }

    #endregion
}
