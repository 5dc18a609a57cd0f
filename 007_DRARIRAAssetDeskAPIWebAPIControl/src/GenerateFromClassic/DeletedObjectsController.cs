using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.DELETEDOBJECTS
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class DeletedObjectsController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor. [Authorize] on the class applies to every action.
		/// </summary>
		private readonly IDeletedObjectsService _deletedobjectsService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.DELETEDOBJECTS
		/// </summary>
		/// <param name="deletedobjectsService"></param>
		public DeletedObjectsController(IDeletedObjectsService deletedobjectsService)
		{
			_deletedobjectsService = deletedobjectsService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.DELETEDOBJECTS table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex defaults to 0 and pageSize to -1, and both reach the service untouched.
            JsonResponse result = await _deletedobjectsService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // Always 200. Service errors are reported inside the JsonResponse.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.DELETEDOBJECTS by id
		/// </summary>
		/// <param name="id">ASSETDESK.DELETEDOBJECTS Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse on the route string throws for "abc" or for values beyond long.MaxValue,
            // instead of the binder returning 400.
            JsonResponse result = await _deletedobjectsService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.DELETEDOBJECTS
		/// </summary>
		/// <param name="model">ASSETDESK.DELETEDOBJECTS Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] DeletedObjectsIOModel model, CancellationToken cancellationToken)
        {
            // The service decides whether the model is inserted or updated.
            JsonResponse result = await _deletedobjectsService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from DELETEDOBJECTS
		/// </summary>
		/// <param name="id">DELETEDOBJECTS Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The long parameter means an invalid id is rejected with 400 during binding.
            JsonResponse result = await _deletedobjectsService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}
	}
}
