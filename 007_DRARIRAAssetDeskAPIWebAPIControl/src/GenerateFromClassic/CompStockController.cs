/*
 * Exposes comp stock records over HTTP at api/CompStock, and every action is gated by the
 * class-level [Authorize]. Each action passes its arguments and the request's cancellation token
 * to the injected ICompStockService, then wraps whatever it returns in a 200 OK. No validation,
 * shaping or error mapping happens here, so any exception from parsing or from the service leaves
 * the action.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DRARIRA.ActiveDirectory;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CompStockController : ControllerBase
    {
        private readonly ICompStockService _compstockService;

        public CompStockController(ICompStockService compstockService)
        {
            _compstockService = compstockService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var json = await _compstockService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(json);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id arrives as a string and is parsed with long.Parse, so a non-numeric value
            // throws FormatException and one beyond the long range throws OverflowException.
            var json = await _compstockService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(json);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] CompStockIOModel model, CancellationToken cancellationToken)
        {
            var json = await _compstockService.StoreAsync(model, cancellationToken);

            return Ok(json);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {

            var json = await _compstockService.DeleteAsync(id, cancellationToken);

            return Ok(json);
        }

    }
}
