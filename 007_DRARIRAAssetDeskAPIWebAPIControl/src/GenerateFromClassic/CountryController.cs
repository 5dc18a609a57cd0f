using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.COUNTRY
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class CountryController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor. [Authorize] on the class means every action, including
		/// GetSelectList, needs an authenticated caller.
		/// </summary>
		private readonly ICountryService _countryService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.COUNTRY
		/// </summary>
		/// <param name="countryService"></param>
		public CountryController(ICountryService countryService)
		{
			_countryService = countryService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.COUNTRY table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Query values go to the service as given. When absent they are pageIndex 0 and
            // pageSize -1, and the service interprets -1.
            JsonResponse result = await _countryService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // Always 200. Any failure reported by the service travels inside the JsonResponse
            // body, not in the status code.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.COUNTRY by id
		/// </summary>
		/// <param name="id">ASSETDESK.COUNTRY Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws FormatException for a non-numeric id and OverflowException for one
            // outside the long range. Neither becomes a 400 here.
            JsonResponse result = await _countryService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.COUNTRY
		/// </summary>
		/// <param name="model">ASSETDESK.COUNTRY Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] CountryIOModel model, CancellationToken cancellationToken)
        {
            // Whether this inserts or updates is left to the service. An unbindable body is
            // rejected with 400 by [ApiController].
            JsonResponse result = await _countryService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from COUNTRY
		/// </summary>
		/// <param name="id">COUNTRY Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The id binds as long, so "abc" is rejected with 400 during model binding and never
            // reaches the service.
            JsonResponse result = await _countryService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}


		/// <summary>
		/// Get selectlist of data from ASSETDESK.COUNTRY table
		/// </summary>
		/// <returns>Returns a list of records for selection</returns>
		[HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // The "GetSelectList" route literal keeps this path apart from the "{id}" route of Get
            // by id.
            JsonResponse result = await _countryService.GetSelectListAsync(cancellationToken);
            return Ok(result);
		}
	}
}
