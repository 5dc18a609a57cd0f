/*
 * Handles authenticated HTTP requests under api/PriceList by passing them to the injected
 * IPriceListService. Each action passes its inputs and the request's cancellation token straight
 * through and wraps the awaited result in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// The route becomes api/PriceList. [Authorize] on the class covers every action.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class PriceListController : ControllerBase
    {
        private readonly IPriceListService _pricelistService;

        public PriceListController(IPriceListService pricelistService)
        {
            _pricelistService = pricelistService;
        }

        /// <summary>
        /// The defaults apply only when a parameter is missing from the query: pageIndex 0 and
        /// pageSize -1. The service interprets both.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _pricelistService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is parsed here, so a value such as "abc" throws FormatException rather
            // than failing model binding. That exception is not caught in this action.
            var result = await _pricelistService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] PriceListIOModel model, CancellationToken cancellationToken)
        {
            var result = await _pricelistService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Because the id is typed Int64, a non-numeric id fails binding and gets an automatic 400
        /// before the service is called.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _pricelistService.DeleteAsync(id, cancellationToken);
            // The service's delete result is returned as is inside the 200 response.
            return Ok(result);
        }
    }
}
