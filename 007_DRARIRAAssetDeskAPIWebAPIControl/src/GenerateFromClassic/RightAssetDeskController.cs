/*
 * Gives authenticated clients read, store and delete access to RightAssetDesk records at
 * api/RightAssetDesk by delegating each action to IRightAssetDeskService. Every action returns 200
 * OK with the service's JsonResponse, so failures the service reports in that response still
 * arrive with status 200.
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
    public class RightAssetDeskController : ControllerBase
    {

        /// <summary>
        /// The controller's only dependency, filled by constructor injection for each controller
        /// instance.
        /// </summary>
        private readonly IRightAssetDeskService _rightassetdeskService;

        public RightAssetDeskController(IRightAssetDeskService rightassetdeskService)
        {

            _rightassetdeskService = rightassetdeskService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse record = await _rightassetdeskService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(record);
        }

        [HttpGet("{id}")]

        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {

            // Only this GET parses its id itself, and long.Parse throws on anything that is not an
            // integer within long range.
            JsonResponse record = await _rightassetdeskService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(record);
        }

        [HttpPut]

        public async Task<IActionResult> Put([FromBody] RightAssetDeskIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse record = await _rightassetdeskService.StoreAsync(model, cancellationToken);
            return Ok(record);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // DeleteAsync receives the already-bound long id together with the request's
            // cancellation token.
            JsonResponse record = await _rightassetdeskService.DeleteAsync(id, cancellationToken);
            return Ok(record);
        }
    }
}
