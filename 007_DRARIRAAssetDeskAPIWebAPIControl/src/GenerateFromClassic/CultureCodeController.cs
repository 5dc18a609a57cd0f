using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.CULTURECODE
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class CultureCodeController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor. Every action inherits the class-level [Authorize].
		/// </summary>
		private readonly ICultureCodeService _culturecodeService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.CULTURECODE
		/// </summary>
		/// <param name="culturecodeService"></param>
		public CultureCodeController(ICultureCodeService culturecodeService)
		{
			_culturecodeService = culturecodeService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.CULTURECODE table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // The query defaults are pageIndex 0 and pageSize -1, forwarded as is.
            JsonResponse result = await _culturecodeService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // Always 200, so the JsonResponse body must be inspected for failure.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.CULTURECODE by id
		/// </summary>
		/// <param name="id">ASSETDESK.CULTURECODE Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Because the id binds as a string, long.Parse throws on non-numeric or out-of-range
            // input instead of the request getting a 400.
            JsonResponse result = await _culturecodeService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.CULTURECODE
		/// </summary>
		/// <param name="model">ASSETDESK.CULTURECODE Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] CultureCodeIOModel model, CancellationToken cancellationToken)
        {
            // Insert versus update is the service's decision. A malformed body yields 400 from
            // [ApiController].
            JsonResponse result = await _culturecodeService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from CULTURECODE
		/// </summary>
		/// <param name="id">CULTURECODE Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The long-typed id makes binding reject a non-numeric value with 400 before the
            // service is called.
            JsonResponse result = await _culturecodeService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}
	}
}
