using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// API for administrator create edit ADW_BotRAGModel table's data's endpoint API.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ADW_BotRAGModelController : ControllerBase
    {
        #region Private Readonly Declaration

        /// <summary>
        /// Set once in the constructor and shared by every action of this controller for the
        /// request.
        /// </summary>
        private readonly IADW_BotRAGModelService _adw_botragmodelService;

        #endregion Private Readonly Declaration

        #region Constructors

        /// <summary>
        /// Our default constructor.
        /// </summary>
        /// <param name="adw_botragmodelService"></param>
        public ADW_BotRAGModelController(IADW_BotRAGModelService adw_botragmodelService)
        {
            // The service is supplied by the dependency container; this controller never creates
            // one itself.
            _adw_botragmodelService = adw_botragmodelService;
        }
        #endregion Constructors

        #region HTTP AJAX (POST/PUT/DELETE) Endpoints

        /// <summary>
        /// Get endpoint to retrieve rows from the ADW_BotRAGModel DB table.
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
            return Ok(await _adw_botragmodelService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        /// <summary>
        /// Get endpoint to retrieve one ADW_BotRAGModel row's data by its primary ID.
        /// </summary>
        /// <param name="id">Row data's primary ID.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is parsed here. Non-numeric input throws FormatException and
            // out-of-range input throws OverflowException, instead of giving a binding 400.
            return Ok(await _adw_botragmodelService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        /// <summary>
        /// Store api to create new ADW_BotRAGModel row data to the DB.
        /// </summary>
        /// <param name="model">ADW_BotRAGModel IO Model.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADW_BotRAGModelIOModel model, CancellationToken cancellationToken)
        {
            // This calls the same StoreAsync as StoreBotRAGModelList, so both routes must keep the
            // same behaviour unless one of them is changed on purpose.
            return Ok(await _adw_botragmodelService.StoreAsync(model, cancellationToken));
        }

        /// <summary>
        /// Delete api to delete one ADW_BotRAGModel row by its ID.
        /// </summary>
        /// <param name="id">Row's primary ID to delete.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The long route binding rejects non-numeric ids before this line runs.
            return Ok(await _adw_botragmodelService.DeleteAsync(id, cancellationToken));
        }

        /// <summary>
        /// Get endpoint to retrieve rows from the ADW_BotRAGModel DB table.
        /// </summary>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet("GetBotRAGModelList")]
        public async Task<IActionResult> GetList(CancellationToken cancellationToken)
        {
            // The false flag selects the plain list. GetListExpando passes true on the same
            // service method, so the flag alone decides the response shape.
            return Ok(await _adw_botragmodelService.GetListAsync(false, cancellationToken));
        }

        /// <summary>
        /// Get endpoint to retrieve rows (with one manytomany expando table data) from the ADW_BotRAGModel DB table.
        /// </summary>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet("GetBotRAGModelListExpando")]
        public async Task<IActionResult> GetListExpando(CancellationToken cancellationToken)
        {
            // The true flag asks the service for the list with the many-to-many expando data
            // attached.
            return Ok(await _adw_botragmodelService.GetListAsync(true, cancellationToken));
        }

        /// <summary>
        /// Store api to create or update ADW_BotRAGModel row data in the DB.
        /// </summary>
        /// <param name="model">ADW_BotRAGModel IO Model.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpPut("StoreBotRAGModelList")]
        public async Task<IActionResult> StoreResponseList([FromBody] ADW_BotRAGModelIOModel model, CancellationToken cancellationToken)
        {
            // This shares StoreAsync with the unnamed PUT route, so a change in the service
            // affects both routes.
            return Ok(await _adw_botragmodelService.StoreAsync(model, cancellationToken));
        }

        /// <summary>
        /// Store api to activate the new ADW_BotRAGModel row in the DB.
        /// </summary>
        /// <param name="model">ADW_BotRAGModel IO Model.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpPut("StoreLatestRAGModelAsActive")]
        public async Task<IActionResult> StoreLatestRAGModelAsActive([FromBody] ADW_BotRAGModelIOModel model, CancellationToken cancellationToken)
        {
            // Activation is handled entirely in the service. Which row becomes active is decided
            // there from the posted model.
            return Ok(await _adw_botragmodelService.StoreLatestRAGModelAsActiveAsync(model, cancellationToken));
        }

        /// <summary>
        /// Get endpoint to retrieve the active ADW_BotRAGModel row from the DB.
        /// </summary>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet("GetActiveModel")]
        public async Task<IActionResult> GetActiveModel(CancellationToken cancellationToken)
        {
            // The result is returned as the service gives it, with no not-found handling in this
            // action.
            return Ok(await _adw_botragmodelService.GetActiveModelAsync(cancellationToken));
        }

        #endregion HTTP AJAX (POST/PUT/DELETE) Endpoints
    }
}
