using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// API for administrator create edit AfAValues table's data's endpoint API.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class AfAValuesController : ControllerBase
    {
        #region Private Readonly Declaration

        /// <summary>
        /// Set once in the constructor and shared by every action of this controller for the
        /// request.
        /// </summary>
        private readonly IAfAValuesService _afavaluesService;

        #endregion Private Readonly Declaration

        #region Constructors

        /// <summary>
        /// Our default constructor.
        /// </summary>
        /// <param name="afavaluesService"></param>
        public AfAValuesController(IAfAValuesService afavaluesService)
        {
            // The service is supplied by the dependency container; this controller never creates
            // one itself.
            _afavaluesService = afavaluesService;
        }
        #endregion Constructors

        #region HTTP AJAX (POST/PUT/DELETE) Endpoints

        /// <summary>
        /// Get endpoint to retrieve rows from the AfAValues DB table.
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
            return Ok(await _afavaluesService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        /// <summary>
        /// Get endpoint to retrieve one AfAValues row's data by its primary ID.
        /// </summary>
        /// <param name="id">Row data's primary ID.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is parsed here. Non-numeric input throws FormatException and
            // out-of-range input throws OverflowException, instead of giving a binding 400.
            return Ok(await _afavaluesService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        /// <summary>
        /// Store api to create new AfAValues row data to the DB.
        /// </summary>
        /// <param name="model">AfAValues IO Model.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] AfAValuesIOModel model, CancellationToken cancellationToken)
        {
            // The body goes to the service without a ModelState check in this action.
            return Ok(await _afavaluesService.StoreAsync(model, cancellationToken));
        }

        /// <summary>
        /// Delete api to delete one AfAValues row by its ID.
        /// </summary>
        /// <param name="id">Row's primary ID to delete.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The long route binding rejects non-numeric ids before this line runs.
            return Ok(await _afavaluesService.DeleteAsync(id, cancellationToken));
        }

        #endregion HTTP AJAX (POST/PUT/DELETE) Endpoints
    }
}
