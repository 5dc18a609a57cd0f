using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.CURRENCY
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class CurrencyController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor. The class-level [Authorize] covers every action,
		/// GetSelectList included.
		/// </summary>
		private readonly ICurrencyService _currencyService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.CURRENCY
		/// </summary>
		/// <param name="currencyService"></param>
		public CurrencyController(ICurrencyService currencyService)
		{
			_currencyService = currencyService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.CURRENCY table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Omitted query values become pageIndex 0 and pageSize -1 and are passed through
            // without checks.
            JsonResponse result = await _currencyService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // The result is wrapped in 200 whatever the service reports, so status lives only in
            // the body.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.CURRENCY by id
		/// </summary>
		/// <param name="id">ASSETDESK.CURRENCY Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is parsed here. FormatException or OverflowException escapes for bad
            // input rather than a 400.
            JsonResponse result = await _currencyService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.CURRENCY
		/// </summary>
		/// <param name="model">ASSETDESK.CURRENCY Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] CurrencyIOModel model, CancellationToken cancellationToken)
        {
            // One endpoint for both insert and update, with the choice made by the service.
            JsonResponse result = await _currencyService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from CURRENCY
		/// </summary>
		/// <param name="id">CURRENCY Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Binding the id as long gives an automatic 400 for non-numeric input.
            JsonResponse result = await _currencyService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}


		/// <summary>
		/// Get selectlist of data from ASSETDESK.CURRENCY table
		/// </summary>
		/// <returns>Returns a list of records for selection</returns>
		[HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // The literal route "GetSelectList" is distinct from "{id}", which keeps it from being
            // treated as an id.
            JsonResponse result = await _currencyService.GetSelectListAsync(cancellationToken);
            return Ok(result);
		}
	}
}
