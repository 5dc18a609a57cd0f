/*
 * Handles authenticated HTTP requests under api/PurchaseOfferItemVendor by passing them to the
 * injected IPurchaseOfferItemVendorService for listing, lookup, storing and deleting. Each action
 * forwards its inputs and the request's cancellation token, awaits the service and wraps the
 * result in a 200 OK. No state is held beyond the service.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// The [controller] token resolves to api/PurchaseOfferItemVendor. [Authorize] requires an
    /// authenticated caller for all actions.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class PurchaseOfferItemVendorController : ControllerBase
    {
        private readonly IPurchaseOfferItemVendorService _purchaseofferitemvendorService;

        public PurchaseOfferItemVendorController(IPurchaseOfferItemVendorService purchaseofferitemvendorService)
        {
            _purchaseofferitemvendorService = purchaseofferitemvendorService;
        }

        /// <summary>
        /// The query defaults are pageIndex 0 and pageSize -1. Both pass through unchecked, so the
        /// service owns their meaning and any limits.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _purchaseofferitemvendorService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Int64.Parse turns "7" into 7L but throws on "x" or on values beyond Int64.MaxValue.
            // This action does not catch the exception.
            var result = await _purchaseofferitemvendorService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] PurchaseOfferItemVendorIOModel model, CancellationToken cancellationToken)
        {
            // The body binds to a PurchaseOfferItemVendorIOModel, which goes unchanged to the
            // service's StoreAsync.
            var result = await _purchaseofferitemvendorService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Binding the id as Int64 lets [ApiController] reject a non-numeric id with a 400 before
        /// DeleteAsync runs.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _purchaseofferitemvendorService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }
    }
}
