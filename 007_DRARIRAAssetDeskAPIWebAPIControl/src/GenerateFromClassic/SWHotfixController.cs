/*
 * Serves SWHotfix records to authenticated callers. Each HTTP request becomes one call on the
 * injected ISWHotfixService with the request's CancellationToken, and that call's result is
 * returned in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWHotfixController : ControllerBase
{
    private readonly ISWHotfixService _swhotfixService;

    public SWHotfixController(ISWHotfixService swhotfixService)
    {
        _swhotfixService = swhotfixService;
    }

    /// <summary>
    /// Route api/SWHotfix; pageIndex defaults to 0 and pageSize to -1, and both are passed through
    /// unchanged.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swhotfixService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swhotfixService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWHotfixIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swhotfixService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    /// <summary>
    /// id is bound as long here, so text like "abc" fails model binding and yields a 400 from
    /// [ApiController], while the GET by id would throw from long.Parse instead.
    /// </summary>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swhotfixService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }

    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        // After long.Parse of the route text, this calls GetByAssetIdAsync rather than the
        // GetListByAssetIdAsync used by the feature and history controllers.
        var jsonResponse = await _swhotfixService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken);

        return Ok(jsonResponse);
    }
}
