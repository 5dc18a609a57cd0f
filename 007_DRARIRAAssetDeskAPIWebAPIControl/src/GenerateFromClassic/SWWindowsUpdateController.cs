/*
 * Serves Windows update records at api/SWWindowsUpdate, for signed-in callers only. Routes cover a
 * paged list, a single record, the records of one asset, a store via PUT and a delete by id, and
 * each forwards to ISWWindowsUpdateService. Every service result is returned as 200 OK exactly as
 * the service produced it. Cancellation comes from the request's abort token, which ASP.NET Core
 * binds automatically.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SWWindowsUpdateController : ControllerBase
    {
        private readonly ISWWindowsUpdateService _swwindowsupdateService;
        public SWWindowsUpdateController(ISWWindowsUpdateService swwindowsupdateService)
        {
            _swwindowsupdateService = swwindowsupdateService;
        }

        /// <summary>
        /// Query values pass straight through, so a bare GET sends pageIndex 0 and pageSize -1 to
        /// GetAsync.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            return Ok(await _swwindowsupdateService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            return Ok(await _swwindowsupdateService.GetByIdAsync(long.Parse(id), cancellationToken));
        }


        [HttpPut()]
        public async Task<IActionResult> Put([FromBody] SWWindowsUpdateIOModel model, CancellationToken cancellationToken)
        {
            return Ok(await _swwindowsupdateService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            return Ok(await _swwindowsupdateService.DeleteAsync(id, cancellationToken));
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // assetid is parsed the same way as id, so "12" becomes 12L and non-numeric text
            // throws before the service is reached.
            return Ok(await _swwindowsupdateService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken));
        }
    }
}
