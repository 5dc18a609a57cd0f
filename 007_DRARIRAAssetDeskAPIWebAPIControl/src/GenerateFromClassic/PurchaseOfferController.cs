/*
 * Handles authenticated HTTP requests under api/PurchaseOffer by passing them to the injected
 * IPurchaseOfferService for paged listing, single reads, stores and deletes. Each action awaits
 * the service with the request's cancellation token and returns its result as 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// The route resolves to api/PurchaseOffer. [Authorize] makes every action require an
    /// authenticated caller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class PurchaseOfferController : ControllerBase
    {
        private readonly IPurchaseOfferService _purchaseofferService;

        public PurchaseOfferController(IPurchaseOfferService purchaseofferService)
        {
            _purchaseofferService = purchaseofferService;
        }

        /// <summary>
        /// The framework supplies the cancellation token, which is aborted when the client
        /// disconnects. The paging values default to 0 and -1 and are passed through unchanged.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _purchaseofferService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is parsed here, so an id that isn't a valid Int64 throws instead of producing
            // a binding error.
            var result = await _purchaseofferService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] PurchaseOfferIOModel model, CancellationToken cancellationToken)
        {
            // The whole body model goes to StoreAsync, and whatever the service returns becomes
            // the response body.
            var result = await _purchaseofferService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Here the id binds as Int64, so a bad id gets the [ApiController] 400 rather than an
        /// exception.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _purchaseofferService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }
    }
}
