/*
 * Handles authenticated HTTP requests under api/PriceListItem by passing them to the injected
 * IPriceListItemService for listing, lookup, storing and deleting. Every action forwards its
 * inputs and the request's cancellation token and returns the awaited service result as 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// The [controller] token yields api/PriceListItem. [Authorize] guards every action below.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class PriceListItemController : ControllerBase
    {
        private readonly IPriceListItemService _pricelistitemService;

        public PriceListItemController(IPriceListItemService pricelistitemService)
        {
            _pricelistitemService = pricelistitemService;
        }

        /// <summary>
        /// With no query values, the service receives pageIndex 0 and pageSize -1. Their meaning
        /// belongs to the service.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _pricelistitemService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Int64.Parse accepts only digits with an optional sign within the Int64 range. Any
            // other id throws, and this action does not catch it.
            var result = await _pricelistitemService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] PriceListItemIOModel model, CancellationToken cancellationToken)
        {
            // The model comes from the JSON body and is passed unchanged to StoreAsync.
            var result = await _pricelistitemService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Typing id as Int64 moves parsing into model binding, where [ApiController] turns a
        /// failure into a 400.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _pricelistitemService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }
    }
}
