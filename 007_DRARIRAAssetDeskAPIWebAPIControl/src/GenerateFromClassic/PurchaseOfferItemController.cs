/*
 * Handles authenticated HTTP requests under api/PurchaseOfferItem by passing them to the injected
 * IPurchaseOfferItemService. Every action passes its inputs and the request's cancellation token
 * through, awaits the service and returns its result in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// The route becomes api/PurchaseOfferItem. [Authorize] on the class applies to every action.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class PurchaseOfferItemController : ControllerBase
    {
        private readonly IPurchaseOfferItemService _purchaseofferitemService;

        public PurchaseOfferItemController(IPurchaseOfferItemService purchaseofferitemService)
        {
            _purchaseofferitemService = purchaseofferitemService;
        }

        /// <summary>
        /// A request with no query string sends pageIndex 0 and pageSize -1. The service decides
        /// how to page.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _purchaseofferitemService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsing happens here rather than in binding. A non-numeric id therefore throws
            // FormatException instead of returning the automatic 400 that Delete gives.
            var result = await _purchaseofferitemService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] PurchaseOfferItemIOModel model, CancellationToken cancellationToken)
        {
            // The single model from the body goes to StoreAsync, and its result is echoed in the
            // response.
            var result = await _purchaseofferitemService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// The Int64 parameter makes the framework validate the id, and a failure is answered with
        /// 400 by [ApiController].
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _purchaseofferitemService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }
    }
}
