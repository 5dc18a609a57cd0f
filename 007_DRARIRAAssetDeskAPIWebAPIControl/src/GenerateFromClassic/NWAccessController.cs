/*
 * Serves network access records under api/NWAccess. Each action forwards its input and the
 * request's cancellation token to INWAccessService and returns the result in Ok. Besides get,
 * store and delete, it can list every record linked to one asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class NWAccessController : ControllerBase
    {
        /// <summary>
        /// The injected service is the only dependency, and the controller adds no state or caching
        /// around it.
        /// </summary>
        private readonly INWAccessService _nwaccessService;
        public NWAccessController(INWAccessService nwaccessService)
        {
            _nwaccessService = nwaccessService;
        }

        /// <summary>
        /// pageIndex 0 and pageSize -1 are used when absent from the query and are passed through
        /// unchecked.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _nwaccessService.GetAsync(cancellationToken, pageIndex, pageSize);

            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws FormatException for non-numeric text, and the action does not
            // catch it.
            var result = await _nwaccessService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] NWAccessIOModel model, CancellationToken cancellationToken)
        {
            var result = await _nwaccessService.StoreAsync(model, cancellationToken);

            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _nwaccessService.DeleteAsync(id, cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// The literal GetByAssetId segment sends this two-segment route here and not to Get by id.
        /// </summary>
        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // The asset id is parsed with long.Parse, so "9" becomes 9, and this calls the list
            // lookup, which can return several records for that asset.
            var result = await _nwaccessService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);

            return Ok(result);
        }
    }
}
