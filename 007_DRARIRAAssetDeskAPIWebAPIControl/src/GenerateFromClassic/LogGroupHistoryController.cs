/*
 * Exposes log group history entries under api/LogGroupHistory. Each request goes to
 * ILogGroupHistoryService along with its cancellation token, and the result is returned in Ok.
 * Besides the usual get, store and delete actions it offers two reads per asset, one for the
 * latest entry and one for all entries of an asset id, plus a select list.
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
    public class LogGroupHistoryController : ControllerBase
    {
        private readonly ILogGroupHistoryService _loggrouphistoryService;
        public LogGroupHistoryController(ILogGroupHistoryService loggrouphistoryService)
        {
            _loggrouphistoryService = loggrouphistoryService;
        }

        /// <summary>
        /// The token comes from the request's abort signal; pageIndex 0 and pageSize -1 are the
        /// defaults when the query omits them.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _loggrouphistoryService.GetAsync(cancellationToken, pageIndex, pageSize);

            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Text that is not a number makes long.Parse throw, and nothing here catches it.
            var result = await _loggrouphistoryService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] LogGroupHistoryIOModel model, CancellationToken cancellationToken)
        {
            var result = await _loggrouphistoryService.StoreAsync(model, cancellationToken);

            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _loggrouphistoryService.DeleteAsync(id, cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// GetLatestByAssetId/7 and GetByAssetId/7 both parse "7" to 7; they differ only in the
        /// service method they call.
        /// </summary>
        [HttpGet("GetLatestByAssetId/{assetid}")]
        public async Task<IActionResult> GetLatestByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            var result = await _loggrouphistoryService.GetLatestByAssetIdAsync(long.Parse(assetid), cancellationToken);

            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            var result = await _loggrouphistoryService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// The literal GetSelectList segment is matched ahead of the {id} template.
        /// </summary>
        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            var result = await _loggrouphistoryService.GetSelectListAsync(cancellationToken);

            return Ok(result);
        }

    }
}
