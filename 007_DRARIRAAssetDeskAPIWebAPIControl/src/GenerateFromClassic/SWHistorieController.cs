/*
 * Serves SWHistorie records over HTTP to authenticated callers. Each request's input and
 * CancellationToken go to the injected ISWHistorieService, and its result comes back in a 200 OK;
 * the service is the only state held.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWHistorieController : ControllerBase
{
    private readonly ISWHistorieService _swhistorieService;

    public SWHistorieController(ISWHistorieService swhistorieService)
    {
        _swhistorieService = swhistorieService;
    }

    /// <summary>
    /// With no query string, the service gets pageIndex 0 and pageSize -1.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swhistorieService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swhistorieService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    /// <summary>
    /// [ApiController] binds the body as SWHistorieIOModel and answers 400 on invalid model state
    /// before StoreAsync is called.
    /// </summary>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWHistorieIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swhistorieService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swhistorieService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }

    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        // assetid comes in as text and long.Parse converts it, so "7" asks the service for the
        // list tied to asset 7; non-numeric text throws.
        var jsonResponse = await _swhistorieService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);

        return Ok(jsonResponse);
    }
}
