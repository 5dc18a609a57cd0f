using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.DEPARTMENT
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class DepartmentController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor. The class-level [Authorize] guards all actions, including
		/// the full-info and select-list routes.
		/// </summary>
		private readonly IDepartmentService _departmentService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.DEPARTMENT
		/// </summary>
		/// <param name="departmentService"></param>
		public DepartmentController(IDepartmentService departmentService)
		{
			_departmentService = departmentService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.DEPARTMENT table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Defaults of pageIndex 0 and pageSize -1 are forwarded unchanged, and the service
            // interprets -1.
            JsonResponse result = await _departmentService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // Always 200, with the outcome carried in the JsonResponse body.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.DEPARTMENT by id
		/// </summary>
		/// <param name="id">ASSETDESK.DEPARTMENT Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is parsed here, so non-numeric or out-of-range input throws instead of
            // giving a 400.
            JsonResponse result = await _departmentService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.DEPARTMENT
		/// </summary>
		/// <param name="model">ASSETDESK.DEPARTMENT Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] DepartmentIOModel model, CancellationToken cancellationToken)
        {
            // Insert or update is chosen by the service. A body that cannot be bound is rejected
            // with 400.
            JsonResponse result = await _departmentService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from DEPARTMENT
		/// </summary>
		/// <param name="id">DEPARTMENT Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The id binds as long, so a non-numeric value gets a 400 before this line.
            JsonResponse result = await _departmentService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}


		/// <summary>
		/// Get full info record from ASSETDESK.DEPARTMENT by id
		/// </summary>
		/// <param name="id">ASSETDESK.DEPARTMENT Id</param>
		/// <returns></returns>
		[HttpGet("GetFullInfo/{id}")]
        public async Task<IActionResult> GetFullInfoList([FromRoute] string id, CancellationToken cancellationToken)
        {
            // As in Get by id, the id arrives as a string and long.Parse throws FormatException or
            // OverflowException on bad input. The literal "GetFullInfo/" prefix keeps this route
            // apart from "{id}".
            JsonResponse result = await _departmentService.GetFullInfoByIdAsync(
                long.Parse(id), cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Get list of full info data from ASSETDESK.DEPARTMENT table
        /// </summary>
        /// <returns>Returns a list of full info records</returns>
        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            // No user id is taken from the request, so which departments are listed is decided
            // inside the service by the method it calls.
            JsonResponse result = await _departmentService.GetFullInfoListByUserAdminIDAsync(cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Get full info model for ASSETDESK.DEPARTMENT
        /// </summary>
        /// <returns></returns>
        [HttpGet("GetFullInfoModel")]
		public async Task<IActionResult> GetFullInfoListModel(CancellationToken cancellationToken)
        {
            // Takes no input and returns whatever full-info model the service builds. This method
            // name differs from its "GetFullInfoModel" route.
            JsonResponse result = await _departmentService.GetFullInfoModelAsync(cancellationToken);
            return Ok(result);
		}


		/// <summary>
		/// Insert or update full info model to ASSETDESK.DEPARTMENT
		/// </summary>
		/// <param name="model">ASSETDESK.DEPARTMENT Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut("StoreFullInfo")]
        public async Task<IActionResult> StoreFullInfo([FromBody] DepartmentFullInfoIOModel model, CancellationToken cancellationToken)
        {
            // Only model.BaseInfo is handed to StoreAsync, the same method the plain PUT uses.
            // Other members of DepartmentFullInfoIOModel are not passed on by this call.
            JsonResponse result = await _departmentService.StoreAsync(model.BaseInfo, cancellationToken);
            return Ok(result);
		}


		/// <summary>
		/// Get selectlist of data from ASSETDESK.DEPARTMENT table
		/// </summary>
		/// <returns>Returns a list of records for selection</returns>
		[HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // The "GetSelectList" literal route is matched separately from "{id}".
            JsonResponse result = await _departmentService.GetSelectListAsync(cancellationToken);
            return Ok(result);
		}
	}
}
