using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
	/// <summary>
	/// Contains methods for manage table ASSETDESK.CSVIMPORTTEMPLATE
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class CSVImportTemplateController : ControllerBase
	{
		/// <summary>
		/// Set once by the constructor. The class-level [Authorize] applies to every action below.
		/// </summary>
		private readonly ICSVImportTemplateService _csvimporttemplateService;

		/// <summary>
		/// Constructor for WebAPI Controller ASSETDESK.CSVIMPORTTEMPLATE
		/// </summary>
		/// <param name="csvimporttemplateService"></param>
		public CSVImportTemplateController(ICSVImportTemplateService csvimporttemplateService)
		{
			_csvimporttemplateService = csvimporttemplateService;
		}

		/// <summary>
		/// Get list of data from ASSETDESK.CSVIMPORTTEMPLATE table
		/// </summary>
		/// <returns>Returns a list of records following specified pagination data</returns>
		[HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
                [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex defaults to 0 and pageSize to -1 when omitted. Both pass through
            // unchecked, so negative or zero values reach the service as sent.
            JsonResponse result = await _csvimporttemplateService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // Always wrapped in Ok. The service outcome is only visible in the JsonResponse body.
            return Ok(result);
		}

		/// <summary>
		/// Get record from ASSETDESK.CSVIMPORTTEMPLATE by id
		/// </summary>
		/// <param name="id">ASSETDESK.CSVIMPORTTEMPLATE Id</param>
		/// <returns></returns>
		[HttpGet]
		[Route("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // A non-numeric id makes long.Parse throw rather than yield a 400, because this route
            // takes the id as a string.
            JsonResponse result = await _csvimporttemplateService.GetByIdAsync(
                long.Parse(id), cancellationToken);
			return Ok(result);
		}

		/// <summary>
		/// Insert or update model to ASSETDESK.CSVIMPORTTEMPLATE
		/// </summary>
		/// <param name="model">ASSETDESK.CSVIMPORTTEMPLATE Model</param>
		/// <returns>Returns response containing result message of Insert or Update</returns>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] CSVImportTemplateIOModel model, CancellationToken cancellationToken)
        {
            // A single PUT serves both insert and update, and the service decides which one
            // happens.
            JsonResponse result = await _csvimporttemplateService.StoreAsync(model, cancellationToken);
            return Ok(result);
		}

		/// <summary>
		/// Delete from CSVIMPORTTEMPLATE
		/// </summary>
		/// <param name="id">CSVIMPORTTEMPLATE Id</param>
		/// <returns></returns>
		[HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Binding to long lets [ApiController] answer 400 for a non-numeric id before this
            // line runs.
            JsonResponse result = await _csvimporttemplateService.DeleteAsync(id, cancellationToken);
            return Ok(result);
		}
	}
}
