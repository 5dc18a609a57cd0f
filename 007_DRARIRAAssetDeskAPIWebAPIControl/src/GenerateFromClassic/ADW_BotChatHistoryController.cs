using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// API for administrator create edit ADW_BotChatHistory table's data's endpoint API.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ADW_BotChatHistoryController : ControllerBase
    {
        #region Private Readonly Declaration

        /// <summary>
        /// Set once in the constructor and shared by every action of this controller for the
        /// request.
        /// </summary>
        private readonly IADW_BotChatHistoryService _adw_botchathistoryService;

        #endregion Private Readonly Declaration

        #region Constructors

        /// <summary>
        /// Our default constructor.
        /// </summary>
        /// <param name="adw_botchathistoryService"></param>
        public ADW_BotChatHistoryController(IADW_BotChatHistoryService adw_botchathistoryService)
        {
            // The service is supplied by the dependency container; this controller never creates
            // one itself.
            _adw_botchathistoryService = adw_botchathistoryService;
        }
        #endregion Constructors

        #region HTTP AJAX (POST/PUT/DELETE) Endpoints

        /// <summary>
        /// Get endpoint to retrieve rows from the ADW_BotChatHistory DB table.
        /// </summary>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <param name="pageIndex">Current page index.</param>
        /// <param name="pageSize">Max rows per page.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // The pageIndex and pageSize query values go to the service unchanged, so the default
            // pageSize of -1 takes whatever meaning the service gives it.
            return Ok(await _adw_botchathistoryService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        /// <summary>
        /// Get endpoint to retrieve one ADW_BotChatHistory row's data by its primary ID.
        /// </summary>
        /// <param name="id">Row data's primary ID.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is parsed here. Non-numeric input throws FormatException and
            // out-of-range input throws OverflowException, instead of giving a binding 400.
            return Ok(await _adw_botchathistoryService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        /// <summary>
        /// Store api to create new ADW_BotChatHistory row data to the DB.
        /// </summary>
        /// <param name="model">ADW_BotChatHistory IO Model.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADW_BotChatHistoryIOModel model, CancellationToken cancellationToken)
        {
            // The plain store passes the body on as is, while StoreUserChatHistory goes through a
            // separate per-user service method.
            return Ok(await _adw_botchathistoryService.StoreAsync(model, cancellationToken));
        }

        /// <summary>
        /// Delete api to delete one ADW_BotChatHistory row by its ID.
        /// </summary>
        /// <param name="id">Row's primary ID to delete.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The long route binding rejects non-numeric ids before this line runs.
            return Ok(await _adw_botchathistoryService.DeleteAsync(id, cancellationToken));
        }

        /// <summary>
        /// Get endpoint to retrieve the ADW_BotChatHistory rows of the (session) UserAdminID.
        /// </summary>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet("GetUserChatHistory")]
        public async Task<IActionResult> GetUserChatHistory(CancellationToken cancellationToken)
        {
            // No user id is taken from the request. The service call gets only the cancellation
            // token, so choosing which user's rows to return is left to the service.
            return Ok(await _adw_botchathistoryService.GetByUserAdminIDAsync(cancellationToken));
        }

        /// <summary>
        /// Store api to create (new/and or update earlier) ADW_BotChatHistory row data to the DB, in the (session) UserAdminID.
        /// </summary>
        /// <param name="model">ADW_BotChatHistory IO Model.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpPut("StoreUserChatHistory")]
        public async Task<IActionResult> StoreUserChatHistory([FromBody] ADW_BotChatHistoryIOModel model, CancellationToken cancellationToken)
        {
            // The model is passed without any user id from the route or query. Linking the row to
            // a user is left to StoreByUserAdminIDAsync.
            return Ok(await _adw_botchathistoryService.StoreByUserAdminIDAsync(model, cancellationToken));
        }

        #endregion HTTP AJAX (POST/PUT/DELETE) Endpoints
    }
}
