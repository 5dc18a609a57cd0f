using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.CSVIMPORTTEMPLATESETTING
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class CSVImportTemplateSettingController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor. [Authorize] on the class guards every action.
		/// </summary>
		private readonly ICSVImportTemplateSettingService _csvimporttemplatesettingService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.CSVIMPORTTEMPLATESETTING
		/// </summary>
		/// <param name="csvimporttemplatesettingService"></param>
		public CSVImportTemplateSettingController(ICSVImportTemplateSettingService csvimporttemplatesettingService)
		{
			_csvimporttemplatesettingService = csvimporttemplatesettingService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.CSVIMPORTTEMPLATESETTING table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex 0 and pageSize -1 are the defaults when absent. The values go to the
            // service unvalidated, and it alone gives -1 its meaning.
            JsonResponse result = await _csvimporttemplatesettingService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // The HTTP status is 200 regardless of the service outcome, which is carried in the
            // JsonResponse.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.CSVIMPORTTEMPLATESETTING by id
		/// </summary>
		/// <param name="id">ASSETDESK.CSVIMPORTTEMPLATESETTING Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsing happens here, not in binding, so "x" throws FormatException and a value such
            // as 99999999999999999999 throws OverflowException.
            JsonResponse result = await _csvimporttemplatesettingService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.CSVIMPORTTEMPLATESETTING
		/// </summary>
		/// <param name="model">ASSETDESK.CSVIMPORTTEMPLATESETTING Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] CSVImportTemplateSettingIOModel model, CancellationToken cancellationToken)
        {
            // The service chooses between insert and update for the given model.
            JsonResponse result = await _csvimporttemplatesettingService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from CSVIMPORTTEMPLATESETTING
		/// </summary>
		/// <param name="id">CSVIMPORTTEMPLATESETTING Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The id is a long parameter, so an invalid value is turned away with 400 by
            // [ApiController] binding.
            JsonResponse result = await _csvimporttemplatesettingService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}
	}
}
