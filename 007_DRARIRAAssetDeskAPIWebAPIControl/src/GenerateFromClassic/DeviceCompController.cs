using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.DEVICECOMP
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class DeviceCompController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor. The class-level [Authorize] covers every action.
		/// </summary>
		private readonly IDeviceCompService _devicecompService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.DEVICECOMP
		/// </summary>
		/// <param name="devicecompService"></param>
		public DeviceCompController(IDeviceCompService devicecompService)
		{
			_devicecompService = devicecompService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.DEVICECOMP table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex 0 and pageSize -1 apply when the query omits them, and both pass to the
            // service unchecked.
            JsonResponse result = await _devicecompService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // Always 200. Callers read the JsonResponse body for the outcome.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.DEVICECOMP by id
		/// </summary>
		/// <param name="id">ASSETDESK.DEVICECOMP Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is a string here, so long.Parse throws for non-numeric or overflowing input
            // rather than the request getting a 400.
            JsonResponse result = await _devicecompService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.DEVICECOMP
		/// </summary>
		/// <param name="model">ASSETDESK.DEVICECOMP Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceCompIOModel model, CancellationToken cancellationToken)
        {
            // The service decides between insert and update. An unbindable body is rejected with
            // 400 by [ApiController].
            JsonResponse result = await _devicecompService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from DEVICECOMP
		/// </summary>
		/// <param name="id">DEVICECOMP Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Because the id is bound as long, a non-numeric value is rejected with 400 before the
            // service runs.
            JsonResponse result = await _devicecompService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}
	}
}
