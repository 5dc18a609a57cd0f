using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.COSTTEMPLATETOCOSTCENTER
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class CostTemplateToCostCenterController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor and shared by every action of this controller. [Authorize]
		/// on the class means each action here needs an authenticated caller.
		/// </summary>
		private readonly ICostTemplateToCostCenterService _costtemplatetocostcenterService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.COSTTEMPLATETOCOSTCENTER
		/// </summary>
		/// <param name="costtemplatetocostcenterService"></param>
		public CostTemplateToCostCenterController(ICostTemplateToCostCenterService costtemplatetocostcenterService)
		{
			_costtemplatetocostcenterService = costtemplatetocostcenterService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.COSTTEMPLATETOCOSTCENTER table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex and pageSize are passed to the service unchanged. With no query string the
            // defaults are 0 and -1, and the service decides what a pageSize of -1 means.
            JsonResponse result = await _costtemplatetocostcenterService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // The response is always 200 with the JsonResponse as the body, so callers must read
            // the body to tell success from failure.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.COSTTEMPLATETOCOSTCENTER by id
		/// </summary>
		/// <param name="id">ASSETDESK.COSTTEMPLATETOCOSTCENTER Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is bound as a string and parsed here, so a non-numeric id such as "abc"
            // throws FormatException instead of producing a model-binding 400. A value above
            // long.MaxValue throws OverflowException.
            JsonResponse result = await _costtemplatetocostcenterService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.COSTTEMPLATETOCOSTCENTER
		/// </summary>
		/// <param name="model">ASSETDESK.COSTTEMPLATETOCOSTCENTER Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] CostTemplateToCostCenterIOModel model, CancellationToken cancellationToken)
        {
            // Insert or update is decided by the service from the model. [ApiController] returns
            // 400 on its own if the body cannot be bound.
            JsonResponse result = await _costtemplatetocostcenterService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from COSTTEMPLATETOCOSTCENTER
		/// </summary>
		/// <param name="id">COSTTEMPLATETOCOSTCENTER Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Here the id is bound as long, so a non-numeric route value gets an automatic 400
            // before this method runs, unlike the string-based Get by id.
            JsonResponse result = await _costtemplatetocostcenterService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}
	}
}
