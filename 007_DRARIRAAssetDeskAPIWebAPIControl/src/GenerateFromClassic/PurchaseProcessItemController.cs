/*
 * Routes HTTP calls under api/PurchaseProcessItem to the injected IPurchaseProcessItemService.
 * Each action forwards its bound inputs unchanged and wraps the returned JsonResponse in 200 OK,
 * so paging, existence and store rules are left to the service.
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
    public class PurchaseProcessItemController : ControllerBase
    {

        private readonly IPurchaseProcessItemService _purchaseprocessitemService;

        public PurchaseProcessItemController(IPurchaseProcessItemService purchaseprocessitemService)
        {

            _purchaseprocessitemService = purchaseprocessitemService;
        }

        /// <summary>
        /// Omitted query values default to pageIndex 0 and pageSize -1, and both are passed on
        /// without validation.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse record = await _purchaseprocessitemService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(record);
        }

        [HttpGet("{id}")]

        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {

            // long.Parse throws on input such as "12a" or a value above long.MaxValue, and nothing
            // in this action catches it.
            JsonResponse record = await _purchaseprocessitemService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(record);
        }

        [HttpPut]

        public async Task<IActionResult> Put([FromBody] PurchaseProcessItemIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse record = await _purchaseprocessitemService.StoreAsync(model, cancellationToken);
            return Ok(record);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Here id binds as long, so a non-numeric segment fails binding and [ApiController]
            // replies 400 before the body runs.
            JsonResponse record = await _purchaseprocessitemService.DeleteAsync(id, cancellationToken);
            return Ok(record);
        }
    }
}
