using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// API for administrator create edit ADMRemindEmailSettings table's data's endpoint API.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ADMRemindEmailSettingsController : ControllerBase
    {
        #region Private Readonly Declaration

        /// <summary>
        /// Set once in the constructor and shared by every action of this controller for the
        /// request.
        /// </summary>
        private readonly IADMRemindEmailSettingsService _admremindemailsettingsService;

        #endregion Private Readonly Declaration

        #region Constructors

        /// <summary>
        /// Our default constructor.
        /// </summary>
        /// <param name="admremindemailsettingsService"></param>
        public ADMRemindEmailSettingsController(IADMRemindEmailSettingsService admremindemailsettingsService)
        {
            // The service is supplied by the dependency container; this controller never creates
            // one itself.
            _admremindemailsettingsService = admremindemailsettingsService;
        }
        #endregion Constructors

        #region HTTP AJAX (POST/PUT/DELETE) Endpoints

        /// <summary>
        /// Get endpoint to retrieve rows from the ADMRemindEmailSettings DB table.
        /// </summary>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <param name="pageIndex">Current page index.</param>
        /// <param name="pageSize">Max rows per page.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // The pageIndex and pageSize query values go to the service unchanged, so the default
            // pageSize of -1 takes whatever meaning the service gives it. The result is always
            // wrapped in a 200 response, and failures surface only as exceptions.
            return Ok(await _admremindemailsettingsService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        /// <summary>
        /// Get endpoint to retrieve one ADMRemindEmailSettings row's data by its primary ID.
        /// </summary>
        /// <param name="id">Row data's primary ID.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is bound as a string and parsed here. A non-numeric value throws
            // FormatException, and a value beyond the long range throws OverflowException, rather
            // than producing a model-binding 400.
            return Ok(await _admremindemailsettingsService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        /// <summary>
        /// Store api to create new ADMRemindEmailSettings row data to the DB.
        /// </summary>
        /// <param name="model">ADMRemindEmailSettings IO Model.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADMRemindEmailSettingsIOModel model, CancellationToken cancellationToken)
        {
            // The body goes to the service without a ModelState check in this action. Any
            // validation relies on the ApiController attribute or on the service.
            return Ok(await _admremindemailsettingsService.StoreAsync(model, cancellationToken));
        }

        /// <summary>
        /// Delete api to delete one ADMRemindEmailSettings row by its ID.
        /// </summary>
        /// <param name="id">Row's primary ID to delete.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Here the id binds directly as long, so a non-numeric route value is rejected during
            // model binding, unlike the string id in Get.
            return Ok(await _admremindemailsettingsService.DeleteAsync(id, cancellationToken));
        }

        #endregion HTTP AJAX (POST/PUT/DELETE) Endpoints
    }
}
