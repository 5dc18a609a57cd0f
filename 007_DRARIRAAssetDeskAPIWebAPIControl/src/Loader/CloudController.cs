/*
 * Exposes authenticated HTTP endpoints that load cloud directory employees and test cloud
 * connection settings. User reads go to IGraphService by setting id. The store and differences
 * endpoints pass a posted employee list, the setting id and the current user name to
 * ICloudEmployeeService.SavetoDB, and differ only in its final flag. The validation endpoints
 * build their own Microsoft Graph client from credentials and ask for the user count as a
 * connectivity probe. Every action replies with HTTP 200, and success or failure travels in the
 * JsonResponse IsSuccess, ErrorCode and Message fields.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.BLL.Services.Loader;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CloudController : ControllerBase
    {
        private readonly IGraphService _graphService;
        private readonly ICloudEmployeeService _employeeService;
        /// <summary>
        /// Supplies the authenticated user's name, which is passed as the acting user on every
        /// save.
        /// </summary>
        private readonly ICurrentContextService _contextService;

        public CloudController(IGraphService graphService, ICloudEmployeeService employeeService, ICurrentContextService contextService)
        {
            _graphService = graphService;
            _employeeService = employeeService;
            _contextService = contextService;
        }

        [HttpGet("User/{settingId}")]
        public async Task<IActionResult> GetUser(int settingId, CancellationToken cancellationToken)
        {
            var response = await _graphService.GetUsersAsync(settingId, cancellationToken);

            return Ok(response);
        }

        [HttpGet("MockUser")]
        public async Task<IActionResult> GetMockUser(CancellationToken cancellationToken)
        {
            // Task.Run only moves the synchronous mock construction onto the thread pool; the
            // cancellation token is not passed to it.
            return await Task.Run(() =>
            {
                JsonResponse<CloudEmployeesIOModel> response = new()
                {
                    IsSuccess = true,
                    Data = new CloudEmployeesIOModel()
                };
                response.Data.EmployeeList = LoaderMOCKData.CreateMOCKData<CloudEmployeeModel>();
                // TotalCount mirrors the list size, so an empty mock list reports 0.
                response.TotalCount = response.Data.EmployeeList.Count;

                return Ok(response);
            });
        }

        [HttpPost("Store/{settingId}")]
        public async Task<IActionResult> StoreUser(List<CloudEmployeeModel> employeeList, long settingId)
        {
            JsonResponse<List<DifferenceObject>> response = new ();
            try
            {
                var userId = _contextService.GetCurrentUserName();
                // The true flag is the only difference from GetDifferences, which passes false
                // with the same arguments; the service returns a DifferenceObject list either way.
                response.Data = await _employeeService.SavetoDB(employeeList, settingId, userId, true);
                response.IsSuccess = true;
            }
            catch (Exception ex)
            {
                // Any exception is reported the same way: IsSuccess false, the UserExist code, and
                // the inner exception's message when there is one, otherwise the outer message.
                response.IsSuccess = false;
                response.ErrorCode = ErrorCodes.UserExist;
                response.Message = (ex.InnerException ?? ex).Message;
            }
                
            return Ok(response);
        }

        [HttpPost("Differences/{settingId}")]
        public async Task<IActionResult> GetDifferences(List<CloudEmployeeModel> employeeList, long settingId)
        {
            JsonResponse<List<DifferenceObject>> response = new();
            try
            {
                var userId = _contextService.GetCurrentUserName();
                // Same call as StoreUser, but with false as the last argument.
                response.Data = await _employeeService.SavetoDB(employeeList, settingId, userId, false);
                response.IsSuccess = true;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ErrorCode = ErrorCodes.UserExist;
                response.Message = (ex.InnerException ?? ex).Message;
            }

            return Ok(response);
        }

        [HttpPost("ValidateSettings")]
        public async Task<IActionResult> ValidateSettings(ADW_CloudSetIOModel model)
        {
            JsonResponse response = new JsonResponse();
            try
            {
                // Credentials come straight from the posted model rather than stored settings, so
                // unsaved values can be tested. ClientSecretCredential fetches a token only when
                // the first request is sent, so bad credentials surface from GetAsync below.
                var credentials = new Azure.Identity.ClientSecretCredential(model.TenantId, model.ClientId, model.ClientSecret);                                
                var client = new Microsoft.Graph.GraphServiceClient(credentials, new[] { "https://graph.microsoft.com/.default" });

                using (client)
                {
                    // GET /users/$count with header
                    var result = await client.Users.Count.GetAsync((config) =>
                    {
                        // Microsoft Graph requires this header for $count on directory objects;
                        // without it the request fails and lands in the generic catch.
                        config.Headers.Add("ConsistencyLevel", "eventual");
                    });
                    response.IsSuccess = true;
                    // A null count from Graph is reported as 0.
                    response.TotalCount = result ?? 0;
                }
                response.IsSuccess = true;
            }
            catch (Azure.Identity.AuthenticationFailedException)
            {
                // Token acquisition failures map to AccessForbidden with the IncorrectCredentials
                // message key.
                response.ErrorCode = ErrorCodes.AccessForbidden;
                response.IsSuccess = false;
                response.Message = "IncorrectCredentials";
                
            }
            catch (Exception)
            {
                
               // Any other failure, including a Graph error response after a token was obtained,
               // gets the UserExist code and the Scope message key.
               response.ErrorCode = ErrorCodes.UserExist;
                response.IsSuccess = false;
                response.Message = "Scope";
            }

            return Ok(response);
        }

        [HttpGet("ValidateSettingsTest")]
        public async Task<IActionResult> ValidateSettings()
        {
            JsonResponse response = new JsonResponse();
            try
            {
                ADW_CloudSetIOModel model = new ADW_CloudSetIOModel
                {
                    ClientId = "<client-id>",
                    TenantId = "<tenant-id>",
                    ClientSecret = "<client-secret>"
                };

                var credentials = new Azure.Identity.ClientSecretCredential(model.TenantId, model.ClientId, model.ClientSecret);
                var client = new Microsoft.Graph.GraphServiceClient(credentials, new[] { "https://graph.microsoft.com/.default" });

                using (client)
                {
                    // GET /users/$count with header
                    int? result = await client.Users.Count.GetAsync((config) =>
                    {
                        config.Headers.Add("ConsistencyLevel", "eventual");
                    });
                }
                response.IsSuccess = true;
            }
            catch (Azure.Identity.AuthenticationFailedException)
            {
                response.ErrorCode = ErrorCodes.AccessForbidden;
                response.IsSuccess = false;
                response.Message = "IncorrectCredentials";
                
            }
            catch (Exception)
            {
                
               response.ErrorCode = ErrorCodes.UserExist;
                response.IsSuccess = false;
                response.Message = "Scope";
            }

            return Ok(response);
        }
    }
}
