/*
 * Handles battery records through the injected service, with a per-asset lookup alongside the
 * list, read, store and delete actions. Every action delegates a single awaited call and returns
 * its result in a 200 response.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
/// <summary>
/// Requests under api/HWBattery need an authenticated user for every action.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class HWBatteryController : ControllerBase
{
    private readonly IHWBatteryService _hwbatteryService;
    public HWBatteryController(IHWBatteryService hwbatteryService)
    {
        _hwbatteryService = hwbatteryService;
    }
    // GET: api/HWBattery/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // With no query string, pageIndex 0 and pageSize -1 are forwarded.
        return Ok(await _hwbatteryService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/HWBattery/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        return Ok(await _hwbatteryService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/HWBattery
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] HWBatteryIOModel model, CancellationToken cancellationToken)
    {
        var response = await _hwbatteryService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/HWBattery/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        // Delete binds id as a long, so a non-numeric value fails model binding and ApiController
        // answers 400 without calling the service.
        return Ok(await _hwbatteryService.DeleteAsync(id, cancellationToken));
    }

    // GET: api/HWBattery/GetByAssetId/x
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
    {
        // The assetid text from the route is parsed with long.Parse, so "abc" throws; e.g.
        // GetByAssetId/7 asks GetListByAssetIdAsync for asset 7.
        return Ok(await _hwbatteryService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken));
    }
}
