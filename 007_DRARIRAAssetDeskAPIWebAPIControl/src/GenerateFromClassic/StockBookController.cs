/*
 * Handles api/StockBook requests by passing each one to IStockBookService and returning the
 * resulting JsonResponse inside a 200 response. The controller does no validation or mapping
 * beyond model binding.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class StockBookController : ControllerBase
    {
        private readonly IStockBookService _stockbookService;

        public StockBookController(IStockBookService stockbookService)
        {
            _stockbookService = stockbookService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // The defaults apply per parameter, so ?pageIndex=3 alone sends 3 and -1 to the
            // service.
            JsonResponse result = await _stockbookService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse converts the route text, so "300" reaches the service as 300, and a value
            // that is not a whole number throws instead.
            JsonResponse result = await _stockbookService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] StockBookIOModel model, CancellationToken cancellationToken)
        {
            // Binds StockBookIOModel from the JSON body. ApiController rejects an unreadable or
            // invalid body with a 400 before this call runs.
            JsonResponse result = await _stockbookService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        JsonResponse result = await _stockbookService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }
	}
}
