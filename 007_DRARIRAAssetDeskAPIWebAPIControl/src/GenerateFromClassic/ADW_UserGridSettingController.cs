using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// API for administrator create edit ADW_UserGridSetting table's data's endpoint API.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ADW_UserGridSettingController : ControllerBase
    {
        #region Private Readonly Declaration

        /// <summary>
        /// Set once in the constructor and shared by every action of this controller for the
        /// request.
        /// </summary>
        private readonly IADW_UserGridSettingService _adw_usergridsettingService;

        #endregion Private Readonly Declaration

        #region Constructors

        /// <summary>
        /// Our default constructor.
        /// </summary>
        /// <param name="adw_usergridsettingService"></param>
        public ADW_UserGridSettingController(IADW_UserGridSettingService adw_usergridsettingService)
        {
            // The service is supplied by the dependency container; this controller never creates
            // one itself.
            _adw_usergridsettingService = adw_usergridsettingService;
        }
        #endregion Constructors

        #region HTTP AJAX (POST/PUT/DELETE) Endpoints

        /// <summary>
        /// The grid-specific get endpoint that return with a list of ADW_UserGridSetting IO models where the GridID is equal to the filter.
        /// </summary>
        /// <param name="gridId">The current usersetting-managed grid's ID.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code and a result with a list of ADW_UserGridSetting IO Model Json bussines objects if operation is success, otherwise internal server error status code.</returns>
        [HttpGet("grid/{gridId}")]
        public async Task<IActionResult> GetByGridId([FromRoute] string gridId, CancellationToken cancellationToken)
        {
            // The gridId is bound as a string and parsed to long here. For example, "42" becomes
            // 42L, while "abc" throws FormatException instead of returning a binding 400.
            return Ok(await _adw_usergridsettingService.GetByGridIdAsync(long.Parse(gridId), cancellationToken));
        }

        /// <summary>
        /// Store api to create new ADW_UserGridSetting row data to the DB.
        /// </summary>
        /// <param name="model">ADW_UserGridSetting IO Model.</param>
        /// <param name="cancellationToken">Behavior on single request cancellation.</param>
        /// <returns>Http Ok status code if success, otherwise internal server error status code.</returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADW_UserGridSettingIOModel model, CancellationToken cancellationToken)
        {
            // Only read-by-grid and store are exposed here, so rows for this table cannot be
            // deleted through this controller.
            return Ok(await _adw_usergridsettingService.StoreAsync(model, cancellationToken));
        }

        #endregion HTTP AJAX (POST/PUT/DELETE) Endpoints
    }
}
